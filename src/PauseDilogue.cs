/*
 * Pause-menu handlers. Pausing shows the given panel and sets timeScale to 0, and resuming hides
 * it and sets timeScale back to 1. Loading and restarting reset timeScale first, because the value
 * carries into the next scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class PauseDilogue : MonoBehaviour
{
    public void LoadLevel(int numb)
    {
        Time.timeScale = 1;
#pragma warning disable CS0618 // 类型或成员已过时
        Application.LoadLevel(numb);
    }

    public void PauseButtonClick(GameObject Obj)
    {
            Obj.SetActive(true);
        Time.timeScale = 0;

    }

    public void Resume(GameObject Obj)
    {
        Obj.SetActive(false);
        Time.timeScale = 1;
    }

    public void Restart(GameObject Obj)
    {
        Time.timeScale = 1;
        Obj.SetActive(false);
        #pragma warning disable CS0618 // Type or member is obsolete
        // Reloads the current scene by its build index.
        Application.LoadLevel(Application.loadedLevel);
    }

 
}
