/*
 * Plays a voice clip for a position, loaded from Resources under Voices/, then en/ or ch/
 * depending on the current language code, then V plus the three-digit id. The clip starts after a
 * half-second delay, and because the coroutine is started by name, StopPlayVoice can cancel it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using I2.Loc;

public class VoiceManager : MonoBehaviour {
	private AudioSource audioSource;
	private AudioClip audioClip;

	private string sName;
	private string sUrl = "Voices/";
	private string sLanguageEN = "en/";
	private string sLanguageCH = "ch/";

	// Use this for initialization
	void Start () {
		audioSource = gameObject.GetComponent<AudioSource>();
	}

	public void UpdatePositionVoice(int posId) {
		if (posId < 1) {
			return;
		}

		// For example, posId 7 gives V007, so English loads Voices/en/V007, and any code other
		// than en uses the ch/ folder.
		sName = string.Format ("V{0:000}", posId);
		Debug.Log (LocalizationManager.CurrentLanguageCode);
		string accessUrl = sUrl + ((LocalizationManager.CurrentLanguageCode == "en") ? sLanguageEN : sLanguageCH);
		audioClip = Resources.Load<AudioClip>(accessUrl + sName);
		audioSource.clip = audioClip;
		StartCoroutine ("PlayVoice", 0.5f);
	}

	IEnumerator PlayVoice(float fWaitTime) {
		yield return new WaitForSeconds (fWaitTime);
		audioSource.Play ();
	}

	public void StopPlayVoice() {
		StopCoroutine("PlayVoice");
		audioSource.Stop();
	}
}
