/*
 * Each call to SplashBtn starts a coroutine that adds 0.1 to the bar fill ten times, 0.6 seconds
 * apart, and then loads scene 1. Starting from an empty bar, that takes nine waits, about 5.4
 * seconds, and ends at a fill of 1.0. A second call starts a second coroutine whose steps add to
 * the same bar. Image clamps the fill amount to the range 0 to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

using UnityEngine;

public class SplashScript : MonoBehaviour 
{
	public Image filedbar;

	public void SplashBtn ()
	{
		StartCoroutine (Splashwait());
	}

	IEnumerator Splashwait()
	{
		filedbar.fillAmount = filedbar.fillAmount + 0.1f;
		yield return new WaitForSeconds (0.6f);
		filedbar.fillAmount = filedbar.fillAmount + 0.1f;
		yield return new WaitForSeconds (0.6f);
		filedbar.fillAmount = filedbar.fillAmount + 0.1f;
		yield return new WaitForSeconds (0.6f);
		filedbar.fillAmount = filedbar.fillAmount + 0.1f;
		yield return new WaitForSeconds (0.6f);
		filedbar.fillAmount = filedbar.fillAmount + 0.1f;
		yield return new WaitForSeconds (0.6f);
		filedbar.fillAmount = filedbar.fillAmount + 0.1f;
		yield return new WaitForSeconds (0.6f);
		filedbar.fillAmount = filedbar.fillAmount + 0.1f;
		yield return new WaitForSeconds (0.6f);
		filedbar.fillAmount = filedbar.fillAmount + 0.1f;
		yield return new WaitForSeconds (0.6f);
		filedbar.fillAmount = filedbar.fillAmount + 0.1f;
		yield return new WaitForSeconds (0.6f);
		filedbar.fillAmount = filedbar.fillAmount + 0.1f;
		Application.LoadLevel (1);
	}

}
