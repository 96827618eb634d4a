// Unity's part: builds the scene that the scripts' public fields name, starts the scripts,
// and turns typed commands into the clicks that reach them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

/// <summary>
/// Builds every object that the scripts' public fields point at and wires the three managers to
/// each other. Run then drives them by object name, and Screen renders their state as text for both
/// the app and the tests.
/// </summary>
public class Scene {
	/// <summary>
	/// Holds every object made through Make, keyed by name. Run's first word is looked up here, and
	/// a second Make with the same name replaces the earlier entry.
	/// </summary>
	Dictionary<string, GameObject> m_Objects = new Dictionary<string, GameObject>();
	public UIManager m_UIManager;
	public PathManager m_PathManager;
	public PositionManager m_PositionManager;
	public AudioSource m_Audio;

	public Scene() {
		m_PositionManager = Make("PositionManager").AddComponent<PositionManager>();
		GameObject voice = Make("VoiceManager");
		m_Audio = voice.AddComponent<AudioSource>();
		UIManager ui = m_UIManager = Make("UIManager").AddComponent<UIManager>();
		m_PathManager = Make("PathManager").AddComponent<PathManager>();
		m_PathManager.m_UIManager = ui;
		m_PathManager.m_PositionManager = ui.m_PositionManager = m_PositionManager;
		m_PathManager.m_VoiceManager = voice.AddComponent<VoiceManager>();
		ui.m_PathManager = m_PathManager;
		// Fills UIManager's public fields according to their type, each with a new object named
		// after its field, so a command can reach it by that name. Fields of any other type are
		// not touched here.
		foreach (FieldInfo f in typeof(UIManager).GetFields()) {
			if (f.FieldType == typeof(GameObject))
				f.SetValue(ui, Make(f.Name));
			else if (f.FieldType == typeof(Sprite))
				f.SetValue(ui, new Sprite());
			else if (f.FieldType == typeof(RectTransform))
				f.SetValue(ui, Make(f.Name).transform);
			else if (f.FieldType == typeof(Localize))
				f.SetValue(ui, Label(Make(f.Name)));
			else if (f.FieldType == typeof(Animator) || f.FieldType == typeof(Button))
				f.SetValue(ui, Make(f.Name).AddComponent(f.FieldType));
		}
		// The rows of the position list live under this grid, and Screen walks them in child
		// order.
		Make("PositionGrid", ui.positionList.gameObject).AddComponent<GridLayoutGroup>().cellSize = new Vector2(400, 80);
		foreach (string language in new[] { "English", "Chinese" }) {
			GameObject toggle = Make(language, ui.languageDialog.gameObject);
			toggle.AddComponent<Toggle>();
			toggle.AddComponent<SetLanguage>()._Language = language;
		}
		// Radar point i lies at x = 10 * (i + 1), so area 1 is at 10 and area 2 at 20. Screen maps
		// the radar's x back to that area number.
		for (int i = 0; i < ui.m_RadarPositionList.Length; i++)
			ui.m_RadarPositionList[i] = new Vector3(10 * (i + 1), 0);
		// An area button carries its Image on itself, while a position button has its Image only
		// on a Highlight child. Screen tells the two kinds of row apart by that difference.
		ui.areaButtonPrefab.AddComponent<Button>();
		ui.areaButtonPrefab.AddComponent<Image>();
		Label(Make("Label", ui.areaButtonPrefab));
		ui.positionButtonPrefab.AddComponent<Button>();
		Make("Highlight", ui.positionButtonPrefab).AddComponent<Image>();
		Label(Make("Label", ui.positionButtonPrefab));
		// Runs one frame after all the wiring, so every script's Start sees its references already
		// set.
		Time.Advance(Time.deltaTime);
	}

