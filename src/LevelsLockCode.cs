/*
 * Hides the lock overlays on the level select screen for each level whose "LockN" PlayerPrefs key
 * equals 1, as written by collision triggers. The keys are read every frame for about a second
 * after start.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelsLockCode : MonoBehaviour
{
    /// <summary>
    /// Each field is the overlay for the key of the same name, and there is none for level 1.
    /// </summary>
    public GameObject Lock2;
    public GameObject Lock3;
    public GameObject Lock4;
    public GameObject Lock5;
    public GameObject Lock6;
    public GameObject Lock7;
    public GameObject Lock8;
    public GameObject Lock9;
    public GameObject Lock10;
    public GameObject Lock11;
    public GameObject Lock12;
    public GameObject Lock13;
    public GameObject Lock14;
    public GameObject Lock15;

    private bool checkLevels;
    void Start()
    {
        checkLevels = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Keys are read only until StopCheckingLocks clears the flag about a second after start.
        // Locks are only ever hidden, so later unlocks show after this component starts again.
        if (checkLevels)
        {
            // A missing key reads as 0, so a fresh install keeps every lock visible.
            if (PlayerPrefs.GetInt("Lock2") == 1)
            {
                Lock2.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Lock3") == 1)
            {
                Lock3.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Lock4") == 1)
            {
                Lock4.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Lock5") == 1)
            {
                Lock5.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Lock6") == 1)
            {
                Lock6.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Lock7") == 1)
            {
                Lock7.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Lock8") == 1)
            {
                Lock8.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Lock9") == 1)
            {
                Lock9.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Lock10") == 1)
            {
                Lock10.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Lock11") == 1)
            {
                Lock11.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Lock12") == 1)
            {
                Lock12.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Lock13") == 1)
            {
                Lock13.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Lock14") == 1)
            {
                Lock14.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Lock15") == 1)
            {
                Lock15.SetActive(false);
            }
        }
        // This runs every frame, even after the flag is cleared, and queues more timers. Each one
        // only sets the flag to false again.
        Invoke("StopCheckingLocks", 1);
    }
    void StopCheckingLocks()
    {
        checkLevels = false;
    }
}
