using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class MainMenuScript : MonoBehaviour
{
    public GameObject loadingScreen;
    public GameObject VolumeOnButton;
    public GameObject VolumeOffButton;
    public Text LoadingScreenText;
    Random RandomNumber;
    string LoadingScreenFact;
    void Awake()
    {
        
        PlayerPrefs.SetInt("Sound", 1);
        AudioListener.volume = 1;
    }
    void Start()
    {
        Time.timeScale = 1;

        RandomNumber = new Random();
        int RandomLoadingText = Random.Range(0, GlobalScript.loadingText.Length);
        LoadingScreenFact = GlobalScript.loadingText[RandomLoadingText];
        LoadingScreenText.text = LoadingScreenFact;
    }
    public void loading()
    {
        loadingScreen.SetActive(true);
        Invoke("StartButton", 2f);
    }
    public void StartButton()
    {
        SceneManager.LoadScene("Vehicle Selection");
    }
    public void StoryButton()
    {
        Debug.Log("cdcdcdc");
        SceneManager.LoadScene(5);
        Debug.Log("Storyy");
    }
    public void ExitButton()
    {
        Application.Quit();
    }
    public void MoreButton()
    {
        Application.OpenURL(ConsoliAds.Instance.MoreFunURL());

    }
    public void RateUsButton()
    {
        Application.OpenURL(ConsoliAds.Instance.RateUsURL());
        
    }
    public void VolumeOnButtonFunction()
    {
        PlayerPrefs.SetInt("Sound", 1);
        AudioListener.volume = 1;
        VolumeOnButton.SetActive(false);
        VolumeOffButton.SetActive(true);
    }
    public void VolumeOffButtonFunction()
    {
        PlayerPrefs.SetInt("Sound", 0);
        AudioListener.volume = 0;
        VolumeOffButton.SetActive(false);
        VolumeOnButton.SetActive(true);
    }
}