	GameObject Make(string name, GameObject parent = null) {
		GameObject go = m_Objects[name] = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent.transform);
		return go;
	}

	static Localize Label(GameObject go) {
		go.AddComponent<Text>();
		return go.AddComponent<Localize>();
	}

	// An area or position button of the list, shown or not
	public GameObject ListButton(string name) {
		return m_UIManager.positionList.GetComponentsInChildren<Button>().Select(b => b.gameObject).FirstOrDefault(b => b.name == name);
	}

	// "<object> <Method> [args]", "click <button>" or "wait <seconds>"; answers the screen, or why not
	public string Run(string line) {
		// An empty line leaves no words, so words[0] throws and the reply is a Can't message.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			if (words[0] == "wait")
				Time.Advance(float.Parse(words[1], CultureInfo.InvariantCulture));
			else if (words[0] == "click") {
				GameObject button = ListButton(words[1]);
				if (button == null || !button.activeSelf)
					throw new ArgumentException("no button " + words[1] + " is shown");
				button.GetComponent<Button>().onClick.Invoke();
			} else
				Call(m_Objects[words[0]], words[1], words.Skip(2).ToArray());
		} catch (Exception e) {
			// MethodInfo.Invoke wraps a script's exception in a TargetInvocationException, and the
			// inner exception carries the script's own message.
			return "Can't: " + (e.InnerException ?? e).Message + "\n";
		}
		return Screen();
	}

	/// <summary>
	/// Tries each script on the object and its children, and each public method of that name, and
	/// invokes the first one whose parameters fit. That means no more arguments than parameters,
	/// and every parameter left over must be optional. For example, UIManager NextPosition 2
	/// converts the text 2 to the parameter's type. An argument for a Component parameter names an
	/// object in m_Objects and passes its first component of that type.
	/// </summary>
	void Call(GameObject go, string method, string[] args) {
		foreach (MonoBehaviour script in go.GetComponentsInChildren<MonoBehaviour>())
			foreach (MethodInfo m in script.GetType().GetMethods().Where(m => m.Name == method)) {
				ParameterInfo[] ps = m.GetParameters();
				if (args.Length > ps.Length || ps.Skip(args.Length).Any(p => !p.IsOptional))
					continue;
				m.Invoke(script, ps.Select((p, i) => i >= args.Length ? p.DefaultValue
					: typeof(Component).IsAssignableFrom(p.ParameterType) ? m_Objects[args[i]].GetComponentsInChildren<Component>().First(p.ParameterType.IsInstanceOfType)
					: Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
				return;
			}
		throw new MissingMethodException(go.name + " has no " + method + " for " + args.Length + " argument(s)");
	}

	public static bool Shown(Animator a) {
		return a.GetBool("bshow") || a.GetBool("bShow");
	}

	public string Screen() {
		UIManager ui = m_UIManager;
		Vector2 radar = ui.m_RadarPoint.anchoredPosition;
		Transform grid = ui.positionList.GetComponentInChildren<GridLayoutGroup>().transform;
		// FindIndex gives -1 when no radar point has the radar's x, so area 0 is printed in that
		// case.
		string s = $"{Text(ui.PositionInfo)} - {Text(ui.StatusInfo)} [{(ui.stopButton.activeSelf ? "stop" : "play")}] radar: area {1 + Array.FindIndex(ui.m_RadarPositionList, p => p.x == radar.x)}\n";
		for (int i = 0; i < grid.childCount; i++) {
			GameObject b = grid.GetChild(i).gameObject;
			Image area = b.GetComponent<Image>();
			// Area rows are listed whether or not they are active, and position rows only while
			// active. A + marks an area showing the select sprite, four spaces indent a position,
			// and * marks the position whose label has the selected color.
			if (area != null || b.activeSelf)
				s += (area == null ? "    " : area.sprite == ui.areaSelectSprite ? "+ " : "- ") + b.name + " " + Text(b.transform)
					+ (area == null && b.GetComponentInChildren<Text>().color.Equals(ui.positionSelectedColor) ? " *\n" : "\n");
		}
		return s + $"list scrolled to {((RectTransform)grid).anchoredPosition.y}; shown: {string.Join(" ", typeof(UIManager).GetFields().Where(f => f.FieldType == typeof(Animator) && Shown((Animator)f.GetValue(ui))).Select(f => f.Name))}\n"
			+ $"languages: {string.Join(", ", ui.languageDialog.GetComponentsInChildren<SetLanguage>().Select(l => l._Language + (l.GetComponent<Toggle>().isOn ? " on" : " off")))}; menu open: {ui.IsOpenedMenu()}, full window: {ui.IsOpenedFullWindow()}\n"
			+ $"purchase panel: {ui.m_PurchasePanel.activeSelf}, upgraded: {ui.m_UpgradedPanel.activeSelf}, buttons enabled: {ui.PurchaseButton.interactable}; voice: {m_Audio.clip?.name ?? "none"} {(m_Audio.isPlaying ? "playing" : "stopped")}\n";
	}

	static string Text(Component c) {
		return c.GetComponentInChildren<Text>().text;
	}
}
