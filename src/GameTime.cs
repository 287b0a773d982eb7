/*
 * Counts Seconds down once per accumulated second of scaled time. When the count passes zero, it
 * freezes the car, switches to the end camera and shows the game-over object five seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameTime : MonoBehaviour
{
    public GameObject CarPlayer;
    public GameObject Pannels;
    public GameObject BW;
    public GameObject RCC_Camera;
    public GameObject EndCamera;
    public GameObject Control_Pannel;
    public Text DisplayTime;
    public int Seconds = 5;
    public static bool timestop;
    public GameObject GameOver;
    public float at;
    private float differences;
    public bool showgui;
    private bool CheckSound;
    private bool OnlyOnce;
    private bool Ads;
    void Start()
    {
        Ads = true;
        CheckSound = true;
        OnlyOnce = true;
        Time.timeScale = 1f;
        timestop = true;
    }

    void Update()
    {
        at = at + Time.deltaTime;
        // The display shows the value before it is decremented: Seconds 5 shows 00:05, then 00:04,
        // down to 00:00, after which Seconds becomes -1.
        if (at >= 1)
        {
            if (timestop == true)
            {
                DisplayTime.text = formateTime();
                Seconds--;
                at = 0;
            }
        }

        // CheckSound makes this end sequence run only once.
        if (Seconds == -1 && CheckSound)
        {
            AudioListener.pause = true;
            CarPlayer.GetComponent<Rigidbody>().isKinematic = true;
            Pannels.GetComponent<RCC_UIDashboardDisplay>().enabled = false;
            BW.SetActive(true);
            RCC_Camera.SetActive(false);
            EndCamera.SetActive(true);
            Control_Pannel.SetActive(false);
            Invoke("ShowGameOver", 5);
            CheckSound = false;
        }
    }

    string formateTime()
    {
        // Example: 75 seconds gives 1 and 15, formatted as 01:15.
        int mins = Seconds / 60;
        int sec = Seconds % 60;

        return mins.ToString("D2") + ":" + sec.ToString("D2");
    }
    void ShowGameOver()
    {
        GameOver.SetActive(true);
    }
}
