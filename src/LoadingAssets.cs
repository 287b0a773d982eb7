/*
 * Startup scene: it caps the frame rate at 30 with vSync off so the target applies. It then resets
 * the stored menu state so "Scene 1" opens on the main menu, and loads that scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingAssets : MonoBehaviour
{

    private void Start()
    {
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 30;
        Time.timeScale = 1;
        PlayerPrefs.SetInt("CLevel", 0);
        PlayerPrefs.SetInt("Levels", 0);
        PlayerPrefs.SetInt("Main", 1);
        PlayerPrefs.SetInt("Restart1", 0);
        PlayerPrefs.SetInt("Check_Sound", 1);
        Invoke("LoadGameScene", 0.1f);
    }

    void LoadGameScene()
    {
        SceneManager.LoadScene("Scene 1");
    }
}
