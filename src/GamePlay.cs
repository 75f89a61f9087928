using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class GamePlay : MonoBehaviour
{
    int barrierCount;
    Transform target;
    public Transform[] Cars;
    public Transform[] SpawnPoints;
    public GameObject[] levels;
    int spawner;
    public GameObject[] respawnPoint;
    public GameObject LevelComplete;
    public GameObject LevelFail;
    public GameObject LevelFailRespawn;
    float hitpoint, maxHitPoint;
    public static int count = 0;
    int ishit;
    int score;
    public float[] Timer;
    float timeLeft;
    public Text timerText;
    public GameObject TimerPanel;
    RCC_Camera playerCam;
    public GameObject cam;
    public float waitTime = 30f;
    int Money;
    public GameObject FuelMeter;
    public GameObject FuelMeterNeedle;
    public GameObject FuelNotificationPanel;
    bool LevelFailRespawnFlag;
    bool TimeUpFlag;
    void Awake()
    {
        Time.timeScale = 1;
        playerCam = cam.GetComponent<RCC_Camera>();
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioListener.volume = 1.0f;
        }
        else if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.volume = 0.0f;
        }
    }

    void Start()
    {
        Money = 0;
        Debug.Log("GamePlay");

        count = 0;
        timeLeft = Timer[GlobalScript.currentLevel];
        PlayerPrefs.SetInt("ishit", 0);
        StartCoroutine(GetRespawnPoints());
        spawner = GlobalScript.currentLevel;
        LevelFailRespawnFlag = false;

        Cars[GlobalScript.currentCar].gameObject.SetActive(true);
        Cars[GlobalScript.currentCar].transform.position = SpawnPoints[GlobalScript.currentLevel].position;
        Cars[GlobalScript.currentCar].transform.rotation = SpawnPoints[GlobalScript.currentLevel].rotation;

        playerCam.SetPlayerCar(Cars[GlobalScript.currentCar].gameObject);
        levels[spawner].SetActive(true);
    }
    void Update()
    {
        GameStatusCheck();
        TimerFunction();
    }
    void TimerFunction()
    {
        timeLeft -= Time.deltaTime;
        string minutes = ((int)timeLeft / 60).ToString();
        string seconds = (timeLeft % 60).ToString("f2");
        float t = timeLeft % 60;
        timerText.text = minutes + ":" + seconds;
        if (t <= 0 && !TimeUpFlag)
        {
            t = 0;
            TimeUpFlag = true;
            StartCoroutine(LFailcoroutineFunc());
        }
    }
    public void Respawn()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioListener.volume = 1.0f;
        }
        else if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.volume = 0.0f;
        }
        if(GlobalScript.RespawnCounter >= 3)
        {
            GlobalScript.RespawnCounter = 0;
            StartCoroutine(LFailcoroutineFunc());
        }
        else
        {
            GlobalScript.RespawnCounter = GlobalScript.RespawnCounter + 1;
            Cars[GlobalScript.currentCar].GetComponent<Rigidbody>().isKinematic = true;
            Cars[GlobalScript.currentCar].transform.position = respawnPoint[GlobalScript.respawnIndex].transform.position;
            Cars[GlobalScript.currentCar].transform.rotation = respawnPoint[GlobalScript.respawnIndex].transform.rotation;
            Cars[GlobalScript.currentCar].GetComponent<Rigidbody>().isKinematic = false;

        }
    }
    IEnumerator GetRespawnPoints()
    {
        yield return new WaitForSeconds(0.5f);
        respawnPoint = GameObject.FindGameObjectsWithTag("Respawn");

        GlobalScript.respawnIndex = 0;
    }
    void GameStatusCheck()
    {
        if (GlobalScript.CollisionCount >= 7)
        {
            GlobalScript.CollisionCount = 0;
            LevelFailRespawnFlag = false;
            StartCoroutine(LFailcoroutineFunc());
        }
        if (GlobalScript.currentLevel == 4 || GlobalScript.currentLevel == 8 || GlobalScript.currentLevel == 10)
        {
            Debug.Log("888");
            if (GlobalScript.currentLevel == 4 || GlobalScript.currentLevel == 8)
            {
                Debug.Log("888888888888");

                if (GlobalScript.FinishPoints == 2)
                {
                    StartCoroutine(LCompcoroutineFunc());
                    GlobalScript.FinishPoints = 0;
                }
                else if (GlobalScript.FinishPoints == 3)
                {
                    StartCoroutine(LCompcoroutineFunc());
                    GlobalScript.FinishPoints = 0;
                }
            }
        }

        
        else
        {
            if(GlobalScript.FinishPoints != 0)
            {
                if (GlobalScript.currentLevel == 0)
                {
                    Debug.Log("FuelMeterLEvel1");
                    FuelMeter.SetActive(true);
                    FuelMeterNeedle.GetComponent<Animator>().enabled = true;
                    Debug.Log("cdcdcfd");
                    Invoke("callLComplete", 5f);
                    GlobalScript.FinishPoints = 0;
                }
                else
                {
                    Debug.Log("lllllllll");
                    StartCoroutine(LCompcoroutineFunc());
                    GlobalScript.FinishPoints = 0;
                }
            }

        }
    }
    public void callLComplete()
    {
        StartCoroutine(LCompcoroutineFunc());
    }
    public void BackButtonRough()
    {
        SceneManager.LoadScene(0);
    }
    void LevelCompleteFunction()
    {
        TimerPanel.SetActive(false);
        LevelComplete.SetActive(true);
        Time.timeScale = 0;
        AudioListener.volume = 0;
        int unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels", 0);
        if (unlockedLevels <= GlobalScript.currentLevel)
        {
            unlockedLevels = unlockedLevels + 1;
            PlayerPrefs.SetInt("UnlockedLevels", unlockedLevels);
        }
        
        Money = PlayerPrefs.GetInt("coins") + 100;
        PlayerPrefs.SetInt("coins", Money);
        Debug.Log("Coins: " + PlayerPrefs.GetInt("coins"));
    }
    void LevelFailFunction()
    {
        AudioListener.volume = 0;
        Time.timeScale = 0;
        TimerPanel.SetActive(false);
        Debug.Log("Failllll");
        LevelFail.SetActive(true);
    }
    IEnumerator LCompcoroutineFunc()
    {
        AudioListener.volume = 0;
        yield return new WaitForSeconds(2);

        LevelCompleteFunction();
        AudioListener.volume = PlayerPrefs.GetInt("Sound");
    }
    IEnumerator LFailcoroutineFunc()
    {
        AudioListener.volume = 0;
        Debug.Log("Yahaaaaan");
        yield return new WaitForSeconds(3.5f);
        LevelFailFunction();
    }
    IEnumerator RemainingSpotsTextcoroutineFunc()
    {
        yield return new WaitForSeconds(2);

    }
    IEnumerator Wait()
    {
        Debug.Log("wait");
        yield return new WaitForSeconds(10);
    }
    IEnumerator BarrierMoveFunc()
    {
        yield return new WaitForSeconds(3);

    }
}
