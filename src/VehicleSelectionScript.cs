/*
 * Drives a car-selection screen. Next and Previous cycle an index over the vehicle objects,
 * showing only the chosen one and storing it in PlayerPrefs "car" and GlobalScript.currentCar,
 * then refresh the four stat bars (Check) and the buy and play buttons (checkUnlocked). Ownership
 * is saved per car as PlayerPrefs "car" plus the index set to 1, and coins under "coins". buyCar
 * spends coins to unlock a car or shows a not-enough-coins panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VehicleSelectionScript : MonoBehaviour
{
    /// <summary>
    /// Index of the car on show; the button handlers keep it equal to GlobalScript.currentCar.
    /// </summary>
    private int selected;
    public GameObject[] vehicle;
    public GameObject[] characters;
    public Text cashtext;
    public GameObject buyBTN, buyDialuge, PlayButton, NECPanel;
    public Text costText;
    /// <summary>
    /// Prices as strings, indexed like vehicle; buyCar parses them with int.Parse.
    /// </summary>
    public string[] costOfCars;
    public GameObject loading;
    Random RandomNumber;
    public Text LoadingScreenText;
    string LoadingScreenFact;
    public Image A, H, D, S;

    void Awake()
    {
        // Only a stored value of 1 or 0 changes the volume; any other value leaves
        // AudioListener.volume as it was.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioListener.volume = 1;
        }
        else if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.volume = 0;
        }
    }


    void Start()
    {
        this.selected = 0;
        PlayerPrefs.SetInt("car", 0);
        GlobalScript.currentCar = 0;
        Check();
        // Marks car 0 as owned before checkUnlocked reads it, so the first car is playable.
        PlayerPrefs.SetInt("car0",1);
        RandomNumber = new Random();
        // Integer Random.Range excludes its upper bound, so this picks an index from 0 to 3.
        int RandomLoadingText = Random.Range(0, 4);
        LoadingScreenFact = GlobalScript.loadingText[RandomLoadingText];
        LoadingScreenText.text = LoadingScreenFact;
        cashtext.text = "" + PlayerPrefs.GetInt("coins");
        checkUnlocked();
    }


    private void Check()
    {
        // Each stat array is indexed by car, so each needs an entry for every car index.
        A.fillAmount = GlobalScript.AImagefillAmount[GlobalScript.currentCar];
        S.fillAmount = GlobalScript.SImagefillAmount[GlobalScript.currentCar];
        H.fillAmount = GlobalScript.HImagefillAmount[GlobalScript.currentCar];
        D.fillAmount = GlobalScript.DImagefillAmount[GlobalScript.currentCar];

    }

    public void NextButton()
    {
        // Steps forward through indices 0 to 4 and wraps from 4 back to 0.
        if (selected<4)
        {
            selected++;
            for (int i = 0; i <= 4; i++)
            {
                if (i == selected)
                {
                    vehicle[i].SetActive(true);
                    PlayerPrefs.SetInt("car", i);//selecting whivh car is chosen
                    GlobalScript.currentCar = i;
                }
                else
                {
                    vehicle[i].SetActive(false);
                }
            }

        }
        else if (selected==4)
        {
            selected = 0;
            for (int i = 0; i <=4; i++)
            {
                if (i == selected)
                {
                    vehicle[i].SetActive(true);
                    PlayerPrefs.SetInt("car",i) ;//selecting whivh car is chosen
                    GlobalScript.currentCar = i;
                }
                else
                {
                    vehicle[i].SetActive(false);
                }
            }
        }
        // Runs after currentCar and selected are updated, so the stats and buttons match the car
        // now shown.
        Check();
        checkUnlocked();
    }


    public void PreviousButton()
    {
   
        if (selected>0)
        {
            selected--;
            for (int i = 0; i <= 4; i++)
            {
                if (i == selected)
                {
                    vehicle[i].SetActive(true);
                    PlayerPrefs.SetInt("car", i);//selecting whivh car is chosen
                    GlobalScript.currentCar = i;
                }
                else
                {
                    vehicle[i].SetActive(false);
                }
            }

        }
        else if (selected==0)
        {
            // Wraps from 0 to the last vehicle index; with five vehicles, selected becomes 4.
            selected = vehicle.Length;
            selected--;
            for (int i = 0; i <=4; i++)
            {
                if (i == selected)
                {
                    vehicle[i].SetActive(true);
                    PlayerPrefs.SetInt("car",i) ;//selecting whivh car is chosen
                    GlobalScript.currentCar = i;
                }
                else
                {
                    vehicle[i].SetActive(false);
                }
            }
        }
        Check();
        checkUnlocked();
    }

    
    public void Play()
    {
        // Hides the car model before showing the loading overlay and loading scene index 2.
        vehicle[GlobalScript.currentCar].SetActive(false);
        loading.SetActive(true);
        Debug.Log("haye");
        SceneManager.LoadScene(2);
    }
    public void Backbtn()
    {
        loading.SetActive(true);
        SceneManager.LoadScene(0);
        AdManager.VideoAds();
    }
    public void checkUnlocked()
    {
        // A missing key reads as 0, so a car counts as owned only when its key holds 1.
        int car = PlayerPrefs.GetInt("car" + selected, 0);
        if (car == 1)
        {
            buyBTN.SetActive(false);
            buyDialuge.SetActive(false);
            PlayButton.SetActive(true);
        }
        else
        {
            costText.text = costOfCars[selected];
            buyBTN.SetActive(true);
            buyDialuge.SetActive(true);
            PlayButton.SetActive(false);
        }
    }

    
    public void buyCar()
    {
        int cash = PlayerPrefs.GetInt("coins");
        int cost = int.Parse(costOfCars[selected]);
        // With 500 coins and a price of "300", 200 is saved under "coins", the car key is set to
        // 1, and checkUnlocked switches to Play.
        if (cash>=cost)
        {
            cash = cash - cost;
            PlayerPrefs.SetInt("coins", cash);
            PlayerPrefs.SetInt("car"+selected,1);
            cashtext.text = "" + cash;
            checkUnlocked();
        }
        else 
        {
            // With too few coins, hides the car model and shows NECPanel; NECOkButton reverses
            // both.
            vehicle[GlobalScript.currentCar].SetActive(false);
            NECPanel.SetActive(true);
        }
       
    }

    public void NECOkButton()
    {
        NECPanel.SetActive(false);
        vehicle[GlobalScript.currentCar].SetActive(true);
    }
}
