/*
 * Shows one level at a time from LevelButtons and steps through them with the previous and next
 * buttons, which change CurrentLevel and call SetLevel to update the panel, the arrows and the
 * play button. Start must run before SetLevel is useful, because it turns on the LockedStates
 * overlays that SetLevel reads to hide Play. PlayLevel records the chosen level and starts an
 * async scene load, and Update copies that load's progress onto FillBar.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class LevelSelect : MonoBehaviour
{

	public GameObject Load_Screen, NotEnoughDilog, NextBtn, PreBtn,PlayBtn;
	AsyncOperation async;
	public Image FillBar;
	public bool Locked;
	public int CurrentLevel;
	public GameObject[] LockedStates;
	[Header ("Level Buttons")]
	public List<GameObject> LevelButtons = new List<GameObject>();

	void Start ()
	{
		FillBar.fillAmount = 0f;
		for (int i=0; i<LevelButtons.Count; i++) {
			// When Locked is true, entries at or past LevelUnlock get their lock overlay. For
			// example, with LevelUnlock 3, indices 3 and above are locked and 0 to 2 are open.
			if (i >= Preferences.Instance.LevelUnlock && Locked) {

				LockedStates [i].SetActive (true);
			} else {
				LockedStates [i].SetActive (false);
			}

		}
		if (!PlayerPrefsX.GetBool("jetfighter_remove_ads")) {
			ConsoliAds.Instance.ShowAd(1);
		}
		SetLevel ();

	}

	public void NextBtnPress ()
	{
		CurrentLevel = CurrentLevel + 1;
		SetLevel ();
	}

	public void PreBtnPress ()
	{
		CurrentLevel = CurrentLevel - 1;
		SetLevel ();
	}

	public void SetLevel ()
	{
		NextBtn.SetActive (true);
		PreBtn.SetActive (true);
		PlayBtn.SetActive (true);
		// Bounds are hard-coded to 0 and 9, so LevelButtons and LockedStates need at least ten
		// entries.
		if (CurrentLevel == 0) {
			PreBtn.SetActive (false);
		}
		if (CurrentLevel == 9) {
			NextBtn.SetActive (false);
		}

		// Play is hidden for a locked level, based on the overlay state that Start set.
		if (LockedStates [CurrentLevel].activeSelf) {
			PlayBtn.SetActive (false);
		}

		LevelButtons [CurrentLevel].gameObject.SetActive (true);
		if (CurrentLevel != 9) {
			// Only the neighbours are hidden because navigation moves one step at a time. Other
			// entries keep whatever state they already had.
			LevelButtons [CurrentLevel + 1].gameObject.SetActive (false);
		}
		if (CurrentLevel != 0) {
			LevelButtons [CurrentLevel - 1].gameObject.SetActive (false);
		}
	}

	void Update ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKey (KeyCode.Escape)) {
				Application.LoadLevel (1);
			}
		}
		if (async != null) {
			FillBar.fillAmount = async.progress;
			// The bar jumps to full at 0.9 because Unity's async load progress stays at about 0.9
			// until the scene activates.
			if (async.progress >= 0.9f) {
				FillBar.fillAmount = 1;
			}
		}
	}

	public void PlayLevel ()
	{
		// The stored level number is one-based, so index 0 is saved as 1.
		Preferences.Instance.Level = CurrentLevel + 1;
		GameManager.Instance.CurrentLevel= CurrentLevel + 1;
		StartCoroutine (LevelStart ());

	}

	public void BackBtn ()
	{
		Application.LoadLevel (1);
	}

	public void GameQuit ()
	{

		Application.Quit ();

	}

	public void HideNotEnoughLifeDialog ()
	{
		NotEnoughDilog.SetActive (false);
	}

	IEnumerator LevelStart ()
	{
		async = Application.LoadLevelAsync (3);
		Load_Screen.SetActive (true);
		yield return async;
	}

}
