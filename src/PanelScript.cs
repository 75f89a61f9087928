using UnityEngine;
using UnityEngine.SceneManagement;

public class PanelScript : MonoBehaviour
{
    public GameObject PausePanel;
    void Awake()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioListener.volume = 1.0f;
        }
        else if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.volume = 0.0f;
        }
    }
    public void RestartLevelButton()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("Level Selection");
        AudioListener.volume = 1;
        AdManager.Ads();
    }
    public void HomeButton()
    {
        SceneManager.LoadScene("Vehicle Selection");
        AudioListener.volume = 1;
        AdManager.Ads();
    }
    public void NextLevelButton()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("Level Selection");
        AudioListener.volume = 1;
        AdManager.Ads();
    }
    public void ResumeLevel()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioListener.volume = 1.0f;
        }
        else if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.volume = 0.0f;
        }
        PausePanel.SetActive(false);
        Time.timeScale = 1;
    }
    public void PauseLevel()
    {
        PausePanel.SetActive(true);
        Time.timeScale = 0;
    }
}
