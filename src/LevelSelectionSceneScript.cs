/*
 * Runs a level-selection menu in which each left click is raycast from the main camera and the hit
 * collider is matched against the assigned level pictures and buttons. Start sets the saved
 * "levels" count to at least 1, shows locks for levels beyond it and hides the career panel found
 * by name. Clicking picture i loads scene i+4 only when i is below the unlocked count, and that
 * scene index is first saved under "level". The back button plays a sound and loads scene 1 half a
 * second later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelSelectionSceneScript : MonoBehaviour
{
	public AudioClip sound_touch;
	RaycastHit hit;	
	public GameObject[] LevelPictures;
	public GameObject  levelLockedDialogue;
	public GameObject[] Locks;		
	public GameObject Backbutton;
	public GameObject loading;
	int totalLevels=10;
	int unlockedLevels;
	int selectedLevel;
	bool IsShowLevelLockDialogue = false;
	GameObject CareerMode;

	public GameObject BackToModeSelection,CareerModeButton,Modes,FreeMode;
	public GameObject leveldialog;
	public GameObject dialogOkButton;
	public bool lockme = false;
	public GameObject backback;

	void Start () {
		// A level left paused or finished keeps the global time scale at 0, which would hold the Back
		// button's delayed load.
		Time.timeScale = 1.0f;
		leveldialog.SetActive(false);
		dialogOkButton.SetActive(false);
		// A missing or zero value becomes 1, so level index 0 passes the unlock check.
		if (PlayerPrefs.GetInt ("levels", 0) == 0) {
			PlayerPrefs.SetInt ("levels", 1);
		}
		unlockedLevels = PlayerPrefs.GetInt ("levels");
		Debug.Log (unlockedLevels);
		LevelLockDisplay (unlockedLevels);	
		// GameObject.Find only returns active objects, so CareerMode must start active; it is then
		// hidden until the career button is clicked.
		CareerMode = GameObject.Find("CareerMode");
		CareerMode.SetActive(false);	
		MoPubAds.showAd(MoPubAds._interstitialOnStartId);
	}
	void Update () {
		Ray ray= Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray,out hit)) {
			for(int i=0;i<LevelPictures.Length;i++)	{	
                if ((LevelPictures[i] == hit.collider.gameObject) && !IsShowLevelLockDialogue) {					
					CheckLevelLocked(i);
				}	
			}
			if(Backbutton == hit.collider.gameObject) {
				GetComponent<AudioSource>().PlayOneShot(sound_touch);
				StartCoroutine (WaitForLevel());	
			}
			if(BackToModeSelection == hit.collider.gameObject) {
				GetComponent<AudioSource>().PlayOneShot(sound_touch);
				Modes.SetActive(true);
				CareerMode.SetActive(false);
			}
			if(CareerModeButton == hit.collider.gameObject) {
				GetComponent<AudioSource>().PlayOneShot(sound_touch);
				Modes.SetActive(false);
				CareerMode.SetActive(true);	
			}
			if(FreeMode == hit.collider.gameObject) {	
				GetComponent<AudioSource>().PlayOneShot(sound_touch);
				Application.LoadLevel("FreeModee");
			}
			// The OK button closes the dialog and reopens the career panel together with its back
			// button.
			if(dialogOkButton == hit.collider.gameObject) {
				leveldialog.SetActive(false);
				dialogOkButton.SetActive(false);
				BackToModeSelection.SetActive(true);
				CareerMode.SetActive(true);
			}
		}		
	}
	public void sound_click(){
		GetComponent<AudioSource>().PlayOneShot(sound_touch);
	}
		public void CheckLevelLocked(int levelIndex){
		Debug.Log (unlockedLevels); 
		GetComponent<AudioSource>().PlayOneShot(sound_touch);
		// With unlockedLevels at 3, indexes 0–2 load scenes 4–6 and index 3 only logs.
		if(levelIndex < unlockedLevels){
			PlayerPrefs.SetInt("level",levelIndex+4);
			PlayerPrefs.Save();
			loading.SetActive(true);
			Application.LoadLevel(levelIndex+4);
			MoPubAds.hideBanner();
			MoPubAds.destroyAd(MoPubAds._interstitialOnStartId);

		}else {
			Debug.Log(levelIndex);
		}
	}
	
	public void LevelLockDisplay(int unlocked){
		// Locks from index unlocked upward are shown, so one unlocked level shows Locks[1] onward.
		for(int i = unlocked; i < Locks.Length; i++){
			Locks [i].SetActive(true);
		}
	}
	IEnumerator WaitForLevel () {
		yield return new WaitForSeconds(0.5f);
		// Scene 1 is loaded by build index, while FreeMode is loaded by name.
		Application.LoadLevel (1);
	}
		
	
}
