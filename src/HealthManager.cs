/*
 * Tracks the player car during a level. It adds up the distance travelled each frame, counts hard
 * crashes against three health icons, and reacts to tagged triggers for health, extra time,
 * finishing and failing. Results leave the scene through PlayerPrefs: the "GameOver" key is set to
 * "LevelComplete" or "NOLevelComplete", and then the "GameOver" scene that reads it is loaded.
 * Finishing and failing by trigger wait one second in a coroutine, while the third crash threshold
 * loads at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class HealthManager : MonoBehaviour
{

    public float intCounter;

    public Text healthText;

    public Image healthBar;
    public GameObject DeathEffect;
    public VehicleCamera m_vehicleCamera;

    public Rigidbody m_Car;

    public GameTime _GameTime;
    public GameObject[] health;

    public Text _text;
    public Transform carController;
    public float distanceCovered;
    Vector3 oldPosition = Vector3.zero;

    void Start()
    {

        // The running scene's name goes under both keys; UiHelper.nectLevel later loads the scene
        // named under "LoadLevel".
        PlayerPrefs.SetString("LoadLevel",Application.loadedLevelName);
        PlayerPrefs.SetString("Restart", Application.loadedLevelName);
        PlayerPrefs.Save();
        UpdatePercentageOfHealth();
        // Seeds the last position so the first Update does not add a jump from the origin.
        oldPosition = carController.position;
    }

    private int healthcounter = 2;
    void Update()
    {
        // Adds the straight-line move since the last frame. Moving 0.5 units each frame for 100
        // frames gives 50.
        distanceCovered += Vector3.Distance(carController.position, oldPosition);
        oldPosition = carController.position;

        _text.text = distanceCovered.ToString();
        // Written and saved every frame, so PlayerPrefs holds the latest distance whenever the
        // scene ends.
        PlayerPrefs.SetFloat("Distance", distanceCovered);
        PlayerPrefs.Save();
    }


    void OnCollisionEnter(Collision collision)
    {

        // Only impacts with a relative speed above 65 count, and each adds 1.
        if (collision.relativeVelocity.magnitude > 65f)

        {

            intCounter++;
            // Exact equality holds because the counter moves in whole steps of 1 up and 10 down
            // from 0. The 60th, 120th and 180th net hits hide icons 2, 1 and 0.
            if (intCounter == 60)
            {
                health[2].SetActive(false);
            }
            if (intCounter == 120)
            {
                health[1].SetActive(false);
            }
            if (intCounter == 180)
            {
                health[0].SetActive(false);
                PlayerPrefs.SetString("GameOver", "NOLevelComplete");
                PlayerPrefs.Save();
                // Loads the result scene straight away, without the one-second delay that the
                // trigger paths use.
                Application.LoadLevel("GameOver");
            }

        }

    }

    void OnTriggerEnter(Collider col)
    {




        if (col.gameObject.tag == "Health")
        {
            // The pickup is disabled so it cannot fire again. It takes 10 off the crash count, down
            // to 0, and adds 10 seconds to the level time.
            col.gameObject.SetActive(false);
            intCounter = Mathf.Max(0, intCounter - 10);
            if (healthcounter < 2)
            {
                healthcounter++;
                Debug.Log("hEALTH " + healthcounter);
            }

            _GameTime.levelTimeRemaining += 10;
        }


        else if (col.gameObject.tag == "Time")
        {
            col.gameObject.SetActive(false);
            // Adds 4 seconds, against 10 for a health pickup.
            _GameTime.levelTimeRemaining += 4;
            Destroy(col);
        }

        else if (col.gameObject.tag == "LevelComplete")
        {
            StartCoroutine(LevelComplete());
            m_vehicleCamera.target = null;
        }
        else if (col.gameObject.tag == "GameOver")
        {
            Instantiate(DeathEffect, transform.position, transform.rotation);
            m_vehicleCamera.target = null;
            StartCoroutine(LevelFail());
        }


    }

    void OnTriggerExit(Collider col)

    {
        if (col.gameObject.tag == "LevelComplete")
        {
            // Leaving the finish trigger makes the car kinematic, so forces stop moving it while
            // LevelComplete waits.
            m_Car.isKinematic = true;

        }

    }

    IEnumerator LevelComplete()
    {
        // WaitForSeconds counts scaled time, so this delay does not run out while timeScale is 0.
        yield return new WaitForSeconds(1f);
        PlayerPrefs.SetString("GameOver", "LevelComplete");
        PlayerPrefs.Save();
        // timeScale carries into the next scene, so it is set to 1 before loading.
        Time.timeScale = 1;
        #pragma warning disable CS0618 // 类型或成员已过时
        Application.LoadLevel("GameOver");

#pragma warning restore CS0618 // 类型或成员已过时
    }


           IEnumerator LevelFail()
    {
        yield return new WaitForSeconds(1f);
        PlayerPrefs.SetString("GameOver", "NOLevelComplete");
        PlayerPrefs.Save();
        Time.timeScale = 1;
        #pragma warning disable CS0618 // 类型或成员已过时
        Application.LoadLevel("GameOver");

#pragma warning restore CS0618 // 类型或成员已过时

    }

    public void UpdatePercentageOfHealth()
    {
        if (healthText)
        {
            // Start calls this once, so the text shows the count at that moment followed by " %".
            healthText.text = intCounter.ToString() + " %";
        }
    }
}
