/*
 * Places the car chosen on the selection screen at the current level's start point and turns on
 * that level's object. Both are picked from the "LevelNo" preference, which counts from 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnableCars : MonoBehaviour {
    public GameObject[] Cars;
    public Transform[] carpositions;
    public GameObject[] levels;
    private int showingCar;

    void Start () {
        int Levelno = PlayerPrefs.GetInt("LevelNo");
        showingCar = PlayerPrefs.GetInt("SelectedCar");

            Cars[showingCar].SetActive(true);
            // The car's parent is moved, not the car itself. LevelNo 2 uses carpositions[1], so
            // LevelNo must be at least 1.
            Cars[showingCar].transform.parent.position = carpositions[Levelno - 1].position;
            Cars[showingCar].transform.parent.rotation = carpositions[Levelno - 1].rotation;
        levels[Levelno-1].SetActive(true);

     
    }
}
