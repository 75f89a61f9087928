using UnityEngine;

public class GlobalScript
{
    public static int currentLevel = 0;
    public static int currentCar = 0;
    public static int CheckPointsCollected = 0;
    public static int FinishPoints = 0;
    public static int CollisionCount = 0;
    public static int respawnIndex;
    public static int RespawnCounter = 0;
    #region
    public static float[] DImagefillAmount = new float[]
    {
        0.65f, // Level 1
        0.70f, // Level 2
        0.75f, // Level 3
        0.80f, // Level 4
        0.92f, // Level 5
    };
    public static float[] AImagefillAmount = new float[]
    {
        0.45f, // Level 1
        0.50f, // Level 2
        0.65f, // Level 3
        0.75f, // Level 4
        0.80f, // Level 5
    };
    public static float[] HImagefillAmount = new float[]
    {
        0.70f, // Level 1
        0.50f, // Level 2
        0.60f, // Level 3
        0.60f, // Level 4
        0.60f, // Level 5
    };
    public static float[] SImagefillAmount = new float[]
    {
        0.80f, // Level 1
        0.80f, // Level 2
        0.70f, // Level 3
        0.70f, // Level 4
        0.80f, // Level 5
    };
   
    #endregion

    public static string[] objectives = new string[]
    {
        "Drive safe!\nGet some Fuel.",//Level 1
        "Drive safe!\n Find the Orange Mafia house. \n Don't leave the track.",//Level 2
        "Drive safe!\n Find the Orange Mafia house. \n Don't leave the track.", //Level 3
        "Drive safe!\n Get some Fuel and reach the Purple Gangster house. \n Don't leave the track.",//Level 4
        "Drive safe!\n Find the Purple house. \n Don't leave the track.",//Level 5
        "Reach the tunnel as soon as possible. \n Don't drive too fast!",//Level 6
        "Green House is calling you! Drive fast but safe!",//Level 7
        "Visit the orange house to prove that you are a skillful driver! Visit the checkpoint on the way, you might get lucky and complete the level!",//Level 8
        "Check if there is anyone at the Gas Pump! \n Visit it before you run out of time.",//Level 9
        "Find any or all of the 3 houses (Orange , Green, Purple) in given time and prove that you are the best!"//Level 10
    };
    public static string[] loadingText = new string[]
    {
        "Using cell phones while driving leads to 1.6 Million crashes every year!",
        "Don't Text while driving. \n Don't be a danger to your life and others!",
        "Don't overspeed, Speed Kills!",
        "Always fasten seat belts while driving.",
        "Every year many people lose their lives because of drunk drivers."
    };
}
