/*
 * Drives the game's menu screens by switching the home, profile and main panels from button
 * handlers, and each handler plays its sound through one shared audio source. Start publishes this
 * instance statically and spawns the ad prefab when no ad script instance is registered. Update
 * grows the two button groups back to full scale. Leaving the profile screen shows an interstitial
 * and requests a banner.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class UIManager : MonoBehaviour {

	public GameObject profilePanel;
	public GameObject homePanel;
	public GameObject mainPanel;

	public Toggle audioToggle;
	public Toggle languageToggle;

	public Transform leftBtns;
	public Transform rightBtns;

	/// <summary>
	/// Set in Start, so other scripts can reach this manager only after Start has run.
	/// </summary>
	public static UIManager instance;

	public AudioClip btnClick, dialogue, answer, newQuestion, surityYesNo, rightAnsr, wrongAnsr;
	public AudioSource audSrc;

	void Start() {
		instance = this;

		if (GoogleMobileAdsDemoScript.instance == null) {
			Instantiate (admobPrefab);
		}
	}
	void Update () {
		// Lerp covers a fraction of the remaining gap each frame. For example, at 60 fps the
		// fraction is about 0.033, so a scale of 0.5 becomes about 0.517.
		if (leftBtns.localScale.x < 1f) {
			leftBtns.localScale = Vector3.Lerp (leftBtns.localScale, Vector3.one, Time.deltaTime * 2f);
		}
		if (rightBtns.localScale.x < 1f) {
			rightBtns.localScale = Vector3.Lerp (rightBtns.localScale, Vector3.one, Time.deltaTime * 2f);
		}
	}
	public void OnShare(){
		OnButtonClick ();
		Camera.main.GetComponent<ShareOnSocialMedia> ().shareScreenshot ();
	}
	public void OnPlayButton(){
		OnButtonClick ();
		homePanel.SetActive (false);
		profilePanel.SetActive (false);
		mainPanel.SetActive (true);
	}
	public void OnProfileButton(){
		OnButtonClick ();
		homePanel.SetActive (false);
		profilePanel.SetActive (true);
	}
	public void OnAudioButton(){
		OnButtonClick ();
		// Sets the global listener volume, so all game audio follows the toggle state.
		if (audioToggle.isOn) {
			AudioListener.volume = 1f;
		} else {
			AudioListener.volume = 0f;
		}
	}
	public void OnExitProfileScreen(){
		if (GoogleMobileAdsDemoScript.instance != null) {
			GoogleMobileAdsDemoScript.instance.ShowInterstitial ();
			GoogleMobileAdsDemoScript.instance.RequestBanner ();
		}
		OnButtonClick ();
		profilePanel.SetActive (false);
		homePanel.SetActive (true);
	}
	public void OnExitMainScreen(){
		OnButtonClick ();
		// Reloads the current scene, which returns every panel to its scene default.
		Application.LoadLevel (Application.loadedLevel);
	}
	public void OnQuit(){
		OnButtonClick ();
		GoogleMobileAdsDemoScript.instance.ShowInterstitial ();
		Application.Quit ();
	}
	public void OnYouTube(){
		Application.OpenURL ("http://videos.example/channel");
	}
	public void OnButtonClick(){
		// One source is shared, so each new clip cuts off whichever clip is still playing.
		audSrc.clip = btnClick;
		audSrc.Play ();
	}
	public void OnAnswerClick(){
		audSrc.clip = answer;
		audSrc.Play ();
	}
	public void OnDialogue(){
		audSrc.clip = dialogue;
		audSrc.Play ();
	}
	public void OnNewQuestion(){
		audSrc.clip = newQuestion;
		audSrc.Play ();
	}
	public void OnSurityYesNo(){
		audSrc.clip = surityYesNo;
		audSrc.Play ();
	}
	public void OnWrongAnswer(){
		audSrc.clip = wrongAnsr;
		audSrc.Play ();
	}
	public void OnRightAnswer(){
		audSrc.clip = rightAnsr;
		audSrc.Play ();
	}
	public GameObject admobPrefab;

}
