/*
 * Drives the menu, pause, exit and sound buttons of the game scene and keeps its panels in step
 * with stored PlayerPrefs values. Buttons write the keys "Main", "Levels", "CLevel" and "Sound",
 * and some then reload "Scene 1". After each Start, Update reads those keys for about a second,
 * while the static Check_ flags are set, to show the main menu, the level list or the driving
 * camera. A stored "Sound" of 0 means on and 1 means off: click clips play only at 0, and
 * AudioListener.pause follows the value. Pause and exit dialogs stop play through Time.timeScale,
 * and the buttons that leave them set it back to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonsCode : MonoBehaviour
{
    //Sound
    public Slider volumeSlider;
    public AudioSource volumeAudio;
    public AudioClip Click;
    public GameObject VolumePannel;
    //Vechile Speed
    public GameObject Pannels;
    //End
    public GameObject ControlButtons;
    /// <summary>
    /// Static, so these are shared by every instance and survive a scene reload. While they are
    /// true, Update reapplies the panels, and CheckMainMenu or CheckLevels clears them about a
    /// second later.
    /// </summary>
    public static bool Check_MainMenu;
    public static bool Check_Levels;
    public GameObject Loading;

    //MainMenu Things
    public GameObject RCCMainCamera;
    public GameObject AudioListener1;
    public GameObject AudioListener2;
    public GameObject ExitPannel;
    public GameObject MainMenuPannel;
    public GameObject LevelsPannel;
    public GameObject PausePannel;
    //EndMainMenuThings

    private bool Check_Sound;
    
    private bool Ads;
    private int count;


    /// <summary>
    /// Hides the dashboard display and control buttons at start. count copies the stored Sound so
    /// the toggle continues from it, and the three flags make the first Update frames apply the
    /// stored sound and panel state.
    /// </summary>
    void Start()
    {
        Ads = true;
        Pannels.GetComponent<RCC_UIDashboardDisplay>().enabled = false;
        ControlButtons.SetActive(false);
        count = PlayerPrefs.GetInt("Sound");
        Check_Sound = true;
        Check_MainMenu = true;
        Check_Levels = true;
        
    }
    //Sound Setting Business

    //Setting Sound
    public void VolumeController()
    {
        // The slider value goes straight into volume, which AudioSource keeps within 0 to 1, so
        // the slider's range should match.
        volumeAudio.volume = volumeSlider.value;
    }
    //Setting button
    public void Setting()
    {
        VolumePannel.SetActive(true);
    }
    //Close Setting Button
    public void SoundClose()
    {
        VolumePannel.SetActive(false);
    }
    //End Here
    //Main Menu Buttons Functions
    //Play button
    public void Play()
    {
        // Play loads no scene. Main 0 and Levels 1, with the flags set, make Update hide the main
        // menu, enable the driving camera and show the level list within the next second.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioSource.PlayClipAtPoint(Click, transform.position);
        }
        Check_MainMenu = true;
        Check_Levels = true;
        PlayerPrefs.SetInt("Main", 0);
        PlayerPrefs.SetInt("Levels", 1);
    }
    //RateUs button
    public void RateUS()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioSource.PlayClipAtPoint(Click, transform.position);
        }
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.parkinggame");
    }
    //MoreGames button
    public void MoreGames()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioSource.PlayClipAtPoint(Click, transform.position);
        }
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    //Privacy Policy button
    public void Privacy()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioSource.PlayClipAtPoint(Click, transform.position);
        }
        Application.OpenURL("https://studio.example/privacy-policy/");
    }

    //Sound On/OFF button
    public void Sound_ON_OFF()
    {
        // count starts from the stored "Sound" on every Start, so the first press after a load
        // turns off sound that is on and on sound that is off.
        if (count == 0)
        {
            // Sound 1 means off, and pausing AudioListener silences all playing audio at once.
            PlayerPrefs.SetInt("Sound", 1);
            AudioListener.pause = true;
            count++;
        }
        else if (count == 1)
        {
            PlayerPrefs.SetInt("Sound", 0);
            //To on sound
            AudioListener.pause = false;
            count = 0;
        }
    }
    //Exit button
    public void Exit()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioSource.PlayClipAtPoint(Click, transform.position);
        }
        ExitPannel.SetActive(true);
    }

    //Yes to exit
    public void Yes()
    {
        // Undoes the time freeze that Escape in Update applies before the exit panel shows.
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.pause = false;
            AudioSource.PlayClipAtPoint(Click, transform.position);
        }
        Application.Quit();
    }
    //No to Exit
    public void NO()
    {
        // The exit panel may have been opened by Escape, which sets timeScale to 0 and pauses
        // audio. This reverses both, but it unpauses audio only when stored sound is on.
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.pause = false;
            AudioSource.PlayClipAtPoint(Click, transform.position);
        }
        ExitPannel.SetActive(false);
    }
    //Main Menu Buttons End Here
    //Pause Button functions
    public void Pause()
    {
        // Audio is paused here only when sound is on, because when it is off the listener is
        // already paused. Setting the time scale to 0 also halts deltaTime-driven code and Invoke
        // timers.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.pause = true;
            AudioSource.PlayClipAtPoint(Click, transform.position);
        }
        PausePannel.SetActive(true);
        Time.timeScale = 0;
    }
    //Resume button
    public void Resume()
    {
        Ads = true;
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.pause = false;
            AudioSource.PlayClipAtPoint(Click, transform.position);
        }
        PausePannel.SetActive(false);
        Time.timeScale = 1;
    }
    public void Restart()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.pause = false;
            AudioSource.PlayClipAtPoint(Click, transform.position);
        }

        // Main 0 and Levels 0 make the reloaded scene go straight to driving with the menu and
        // level list hidden. CLevel is left unchanged, so the same level loads again.
        Check_MainMenu = true;
        Check_Levels = true;
        PlayerPrefs.SetInt("Main", 0);
        PlayerPrefs.SetInt("Levels", 0);
        Time.timeScale = 1;

        Application.LoadLevelAsync("Scene 1");
    }
    public void MainMenu()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioSource.PlayClipAtPoint(Click, transform.position);
        }

        // Main 1 brings back the main menu after the reload, and CLevel 0 resets the level index.
        Loading.SetActive(true);
        Check_MainMenu = true;
        Check_Levels = true;
        PlayerPrefs.SetInt("Main", 1);
        PlayerPrefs.SetInt("Levels", 0);

        PlayerPrefs.SetInt("CLevel", 0);
        Time.timeScale = 1;

        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioListener.pause = false;
        }
        Check_MainMenu = true;
        Check_Levels = true;
        Application.LoadLevelAsync("Scene 1");
    }
    void Update()
    {

        // GetKey is true on every frame the key is held, so this repeats each frame but only
        // reapplies the same frozen state.
        if (Input.GetKey(KeyCode.Escape))
        {
            Time.timeScale = 0;
            AudioListener.pause = true;
            ExitPannel.SetActive(true);
        }

        // Applies the stored sound setting once after Start. The flag, and this check, stay active
        // only while the stored value is neither 0 nor 1.
        if (Check_Sound)
        {
            //To Start And OFF the Background Sound
            if (PlayerPrefs.GetInt("Sound") == 1)//Off Sound
            {
                AudioListener.pause = true;
                Check_Sound = false;
            }
            else if (PlayerPrefs.GetInt("Sound") == 0)//To Start Sound
            {
                AudioListener.pause = false;
                Check_Sound = false;
            }
        }

        if (Check_MainMenu)
        {
            // Main 1 switches to the menu: only the first listener object's AudioListener stays
            // enabled and the driving camera is turned off. Otherwise the driving camera is
            // enabled and the listeners are left as they are.
            if (PlayerPrefs.GetInt("Main") == 1)
            {
                AudioListener1.GetComponent<AudioListener>().enabled = true;
                AudioListener2.GetComponent<AudioListener>().enabled = false;
                MainMenuPannel.SetActive(true);
                RCCMainCamera.SetActive(false);
            }
            else
            {
                MainMenuPannel.SetActive(false);
                RCCMainCamera.SetActive(true);
            }
            // This is called on every frame while the flag is set, so several timers queue up. The
            // first one to fire, about a second later, clears the flag and stops these checks.
            Invoke("CheckMainMenu", 1);
        }

        if (Check_Levels)
        {
            if (PlayerPrefs.GetInt("Levels") == 1)
            {
                LevelsPannel.SetActive(true);
            }
            else
            {
                LevelsPannel.SetActive(false);
            }
            Invoke("CheckLevels", 1);
        }
    }

    void CheckMainMenu()
    {
        Check_MainMenu = false;
    }

    void CheckLevels()
    {
        Check_Levels = false;
    }

    //Other Buttons Go here
    public void Back_Internet()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioSource.PlayClipAtPoint(Click, transform.position);
        }
    }
    public void Next()
    {
        // Increments the stored level index, for example CLevel 2 becomes 3, and reloads with
        // Levels 0 so play starts without the level list. Main is not written, so its current
        // value decides whether the menu appears.
        PlayerPrefs.SetInt("Levels", 0);
        PlayerPrefs.SetInt("CLevel", (PlayerPrefs.GetInt("CLevel") + 1));
        Application.LoadLevelAsync("Scene 1");
    }
}
