// The host's part for the tutorial process: on the object "Tutorial" of the HomeMenu scene it
// registers the scene's screens with TutorialProcess, takes the typed taps that play what the
// other screens would do (set a step, move the counter or the song select's step, close the dass
// dialog, open the gacha page) and prints the buttons' state whenever it changes.
using System.Collections.Generic;
using UnityEngine;

public class TutorialHost : MonoBehaviour
{
	private string m_last = "";

	void Start()
	{
		TutorialProcess.Instance.Set(GameObject.Find("HomeMenuManager").GetComponent<HomeMenuManager>());
		TutorialProcess.Instance.Set(GameObject.Find("DassManager").GetComponent<DassManager>());
		TutorialProcess.Instance.Set(GameObject.Find("SongSelectManager").GetComponent<SongSelectManager>());
	}

	/// <summary>Registers a gacha page, as that screen does when it opens (the dass select step needs one).</summary>
	void GachaPage() { TutorialProcess.Instance.Set(new GachaPageManager()); }

	void SetTutorial(int step) { TutorialProcess.Instance.SetTutorial((eTUTORIAL_STEP)step, true); }
	void ResetTutorial() { TutorialProcess.Instance.Reset(); }
	void Counter(int value) { GameStateManager.g_tutorial = value; }
	void Step(int value) { TutorialProcess.Instance.step = (TutorialProcess.LiveSelect)value; }
	void Popup(int step) { TutorialManager.Instance.StartTutorial((eTUTORIAL_STEP)step); }
	void CloseDialog() { GameObject.Find("dass_dialog").SetActive(false); }
	void PlayDass() { GameObject.Find("DassManager").GetComponent<Animation>().Play("main"); }
	void Show() { m_last = ""; }

	void Update()
	{
		string state = State();
		if (state != m_last) Debug.Log(state);
		m_last = state;
	}

	/// <summary>
	/// One line: the counter, the song select step, the photo flag, each button as on or grey with
	/// +col (collider), +msg (message), +ofs (press offset), +mark (tutorial mark), the other
	/// colliders and buttons still on, and the arrows shown.
	/// </summary>
	public static string State()
	{
		Common common = GameObject.Find("Common").GetComponent<Common>();
		string s = "[tutorial] g_tutorial=" + GameStateManager.g_tutorial + " step=" + TutorialProcess.Instance.step
			+ " photo=" + TutorialProcess.Instance.PhotoButtonFlag + " |";
		List<GameObject> buttons = new List<GameObject>();
		foreach (GameObject icon in common.m_menuButton) buttons.Add(icon.transform.parent.gameObject);
		buttons.Add(common.m_menuButtonOBject);
		buttons.Add(common.transform.FindChild("Button_L").gameObject);
		foreach (GameObject b in buttons) s += " " + b.name.Replace("btn_", "") + ":" + Flags(b);
		int cols = 0, colsOn = 0, btns = 0, btnsOn = 0;
		foreach (BoxCollider c in Object.FindObjectsOfType(typeof(BoxCollider))) { cols++; if (c.enabled) colsOn++; }
		foreach (UIButton b in Object.FindObjectsOfType(typeof(UIButton))) { btns++; if (b.isEnabled) btnsOn++; }
		s += " | scene colliders on " + colsOn + "/" + cols + ", buttons on " + btnsOn + "/" + btns + " | arrows:";
		foreach (TutorialArrow a in Object.FindObjectsOfType(typeof(TutorialArrow)))
			foreach (Transform t in a.transform) if (t.gameObject.activeSelf) s += " " + t.name;
		if (GameObject.Find("btn_get_decide").transform.FindChild("dass_decision_icon").gameObject.activeSelf) s += " | decide icon on";
		return s;
	}

	private static string Flags(GameObject b)
	{
		string f = b.GetComponent<UIButton>().isEnabled ? "on" : "grey";
		if (b.GetComponent<BoxCollider>().enabled) f += "+col";
		if (b.GetComponent<UIButtonMessage>().enabled) f += "+msg";
		if (b.GetComponent<UIButtonOffset>() != null && b.GetComponent<UIButtonOffset>().enabled) f += "+ofs";
		Transform mark = b.transform.FindChild("tutorial_mark_in");
		if (mark != null && mark.gameObject.activeSelf) f += "+mark";
		return f;
	}
}
