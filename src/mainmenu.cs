/*
 * On a game-over screen, adds the last run's Distance to the saved TotalDistance and sets
 * NightMode to 1 once the total passes 2000. The rest are UI handlers for loading scenes,
 * quitting, opening URLs and toggling objects.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour {

	public bool GameOver;
	public bool ModeSelection;
	public GameObject NightMode;
	public GameObject Lock;
	public GameObject Exit;

	void Start () {
		if (GameOver == true) {
			float distance = PlayerPrefs.GetFloat ("Distance");
			float total = PlayerPrefs.GetFloat ("TotalDistance");

			total += distance;
			PlayerPrefs.SetFloat ("TotalDistance", total);
			PlayerPrefs.Save ();
			PlayerPrefs.SetFloat ("Distance",0f);

			if (total > 2000) {
				PlayerPrefs.SetInt ("NightMode", 1);
				PlayerPrefs.Save ();
			}
		}



	}	
	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// The exit prompt only appears in scene 0 while mode selection is off.
			if (Application.loadedLevel == 0 && ModeSelection==false) {
				Exit.SetActive(true);
			}

		}


	}
	public void LoadLevel(int numb) {
			Application.LoadLevel (numb);
	}
	public void Quit(){
			Application.Quit();
	}
	public void restart(int numb){
		// Loads the scene named by the string saved under Restart; numb is not used.
		Application.LoadLevel(PlayerPrefs.GetString("Restart"));		
	}
	public void Url(string url){
		Application.OpenURL(url);
	}
	public void Deactive(GameObject obj){
		obj.SetActive (false);
	}
	public void Active(GameObject obj){
		obj.SetActive (true);
	}
}
