using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LevelSelectionScript : MonoBehaviour
{
    public GameObject loadingScreen;
    public Transform levels;
    public GameObject ObjectivePanel;
    public Text objectiveText;
    public Text LoadingScreenText;
    string objective;
    string LoadingScreenFact;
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
        int RandomNumber = Random.Range(0, GlobalScript.loadingText.Length);
        LoadingScreenFact = GlobalScript.loadingText[RandomNumber];
        LoadingScreenText.text = LoadingScreenFact;
    }
    void Start()
    {
        checkForUnlock();
        Time.timeScale = 1;
        objective = GlobalScript.objectives[GlobalScript.currentLevel];
        Debug.Log("objective " + objective);

        objectiveText.text = GlobalScript.objectives[GlobalScript.currentLevel];
    }
    void checkForUnlock()
    {

        for (int i = 0; i < levels.childCount; i++)
        {

            levels.GetChild(i).gameObject.GetComponent<Button>().interactable = false;
            levels.GetChild(i).GetChild(0).gameObject.SetActive(true);

        }

        int levelsUnlocked = PlayerPrefs.GetInt("UnlockedLevels", 0);

        for (int i = 0; i <= levelsUnlocked; i++)
        {
            if (i >= levels.childCount)
                break;

            levels.GetChild(i).gameObject.GetComponent<Button>().interactable = true;
            levels.GetChild(i).GetChild(0).gameObject.SetActive(false);

        }

    }
    public void Level1()
    {
        GlobalScript.currentLevel = 0;

        loadingScreen.SetActive(true);

        LoadLevelScene();
    }
    public void Level2()
    {
        GlobalScript.currentLevel = 1;

        loadingScreen.SetActive(true);

        LoadLevelScene();
    }
    public void Level3()
    {
        GlobalScript.currentLevel = 2;
        loadingScreen.SetActive(true);
        LoadLevelScene();
    }
    public void Level4()
    {
        GlobalScript.currentLevel = 3;
        loadingScreen.SetActive(true);
        LoadLevelScene();
    }
    public void Level5()
    {
        GlobalScript.currentLevel = 4;
        loadingScreen.SetActive(true);
        LoadLevelScene();
    }
    public void Level6()
    {
        GlobalScript.currentLevel = 5;
        loadingScreen.SetActive(true);
        LoadLevelScene();
    }
    public void Level7()
    {
        GlobalScript.currentLevel = 6;
        loadingScreen.SetActive(true);
        LoadLevelScene();
    }
    public void Level8()
    {
        GlobalScript.currentLevel = 7;
        loadingScreen.SetActive(true);
        LoadLevelScene();
    }
    public void Level9()
    {
        GlobalScript.currentLevel = 8;
        loadingScreen.SetActive(true);
        LoadLevelScene();
    }
    public void Level10()
    {
        GlobalScript.currentLevel = 9;
        loadingScreen.SetActive(true);
        LoadLevelScene();
    }
    public void BackButtonToCarSelection()
    {
        loadingScreen.SetActive(true);
        SceneManager.LoadScene("Vehicle Selection");
        AdManager.VideoAds();
    }
    public void HomeButton()
    {
        loadingScreen.SetActive(true);
        SceneManager.LoadScene("Main Menu");
    }
    void LoadLevelScene()
    {
        objectiveText.text = GlobalScript.objectives[GlobalScript.currentLevel];

        loadingScreen.SetActive(false);
        ObjectivePanel.SetActive(true);
    }
    public void OKButton()
    {
        loadingScreen.SetActive(true);
        SceneManager.LoadScene("Offroad");
    }
}
