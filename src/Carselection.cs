/*
 * Lets the player step through an array of car objects and stores the chosen index under the
 * "SelectedCar" preference, which EnableCars reads in the next scene. Start shows car 0 and saves
 * 0. The increment and decrement methods move the index within the array bounds, leave exactly one
 * car active, and save after every call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Carselection : MonoBehaviour {
    public int TotalCar;
    public GameObject[] Cars;
    /// <summary>
    /// Starts at 0 because an int field defaults to 0; the index is never read back from
    /// preferences here.
    /// </summary>
    private int showingCar;

    void Start () {
        Cars[showingCar].SetActive(true);
        PlayerPrefs.SetInt("SelectedCar", showingCar);
        PlayerPrefs.Save();
    }

    public void Car_Change_In_Increment()
    {
        // Stops at the last index: with 3 cars, a call at index 2 changes nothing but still
        // re-saves 2 below.
        if (showingCar < Cars.Length-1)
        {
            Debug.Log("Car_Change_In_Increment");
            showingCar++;

            for (int i = 0; i < Cars.Length; i++)
            {
                if (i == showingCar)
                {
                    Cars[i].SetActive(true);

                }
                else
                {
                    Cars[i].SetActive(false);

                }
            }
        }
        PlayerPrefs.SetInt("SelectedCar", showingCar);
        PlayerPrefs.Save();

    }

    public void Car_Change_In_Decrement()
    {
        // Stops at 0, so a call while the first car is shown only re-saves 0.
        if (showingCar > 0)
        {
            Debug.Log("Car_Change_In_Increment");
            showingCar--;

            for (int i = 0; i < Cars.Length; i++)
            {
                if (i == showingCar)
                {
                    Cars[i].SetActive(true);

                }
                else
                {
                    Cars[i].SetActive(false);

                }
            }
        }
        PlayerPrefs.SetInt("SelectedCar", showingCar);
        PlayerPrefs.Save();
    }

 

    public void LoadLevel(int numb)
    {
#pragma warning disable CS0618 // 类型或成员已过时
        // Loads by build index, not by scene name.
        Application.LoadLevel(numb);
    }
#pragma warning restore CS0618 // 类型或成员已过时
}
