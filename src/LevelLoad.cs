/*
 * Menu button handlers that load scenes by build index, advance the stored level number, show or
 * hide panels, quit, and open links. With IsLevelLoad set, Start jumps straight to build index 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class LevelLoad : MonoBehaviour {
    public bool IsLevelLoad;
    public GameObject ExitD;
    void Start()
    {
        if (IsLevelLoad == true)
        {
#pragma warning disable CS0618 // Type or member is obsolete
            Application.LoadLevel(2);
        }
    }

    public void Level_Load(int numb)
    {
        // timeScale persists across scene loads, so it is reset here in case a pause left it at 0.
        Time.timeScale = 1;

        Debug.Log("Application");
        Application.LoadLevel(numb);
    }
    public void nectLevel(int numb)
    {

        int Levelno = PlayerPrefs.GetInt("LevelNo");
        // LevelNo stops at 10: 9 becomes 10 and 10 stays 10. The given index is loaded either way.
        if (Levelno <= 9)
        {
            Levelno = Levelno + 1;
            PlayerPrefs.SetInt("LevelNo", Levelno);
            PlayerPrefs.Save();
        }
        Debug.Log("Application");
        #pragma warning disable CS0618 // Type or member is obsolete
        Application.LoadLevel(numb);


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

 
    void Update()
    {

    }
}
