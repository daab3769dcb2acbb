/*
 * Drives the result screen. Start reads the "GameOver" preference written by the level and shows
 * either the completed panel with a Next button or the failed panel. On completion it also raises
 * "UnlockedLevelNo" by one, up to 10. Next and Restart both load build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameOver : MonoBehaviour {

    public GameObject LevelComp, _GameOver,Next;
    void Start () {

        // timeScale is global and survives scene loads, so a paused level could have left it at 0.
        Time.timeScale = 1;


        if (PlayerPrefs.GetString("GameOver") == "LevelComplete")
        {

            LevelComp.SetActive(true);
         Next.SetActive(true);

            int unlockedLevel = PlayerPrefs.GetInt("UnlockedLevelNo");
            // Example: 3 becomes 4, while 10 stays 10. This runs each time the scene starts with a
            // completed result.
            if (unlockedLevel < 10)
            {

                unlockedLevel = unlockedLevel + 1;
                PlayerPrefs.SetInt("UnlockedLevelNo", unlockedLevel);
                PlayerPrefs.Save();
                Debug.Log(" UnlockedLevelNo   "+PlayerPrefs.GetInt("UnlockedLevelNo"));
            }
        }
        else
        {
            _GameOver.SetActive(true);
            Next.SetActive(false);
        }

    }
 
    public void _Next()
    {
   

        // LevelNo and the "LoadLevel" name advance together, up to 10. From level 3 this stores 4
        // and "Level4".
        int Levelno = PlayerPrefs.GetInt("LevelNo");
        Debug.Log(Levelno);
        if (Levelno <= 9)
        {
            Levelno = Levelno + 1;
        }
        PlayerPrefs.SetInt("LevelNo", Levelno);
        PlayerPrefs.SetString("LoadLevel", "Level" + Levelno.ToString());
        PlayerPrefs.Save();

        #pragma warning disable CS0618 // Type or member is obsolete
        Application.LoadLevel(1);

    }
 
 
    public void _Restart()
    {

        // Leaves LevelNo unchanged, unlike _Next.
        Application.LoadLevel(1);
#pragma warning restore CS0618 // Type or member is obsolete

    }

 
}
