/*
 * Drives a Unity screen for browsing positions grouped into areas. At Start it builds an area
 * button and that area's position buttons in one grid, then keeps their visibility and highlight
 * in step with the current position id and the per-area open flags. Prev, Next, Play and position
 * clicks go through the path manager, and the position id it returns updates the labels, the radar
 * marker and the list, then scrolls the grid. Menus are animated through Animator bool parameters,
 * while currentState and half-second coroutines order the transitions. Areas above 10 require the
 * full version, which is bought or restored through Soomla store events that are subscribed before
 * each request and removed in the matching completion callbacks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using I2.Loc;
using Soomla.Store;

public class UIManager: MonoBehaviour {
	public PositionManager 		m_PositionManager;
	public PathManager			m_PathManager;

	public GameObject			areaButtonPrefab;
	public GameObject			positionButtonPrefab;

	private GridLayoutGroup		m_PositionGrid;

	public Animator		topBar;// top bar not include play bar
	public Localize		PositionInfo;
	public Localize		StatusInfo;
    public Animator mainMenu;
    public Animator mainMenuOpenBtn;
    public Animator mainMenuCloseBtn;
	public Animator	mainMenuBackBtn;
	public Animator	menuBG;
	public Animator PlayBar;

	public Animator	positionList;
    public Animator	languageDialog;
    public Animator	tutorialDialog;
	public Animator purchaseDialog;
	public Animator	m_RadarPanel;
	public Animator m_RadarCircle;

	public GameObject	playButton;
	public GameObject	stopButton;

	public GameObject	m_PurchasePanel;
	public GameObject	m_UpgradedPanel;
    //store purchase btn
    public Button PurchaseButton;
    public Button RecoverButton;

	/// <summary>
	/// Only showMainMenu sets 0 or 1, and the list coroutines set 2; hideAllListDelay leaves it at
	/// 2, so the next showMenu(true) reopens the list rather than the main menu.
	/// </summary>
	private int	 currentState; // 0 : main menu closed, 1 : main menu opened, 2 : area opened
	// position list part
	public Sprite	areaNormalSprite;
	public Sprite	areaSelectSprite;

	public Color positionNormalColor = new Color(0.592f, 0.627f, 0.886f);
	public Color positionSelectedColor = Color.white;
	/// <summary>
	/// Fully transparent, so the highlight image of an unselected position button is hidden, while
	/// a selected one shows opaque white.
	/// </summary>
	private Color positionNormalImageColor = new Color(1f, 1f, 1f, 0f);
	private Color positionSelectedImageColor = Color.white;

	private int m_CurrentPositionId;
	/// <summary>
	/// Indexed by area id minus one, and each button is named after its area, which is what
	/// findAreaIdByBtn matches against.
	/// </summary>
	private GameObject[]	m_AreaBtnList;
	/// <summary>
	/// Holds each area's position buttons, at the same index as m_AreaBtnList; entries are stored
	/// untyped and cast back to GameObject.
	/// </summary>
	private ArrayList[]		m_AreaPositionBtnList;
	/// <summary>
	/// Maps a position id to its button so the scroll coroutine can find its target.
	/// </summary>
	private Dictionary<int, GameObject> m_PositionBtns;
	/// <summary>
	/// Expanded flag per area; only ActivationArea changes it, and updatePositionList shows a
	/// position button exactly when its area's flag is true.
	/// </summary>
	private bool[]		areaOpened;

    private bool TutorialOpened;
    private bool PurchaseOpened;
    private bool LanguageOpened;

	public RectTransform m_RadarPoint;
	/// <summary>
	/// Radar marker anchor per area, indexed by area id minus one, so UpdateCurrentPosition needs
	/// area ids from 1 to 21.
	/// </summary>
	public Vector3[] m_RadarPositionList = new Vector3[21];
	/// <summary>
	/// -1 matches no area, so the first UpdateCurrentPosition always fires the radar circle's
	/// Active trigger.
	/// </summary>
	private int m_LastArea = -1;

	private bool m_IsOpenMenu = false;
	/// <summary>
	/// True when the dialog was opened through showPurchase and false when opened through
	/// ShowPurchaseUI from a locked area; only in the first case does closing reset the main menu.
	/// </summary>
	private bool m_PurchaseFromUI = false;
	// Use this for initialization
	void Start ()
	{
		// updatePositionList walks the arrays that setupAreaButtons creates, so the buttons must
		// be built first.
		setupAreaButtons ();
		updatePositionList();
	}

	/// <summary>
	/// Must run after Start, because UpdateCurrentPosition refreshes the list built there; it shows
	/// the top bar, shows the play button and applies the starting position.
	/// </summary>
	public void Init(int currentPosId)
	{
		showTopMenu (true);
		updatePlayStatus (false);
		UpdateCurrentPosition (currentPosId, true);
	}

	#region global functions
	public bool IsOpenedMenu() {
		return m_IsOpenMenu;
	}

	public bool IsOpenedFullWindow() {
		return PurchaseOpened || LanguageOpened || TutorialOpened;
	}

	/// <summary>
	/// Only expands the area and refreshes the highlights; m_CurrentPositionId is left as it was,
	/// so the highlight stays on the previous position until UpdateCurrentPosition runs.
	/// </summary>
	public void SetNextPosition(int posId) {
		// position info
		int areaId = m_PositionManager.GetAreaOfPosition(posId);
		ActivationArea (areaId, true);
		updatePositionList();
	}

	/// <summary>
	/// Ids below 1 are ignored. For example, moving from one position in area 3 to another in area
	/// 3 moves the radar point without retriggering, while moving to area 4 fires Active once and
	/// records 4.
	/// </summary>
	public void UpdateCurrentPosition(int posId, bool updateList = true) {
		if (posId < 1) {
			return;
		}
		m_CurrentPositionId = posId;

		RalsaroPosition pos = m_PositionManager.GetPositionByID (m_CurrentPositionId);
		PositionInfo.SetTerm (pos.Name);
		StatusInfo.SetTerm (pos.Status);

		m_RadarPoint.anchoredPosition = m_RadarPositionList [pos.areaId-1];
		if (m_LastArea != pos.areaId) {
			m_RadarCircle.SetTrigger ("Active");
			m_LastArea = pos.areaId;
		}

		if (updateList)
			updatePositionList();
	}

	public void ScrollMenuToCurrentPosition(int posId) {
		StartCoroutine (_CoScrollMenuToCurrentPosition (posId));
	}

	/// <summary>
	/// The short wait lets the layout place the button, for example after its area has expanded,
	/// before its y is read. The grid then tweens to -86 minus the item's y, so an item at y -300
	/// gives a target of 214.
	/// </summary>
	private IEnumerator _CoScrollMenuToCurrentPosition(int posId) {
		yield return new WaitForSeconds (0.01f);
		if (m_PositionBtns.ContainsKey (posId)) {
			RectTransform rt = m_PositionGrid.GetComponent<RectTransform> ();
			RectTransform itemRT = m_PositionBtns [posId].GetComponent<RectTransform> ();
			Hashtable ht = iTween.Hash ("from", rt.anchoredPosition.y, "to", -86f - itemRT.anchoredPosition.y, "time", 0.4f, "onupdate", "ScrollingPositionMenu");
			iTween.ValueTo (this.gameObject, ht);
		} else {
			Debug.LogWarning ("SetNextPosition: not found " + posId);
		}
	}

	/// <summary>
	/// Named as the onupdate callback in the iTween hash, so renaming it breaks the scroll; only
	/// the grid's y changes.
	/// </summary>
	public void ScrollingPositionMenu(float newValue) {
		RectTransform rt = m_PositionGrid.GetComponent<RectTransform> ();
		rt.anchoredPosition = new Vector2 (rt.anchoredPosition.x, newValue);
	}

	public void updatePlayStatus(bool bPlaying) {
		// Exactly one of the two buttons is visible, and stop shows while playing.
		playButton.SetActive (!bPlaying);
		stopButton.SetActive (bPlaying);
	}
	#endregion

	#region position list process
	// Setup AreaButtons
	void setupAreaButtons()
	{
		// Every area and position button becomes a child of this one grid, with each area button
		// followed by its positions, so a deactivated position button drops out of the layout.
		m_PositionGrid = positionList.gameObject.GetComponentInChildren<GridLayoutGroup>();
		m_PositionBtns = new Dictionary<int, GameObject> ();
		// All three arrays are sized by m_AreaNumber, so m_AreaList must hold at least that many
		// areas.
		m_AreaBtnList = new GameObject[m_PositionManager.m_AreaNumber];
		areaOpened = new bool[m_PositionManager.m_AreaNumber];
		m_AreaPositionBtnList = new ArrayList[m_PositionManager.m_AreaNumber];
		for (int i = 0; i < m_PositionManager.m_AreaNumber; i ++)
		{
			// create area button
			GameObject area_button = Instantiate(areaButtonPrefab);
			area_button.name = m_PositionManager.m_AreaList[i].Name;
			area_button.GetComponentInChildren<Localize>().SetTerm(area_button.name);
			area_button.transform.SetParent(m_PositionGrid.transform);
			area_button.transform.localScale = Vector3.one;
			// area_button is declared inside the loop, so each listener captures its own button.
			area_button.GetComponent<Button>().onClick.AddListener(()=> {AreaButtonClick(area_button); });
			m_AreaBtnList[i] = area_button;
			areaOpened[i] = false;
			// create position buttons
			m_AreaPositionBtnList[i] = new ArrayList ();
			for (int j = 0; j < m_PositionManager.m_AreaList[i].Positions.Count; j ++)
			{
				RalsaroPosition pos = (RalsaroPosition)(m_PositionManager.m_AreaList [i].Positions [j]);
				GameObject position_button = Instantiate(positionButtonPrefab);
				position_button.name = pos.Name;
				position_button.GetComponentInChildren<Localize>().SetTerm(pos.Name);
				position_button.transform.SetParent(m_PositionGrid.transform);
				position_button.transform.localScale = Vector3.one;
				position_button.GetComponent<Button>().onClick.AddListener(()=> {positionButtonClick(position_button); });
				m_AreaPositionBtnList[i].Add(position_button);
				// Add throws on a repeated key, so position ids must be unique across all areas.
				m_PositionBtns.Add (pos.Id, position_button);
			}
		}
	}

	/// <summary>
	/// Hides the buttons of closed areas and, in open areas, highlights the button whose name
	/// equals the current position's name, so matching is by name rather than id.
	/// </summary>
	void updatePositionList()
	{
		for (int i = 0; i < m_AreaBtnList.Length; i ++)
		{
			for (int j = 0; j < m_AreaPositionBtnList[i].Count; j ++)
			{
				GameObject posBtn = (GameObject)m_AreaPositionBtnList[i][j];
				posBtn.SetActive(areaOpened[i]);
				if (areaOpened[i])
				{
					bool bSelected = posBtn.name == m_PositionManager.GetPositionNameByID(m_CurrentPositionId);
					// Child 0 holds the highlight image; because the normal colour is transparent,
					// only the selected button's highlight is visible.
					posBtn.transform.GetChild (0).GetComponentInChildren<Image> ().color = bSelected ? positionSelectedImageColor : positionNormalImageColor;
					posBtn.GetComponentInChildren<Text>().color = bSelected ? positionSelectedColor : positionNormalColor;
				}
			}
		}
	}

	/// <summary>
	/// Returns the index plus one so the result fits ToggleArea's 1-based range, or -1 when no
	/// button has that name; if names repeat, the first match wins.
	/// </summary>
	int findAreaIdByBtn(string name)
	{
		for (int i = 0; i < m_AreaBtnList.Length; i ++)
		{
			if (m_AreaBtnList[i].name == name)
				return i + 1;
		}
		return -1;
	}

	void AreaButtonClick(GameObject btn)
	{
		int areaId = findAreaIdByBtn (btn.name);
		if (areaId == -1) {
			Debug.LogWarning ("Can't find Area: " + btn.name);
			return;
		}
		ToggleArea (areaId);
	}

	/// <summary>
	/// After the range check, areas above 10 open the purchase dialog unless the full version is
	/// owned. For example, area 11 without a purchase leaves the list unchanged; otherwise the
	/// area's open flag is flipped and the list refreshed.
	/// </summary>
	void ToggleArea(int areaId)
	{
		if (areaId < 1 || areaId > areaOpened.Length) {
			Debug.LogWarning ("Toggle Invalid Area: " + areaId);
			return;
		}

		// fullversion - open area need to check if full version enable
		if (areaId > 10 && !m_PathManager.isFullVersionPuchased()) {
			ShowPurchaseUI ();
			return;
		}

		if (areaOpened[areaId-1]) { // close
			Debug.Log("close Area: " + m_AreaBtnList[areaId-1].name);
		} else { // open
			Debug.Log("open Area: " + m_AreaBtnList[areaId-1].name);
		}
		ActivationArea (areaId, !areaOpened[areaId-1]);

		updatePositionList ();
	}

	/// <summary>
	/// Changes the flag and sprite only when the state differs, so repeated opens do nothing. There
	/// is no full-version check here, so navigation can expand any area.
	/// </summary>
	void ActivationArea(int areaId, bool bOpen = true)
	{
		if (areaId < 1 || areaId > areaOpened.Length) {
			Debug.LogWarning ("Activation Invalid Area: " + areaId);
			return;
		}
		Debug.Log ("Activation Area: " + areaId);
		if (areaOpened [areaId - 1] != bOpen) {
			areaOpened [areaId - 1] = bOpen;
			m_AreaBtnList [areaId - 1].GetComponent<Image> ().sprite = areaOpened [areaId - 1] ? areaSelectSprite : areaNormalSprite;
		}
	}

	/// <summary>
	/// The button name is mapped back to a position id, and the path manager's -1 means the jump
	/// did not happen; on success the position becomes current and the play button is shown.
	/// </summary>
	void positionButtonClick(GameObject btn)
	{
		int pos = m_PositionManager.GetPositionID (btn.name);
		if (pos == -1) {
			Debug.LogWarning ("Can't find Position: " + btn.name);
			return;
		}
		int newPos = m_PathManager.GotoPosition (pos);
		if (newPos != -1) {
			UpdateCurrentPosition (newPos, true);
			updatePlayStatus (false);
		}		
	}
	#endregion

	#region button click events
		/// <summary>
		/// -1 from the path manager means no move. Otherwise the target's area is expanded before
		/// UpdateCurrentPosition, so its button is active for highlighting and for the scroll.
		/// </summary>
		public void PrevPosition(int step = 1)
		{
			int posId = m_PathManager.PrevPosition (step);
			if (posId != -1) {
				ActivationArea (m_PositionManager.GetAreaOfPosition (posId), true);
				updatePlayStatus (true);
				UpdateCurrentPosition (posId, true);
				ScrollMenuToCurrentPosition (posId);
			}
		}
		public void NextPosition(int step = 1)
		{
			int posId = m_PathManager.NextPosition (step);
			if (posId != -1) {
				ActivationArea (m_PositionManager.GetAreaOfPosition (posId), true);
				updatePlayStatus (true);
				UpdateCurrentPosition (posId, true);
				ScrollMenuToCurrentPosition (posId);
			}
		}
		/// <summary>
		/// -1 resets the buttons to the play state; otherwise the area is expanded and scrolled to,
		/// but the current position and labels are left for a later UpdateCurrentPosition.
		/// </summary>
		public void Play()
		{
			int posId = m_PathManager.Play ();
			if (posId == -1) {
				updatePlayStatus (false);
			} else {
				SetNextPosition (posId);
				ScrollMenuToCurrentPosition (posId);
			}
		}
		public void Pause()
		{
			m_PathManager.Pause ();
		}
	#endregion

	#region show or hide ui windows
		/// <summary>
		/// The radar panel is shown whatever bShow is; the parameter names differ in case between
		/// animators and must match each controller exactly.
		/// </summary>
		public void showTopMenu(bool bShow = true) {
			topBar.SetBool ("bShow", bShow);
			m_RadarPanel.SetBool ("bShow", true);
			mainMenuOpenBtn.SetBool("bshow", bShow);
			PlayBar.SetBool ("bshow", bShow);
		}
		
		/// <summary>
		/// Opening from state 0 shows the main menu and opening from 2 reopens the list; closing
		/// from 1 hides the main menu and closing from 2 runs hideAllListDelay. Any other
		/// combination only records m_IsOpenMenu.
		/// </summary>
		public void showMenu(bool bShow = true) {
			m_IsOpenMenu = bShow;
			if (bShow) {
				if (currentState == 0) {
					showMainMenu (bShow);
				} else if (currentState == 2) {
					showList (bShow);
				}
			} else {
				if (currentState == 1) {
					showMainMenu (bShow);
				} else if (currentState == 2) { // area open
					StartCoroutine (hideAllListDelay ());
				}
			}
		}
		
		public void showMainMenu(bool bShow = true) {
			mainMenu.SetBool("bshow", bShow);
			mainMenuCloseBtn.SetBool("bshow", bShow);
			menuBG.SetBool ("bshow", bShow);
			mainMenuOpenBtn.SetBool("bshow", !bShow);

			// Any path that ends here leaves the list state, because the state becomes 1 or 0.
			currentState = bShow ? 1 : 0;
		}
		
		public void showList(bool bShow = true) {
			if (bShow) {
				StartCoroutine (showListDelay ());
			} else {
				StartCoroutine (hideListDelay ());
			}
		}

		/// <summary>
		/// Swaps the main menu for the background and close button, waits 0.5 s for that animation,
		/// and only then slides the list in and sets state 2; a showMenu call during the wait still
		/// sees the earlier state.
		/// </summary>
		IEnumerator showListDelay() {
			mainMenu.SetBool ("bshow", false);
			mainMenuOpenBtn.SetBool("bshow", false);
			menuBG.SetBool ("bshow", true);
			mainMenuCloseBtn.SetBool ("bshow", true);
			yield return new WaitForSeconds (0.5f);
			showPositionsList (true);
			currentState = 2;
		}

		/// <summary>
		/// Reverses showListDelay: the list leaves first, and after 0.5 s the main menu returns
		/// with state 1.
		/// </summary>
		IEnumerator hideListDelay() {
			showPositionsList (false);
			yield return new WaitForSeconds (0.5f);
			showMainMenu (true);
		}

		void showPositionsList(bool bShow = true) {
			positionList.SetBool ("bshow", bShow);
			mainMenuBackBtn.SetBool("bshow", bShow);
		}

		/// <summary>
		/// Closes everything from the list view but keeps state 2, so reopening the menu returns to
		/// the list.
		/// </summary>
		IEnumerator hideAllListDelay() {
			mainMenuCloseBtn.SetBool ("bshow", false);
			menuBG.SetBool ("bshow", false);
			showPositionsList (false);
			yield return new WaitForSeconds (0.5f);
			mainMenuOpenBtn.SetBool("bshow", true);
			currentState = 2;
		}
		
		/// <summary>
		/// Syncs each language toggle to the current language before animating. Opening hides the
		/// main menu (state 0) and closing shows it again (state 1).
		/// </summary>
		public void showLanguage(bool bShow = true) {
            LanguageOpened = bShow;
            foreach(SetLanguage language in languageDialog.transform.GetComponentsInChildren<SetLanguage>()) {
                language.GetComponent<Toggle>().isOn = (language._Language == LocalizationManager.CurrentLanguage);
            }
			languageDialog.SetBool("bShow", bShow);
			showMainMenu(!bShow);
		}

		public void showTutorial(bool bShow = true){
            TutorialOpened = bShow;
            tutorialDialog.SetBool("bshow", bShow);
			showMainMenu(!bShow);
		}

		/// <summary>
		/// Opening refreshes the panels from the purchase state and hides the main menu; on close,
		/// the main menu is reset only when the dialog came from this path.
		/// </summary>
		public void showPurchase(bool bShow = true) {
			// update ui
			PurchaseOpened = bShow;
			if (bShow) {
				m_PurchaseFromUI = true;
				UpdatePurchaseStatus();
				showMainMenu(false);
			} else {
				if (m_PurchaseFromUI)
					showMainMenu (false);
			}
			purchaseDialog.SetBool ("bshow", bShow);
		}

		/// <summary>
		/// The locked-area path opens the dialog without touching the main menu; the bool overload
		/// below only switches the buy buttons and panel.
		/// </summary>
		public void ShowPurchaseUI() {
			m_PurchaseFromUI = false;

			PurchaseOpened = true;
			UpdatePurchaseStatus();
			purchaseDialog.SetBool ("bshow", true );
		}

		/// <summary>
		/// Shows either the buy panel with its buy and restore buttons enabled, or the upgraded
		/// panel, according to the path manager's full-version flag.
		/// </summary>
		private void UpdatePurchaseStatus() {
			bool bPurchased = m_PathManager.isFullVersionPuchased ();
			Debug.Log ("Update Purchase Status: " + bPurchased);
			ShowPurchaseUI (!bPurchased);
			ShowUpgradedUI (bPurchased);
		}

		private void ShowPurchaseUI(bool bShow) {
			PurchaseButton.interactable = bShow;
            RecoverButton.interactable = bShow;
			m_PurchasePanel.SetActive (bShow);
		}
		private void ShowUpgradedUI(bool bShow) {
			m_UpgradedPanel.SetActive (bShow);
		}
	#endregion

	#region Store Functions
		/// <summary>
		/// Purchase handlers are subscribed before the item "full_version" is requested; an
		/// exception from the store call is only logged.
		/// </summary>
		public void OnPurchaseClick(Button sender) {
			try
			{
				RegisterPurchaseEvent();
				StoreInventory.BuyItem("full_version");
			}
			catch (System.Exception e)
			{
				Debug.LogError("SOOMLA/UNITY " + e.Message);
			}
		}

		/// <summary>
		/// Subscribes both purchase and refresh handlers before refreshing the inventory; the
		/// refresh handlers are removed in OnRestoreTransactionsFinished and the purchase handlers
		/// in the purchase callbacks.
		/// </summary>
		public void OnRestoreClick(Button sender) {
			Debug.Log("OnRestoreClick");
			RegisterPurchaseEvent();
			RegisterRefreshEvent();
			SoomlaStore.RefreshInventory();
		}

		/// <summary>
		/// Each += adds one more entry to the event, so every Register must be matched by one
		/// Unregister.
		/// </summary>
		private void RegisterRefreshEvent() {
			StoreEvents.OnMarketItemsRefreshStarted += OnMarketItemsRefreshStarted;
			StoreEvents.OnMarketItemsRefreshFinished += OnMarketItemsRefreshFinished;
			StoreEvents.OnRestoreTransactionsStarted += OnRestoreTransactionsStarted;
			StoreEvents.OnRestoreTransactionsFinished += OnRestoreTransactionsFinished;
		}

		private void UnregisterRefreshEvent() {
			StoreEvents.OnMarketItemsRefreshStarted -= OnMarketItemsRefreshStarted;
			StoreEvents.OnMarketItemsRefreshFinished -= OnMarketItemsRefreshFinished;
			StoreEvents.OnRestoreTransactionsStarted -= OnRestoreTransactionsStarted;
			StoreEvents.OnRestoreTransactionsFinished -= OnRestoreTransactionsFinished;
		}

		private void RegisterPurchaseEvent() {
			StoreEvents.OnMarketPurchase += OnMarketPurchase;
			StoreEvents.OnMarketPurchaseCancelled += OnMarketPurchaseCancelled;
		}

		private void UnregisterPurchaseEvent() {
			StoreEvents.OnMarketPurchase -= OnMarketPurchase;
			StoreEvents.OnMarketPurchaseCancelled -= OnMarketPurchaseCancelled;
		}

		/// <summary>
		/// Unsubscribes first, then switches the path manager to the full version and swaps the
		/// dialog to the upgraded panel; the item arguments are not inspected.
		/// </summary>
		public void OnMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra) {
			UnregisterPurchaseEvent();
			Debug.Log("Market Purchase");
			m_PathManager.SwitchFullVersion();
			ShowPurchaseUI(false);
			ShowUpgradedUI(true);
		}

		public void OnMarketPurchaseCancelled(PurchasableVirtualItem pvi) {
			UnregisterPurchaseEvent();
			Debug.Log("Purchase Cancelled");
		}

		public void OnMarketItemsRefreshStarted() {
			Debug.Log("OnMarketItemsRefreshStarted");
		}

		public void OnMarketItemsRefreshFinished(List<MarketItem> items) {
			Debug.Log("OnMarketItemsRefreshFinished");
		}

		public void OnRestoreTransactionsStarted() {
			Debug.Log("OnRestoreTransactionsStarted");
		}

		/// <summary>
		/// Removes the refresh handlers whether or not the restore succeeded.
		/// </summary>
		public void OnRestoreTransactionsFinished(bool success) {
			UnregisterRefreshEvent();
			Debug.Log("OnRestoreTransactionsFinished");
		}
	#endregion
}
