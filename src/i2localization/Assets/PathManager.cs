/*
 * Moves the tour through numbered positions by jumps, by steps and by a Tour coroutine that
 * advances one position every m_TravelTime seconds. Each change is reported to UIManager and
 * VoiceManager. Every move first goes through CheckPosition, which refuses positions that don't
 * exist. It also refuses positions in areas above 10 until SwitchFullVersion is called, and for
 * those it opens the purchase UI.
 */
using UnityEngine;
using System.Collections;

public class PathManager : MonoBehaviour {
	public UIManager		m_UIManager;
	public PositionManager	m_PositionManager;
	public VoiceManager		m_VoiceManager;
	public float			m_TravelTime = 5f;	// seconds from one position to the next

	private int m_CurrentPosition = 1;
	private bool m_FullVersion = false;

	void Start ()
	{
		m_UIManager.Init (m_CurrentPosition);
	}

	public bool isFullVersionPuchased() {
		return m_FullVersion;
	}

	public void SwitchFullVersion() {
		m_FullVersion = true;
	}

	// posId if it can be gone to, else -1: no such position, or locked (purchase dialog)
	int CheckPosition(int posId) {
		int areaId = m_PositionManager.GetAreaOfPosition (posId);
		if (areaId == -1)
			return -1;
		// Area 11 onwards is locked while the full version isn't bought. For example, position 21
		// in area 11 gives -1 and opens the purchase UI.
		if (areaId > 10 && !m_FullVersion) {
			m_UIManager.ShowPurchaseUI ();
			return -1;
		}
		return posId;
	}

	public int GotoPosition(int posId) {
		if (CheckPosition (posId) == -1)
			return -1;
		// A plain go-to stops any running tour and its voice. JumpTo then adds the new voice and
		// restarts the tour.
		Pause ();
		m_CurrentPosition = posId;
		return posId;
	}

	public int PrevPosition(int step) {
		return JumpTo (m_CurrentPosition - step);
	}

	public int NextPosition(int step) {
		return JumpTo (m_CurrentPosition + step);
	}

	int JumpTo(int posId) {
		if (GotoPosition (posId) == -1)
			return -1;
		m_VoiceManager.UpdatePositionVoice (posId);
		Play ();
		return posId;
	}

	public int Play() {
		// Starts touring only if the next position can be reached. At the last position of area 10
		// without a purchase, Play returns -1 and shows the purchase UI instead.
		int nextId = CheckPosition (m_CurrentPosition + 1);
		if (nextId != -1) {
			// Stops first so that repeated Play calls keep a single Tour running.
			StopCoroutine ("Tour");
			StartCoroutine ("Tour", m_TravelTime);
			m_UIManager.updatePlayStatus (true);
		}
		return nextId;
	}

	public void Pause() {
		StopCoroutine ("Tour");
		m_VoiceManager.StopPlayVoice ();
		m_UIManager.updatePlayStatus (false);
	}

	/// <summary>
	/// Waits travelTime before each move: from position 1 with a travel time of 5, it reaches
	/// position 2 after 5 seconds. It ends when the next position is missing or locked.
	/// </summary>
	IEnumerator Tour(float travelTime) {
		while (true) {
			yield return new WaitForSeconds (travelTime);
			m_CurrentPosition++;
			m_UIManager.UpdateCurrentPosition (m_CurrentPosition);
			m_VoiceManager.UpdatePositionVoice (m_CurrentPosition);
			if (CheckPosition (m_CurrentPosition + 1) == -1)
				break;
			m_UIManager.SetNextPosition (m_CurrentPosition + 1);
			m_UIManager.ScrollMenuToCurrentPosition (m_CurrentPosition + 1);
		}
		m_UIManager.updatePlayStatus (false);
	}
}
