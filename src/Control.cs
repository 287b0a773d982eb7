/*
 * Switches between three mobile control schemes for the RCC vehicle and stores the choice in
 * PlayerPrefs. Each setter button writes a one-hot set of "Control1" to "Control3" keys and raises
 * Control_Change. Update then applies the stored scheme once, enabling the matching control button
 * group in CB and setting RCC's mobile controller.
 */
using UnityEngine;

public class Control : MonoBehaviour
{
    /// <summary>
    /// Needs at least three entries: index 1 goes with the steering wheel, 2 with gyro and 0 with
    /// the touch screen.
    /// </summary>
    public GameObject[] CB;
    public GameObject Car;
    private bool Control_Change;

    void Start()
    {
        Control_Change = true;
        // Controls stays 0 until a setter runs, so a first launch shows the steering wheel group.
        if (PlayerPrefs.GetInt("Controls") != 1)
        {
            CB[0].SetActive(false);
            CB[2].SetActive(false);
            CB[1].SetActive(true);
        }
    }
    public void SetSteering()
    {
        Control_Change = true;
        PlayerPrefs.SetInt("Controls", 1);
        PlayerPrefs.SetInt("Control1", 1);
        PlayerPrefs.SetInt("Control2", 0);
        PlayerPrefs.SetInt("Control3", 0);
        Time.timeScale = 1;
    }
    public void SetTilt()
    {
        Control_Change = true;
        PlayerPrefs.SetInt("Controls", 1);
        PlayerPrefs.SetInt("Control1", 0);
        PlayerPrefs.SetInt("Control2", 1);
        PlayerPrefs.SetInt("Control3", 0);
        Time.timeScale = 1;
    }
    public void SetAcceleorometer()
    {
        Control_Change = true;
        PlayerPrefs.SetInt("Controls", 1);
        PlayerPrefs.SetInt("Control1", 0);
        PlayerPrefs.SetInt("Control2", 0);
        PlayerPrefs.SetInt("Control3", 1);
        Time.timeScale = 1;
    }
    // Update is called once per frame
    void Update()
    {
        // Control_Change starts true, so the stored scheme is applied on the first frame. With no
        // stored choice, no key matches and the checks repeat every frame.
        if (Control_Change)
        {
            if (PlayerPrefs.GetInt("Control1") == 1)
            {
                CB[0].SetActive(false);
                CB[2].SetActive(false);
                CB[1].SetActive(true);
                RCC.SetMobileController(RCC_Settings.MobileController.SteeringWheel);
                Time.timeScale = 1;
                Control_Change = false;
            }
            if (PlayerPrefs.GetInt("Control2") == 1)
            {
                RCC.SetMobileController(RCC_Settings.MobileController.Gyro);
                CB[1].SetActive(false);
                CB[2].SetActive(true);
                CB[0].SetActive(false);
                Time.timeScale = 1;
                Control_Change = false;
            }
            if (PlayerPrefs.GetInt("Control3") == 1)
            {
                RCC.SetMobileController(RCC_Settings.MobileController.TouchScreen);
                CB[0].SetActive(true);
                CB[1].SetActive(false);
                CB[2].SetActive(false);
                Time.timeScale = 1;
                Control_Change = false;
            }
        }
    }
}
