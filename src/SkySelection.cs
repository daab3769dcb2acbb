/*
 * Picks the night or day skybox material from the "Mode" preference and keeps the active skybox
 * turning.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class SkySelection : MonoBehaviour
{
    public Material night, day;
    public float adjustment = 1;

    void Start()
    {
        Debug.Log(PlayerPrefs.GetString("Mode"));
        if (PlayerPrefs.GetString("Mode") == "Night")
        {
            RenderSettings.skybox = night;

        }

        // Any other mode, such as "FreeMode", keeps the scene's own skybox.
        if (PlayerPrefs.GetString("Mode") == "Day")
        {
            RenderSettings.skybox = day;

        }
    }
    void FixedUpdate()
    {
        // The angle follows total elapsed time: with adjustment 1, after 30 seconds _Rotation is
        // 30.
        RenderSettings.skybox.SetFloat("_Rotation", Time.time * adjustment);
    }

}
