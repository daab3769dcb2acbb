/*
 * Turns on the level object for the stored "LevelNo", which counts from 1, so level 1 enables
 * LevelEnable[0].
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelStart : MonoBehaviour
{
    int level;
    public GameObject[] LevelEnable;

    void Start()
    {
        level = PlayerPrefs.GetInt("LevelNo");
        LevelEnable[level - 1].SetActive(true);
    }

    void Update()
    {

    }
}
