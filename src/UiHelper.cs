/*
 * Runs the level-select menu. Start always selects level 1 through SetLevel, which writes
 * "LevelNo", "LoadLevel" and the highlighted image together. On a level-selection screen it also
 * makes sure "UnlockedLevelNo" is at least 1 and hides the locks of unlocked levels. playLevel
 * compares the selected level with the unlocked count and either shows a lock panel or loads build
 * index 1. The mode buttons store the "Mode" string that SkySelection reads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UiHelper : MonoBehaviour {
    public bool IsLevelLoad;
    public GameObject[] locks;
    public GameObject[] SelectImages;
    public GameObject ExitD;
    public bool levelselection;

    void Start () {
        // Every start resets the selection to level 1, replacing any earlier LevelNo.
        SetLevel(1);

        if(levelselection==true)
        {
            // GetInt returns 0 for a missing key, so a first run begins with level 1 unlocked.
            if (PlayerPrefs.GetInt("UnlockedLevelNo")==0)
            {
                    PlayerPrefs.SetInt("UnlockedLevelNo", 1);
                    PlayerPrefs.Save();

            }
            // Index 0 is never touched, so level 1's lock object stays as set in the scene. With 4
            // unlocked, locks[1] to locks[3] are hidden.
            for (int i = 1; i <= PlayerPrefs.GetInt("UnlockedLevelNo")-1; i++)
            {
                locks[i].SetActive(false);
            }
            Debug.Log(" UnlockedLevelNo   " + PlayerPrefs.GetInt("UnlockedLevelNo"));
        }
    }


    public void Level_Load(int numb)
    {

        Time.timeScale = 1;

        Debug.Log("Application");
        Application.LoadLevel(numb);
    }
    public void FreeMode(int numb)
    {
        Time.timeScale = 1;
        PlayerPrefs.SetString("Mode", "FreeMode");
        PlayerPrefs.Save();
        Application.LoadLevel(numb);
    }

    public void ModesSelect(string name)
    {
        Time.timeScale = 1;
        PlayerPrefs.SetString("Mode", name);
        PlayerPrefs.Save();


    }
  
    public void CarrierMode(int numb)
    {
        Time.timeScale = 1;
        PlayerPrefs.SetString("Mode", "CarrierMode");
        PlayerPrefs.Save();
        Application.LoadLevel(numb);
    }

    public void playLevel(GameObject lockPanel)
    {

        Debug.Log(" UnlockedLevelNo   " + PlayerPrefs.GetInt("UnlockedLevelNo"));

        Time.timeScale = 1;

        // Example: with 3 levels unlocked, selecting level 5 shows the lock panel, while selecting
        // level 3 loads.
        if (PlayerPrefs.GetInt("UnlockedLevelNo") < PlayerPrefs.GetInt("LevelNo"))
        {
            lockPanel.SetActive(true);
            Debug.Log("lOCK");

        }

        else
        {

            ExitD.SetActive(true);

            Application.LoadLevel(1);
        }

    }
    public void nectLevel(int numb)
    {

        int Levelno = PlayerPrefs.GetInt("LevelNo");
        if (Levelno <= 9)
        {
            Levelno = Levelno + 1;
            PlayerPrefs.SetInt("LevelNo", Levelno);
            PlayerPrefs.Save();
        }
        Debug.Log("Application");
        // Loads the scene name stored under "LoadLevel", which this method does not update.
        Application.LoadLevel(PlayerPrefs.GetString("LoadLevel"));


    }
    public void SetLevel(int numb)
    {
        // The scene name, LevelNo and highlight stay in step: SetLevel(3) stores "Level3" and
        // LevelNo 3 and highlights SelectImages[2].
        PlayerPrefs.SetString("LoadLevel", "Level" + numb.ToString());
        SetSelectImage(numb - 1);
        PlayerPrefs.SetInt("LevelNo", numb);
        PlayerPrefs.Save();
 
    }
  
    private void SetSelectImage(int imageIndex)
    {
        // Every image is hidden before one is shown, so only the chosen highlight remains.
        foreach (GameObject im in SelectImages)
        {
            im.SetActive(false);
        }
        SelectImages[imageIndex].SetActive(true);
    }


    public void Active(GameObject obj)
    {
        obj.SetActive(true);
    }
    public void yES()
    {
        Application.Quit();
    }
    public void NO(GameObject obj)
    {
        obj.SetActive(false);
    }
    public void Openurl(string url)
    {
        Application.OpenURL(url);
    }

}
