/*
 * Callbacks for UI buttons. They show and hide objects, pause and resume by setting timeScale to 0
 * or 1, load scenes by index or name, quit, and open link addresses. The rate and more-apps links
 * are fetched from Z.ZSettings.Instance on each click, while the social links are fixed strings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

#pragma warning disable CS0618 // Type or member is obsolete

/// <summary>
/// 	Contains various callback functions 
/// 	for UI elements.
/// </summary>
public class UIHelper : MonoBehaviour {
	public UIHelper()
	{

	}
	public void setObjectActive(GameObject objectToBeActivated)
	{
		Debug.Log ("Activating GameObject: " + objectToBeActivated.name);
		objectToBeActivated.SetActive (true);
	}
	public void setActiveObjectFalse(GameObject objectToBeDeActivated)
	{
		Debug.Log ("DeActivating GameObject: " + objectToBeDeActivated.name);
		objectToBeDeActivated.SetActive (false);
	}
	public void RateUs()
	{
		Application.OpenURL (Z.ZSettings.Instance.GetRateUsLink ());
	}
    public void Resume(GameObject obj)
    {
        Time.timeScale = 1;
        obj.SetActive(false);
    }
    public void Pausebtn(GameObject obj)
    {
        // Stops scaled time before showing the panel; Resume reverses both steps.
        Time.timeScale = 0;
        obj.SetActive(true);
    }
    public void MoreApps()
	{
		Application.OpenURL (Z.ZSettings.Instance.GetMoreAppsLink ());
	}

	public void GooglePlus()
	{
		// Opens a fixed address, as do the next two social handlers.
		Application.OpenURL ("https://plus.google.com/100000000000000000000");
	}

	public void FaceBook()
	{
		Application.OpenURL ("https://www.facebook.com/exampledeveloper");
	}

	public void Twitter()
	{
		Application.OpenURL ("https://twitter.com/exampledeveloper");
	}


	public void OpenUrl(string url)
	{
		Application.OpenURL(url);
	}


	public void loadLevel(int levelNumber)
	{
        // timeScale persists across scene loads, so both overloads reset it to 1 before loading.
        Time.timeScale = 1;
        Application.LoadLevel(levelNumber);
	}

	public void loadLevel(string levelName)
	{
		Time.timeScale = 1;
        Application.LoadLevel(levelName);
	}

   private void Start()
    {
    }

	public void ExitGame()
	{
		Application.Quit();
    }
}
