/*
 * Holds game-wide state as static fields that other scripts read and write directly, along with
 * the PlayerPrefs key names used for saved data. When this component starts, Start puts most
 * runtime flags, counters and car prices back to their declared values. CarSelected, the
 * LevelNumber and Level_Last_Unlock fields, mytime and the key strings are not touched there, so
 * they keep whatever was set before.
 */
using UnityEngine;

// THIS CLASS ACTS AS DATBASE FOR THE ENTIRE GAME
public class ConstantClass : MonoBehaviour {

	/// <summary>
	/// Key names for PlayerPrefs; CarsActivation treats an int of 1 under a car key as that car
	/// being available.
	/// </summary>
	public static string CashPlayerPrefs = "Coin";
	public static string Car0PlayerPrefs = "Locked0";
	public static string Car1PlayerPrefs = "Locked1";
	public static string Car2PlayerPrefs="Locked2";
	public static string Car3PlayerPrefs="Locked3";
	public static string Car4PlayerPrefs="Locked4";
	public static string Car5PlayerPrefs="Locked5";
	public static string Car6PlayerPrefs="Locked6";

	public static string Gun0PlayerPrefs = "Locked00";
	public static string Gun1PlayerPrefs = "Locked11";
	public static string GunU0PlayerPrefs = "LockedU0";
	public static string GunU1PlayerPrefs = "LockedU1";
	public static string GunU2PlayerPrefs = "LockedU2";
	public static string GunU3PlayerPrefs = "LockedU00";
	public static string GunU4PlayerPrefs = "LockedU01";
	public static string GunU5PlayerPrefs = "LockedU02";
	/// <summary>
	/// Set and cleared together with LeftIndicatorLight by the left indicator button; RI does the
	/// same for the right side.
	/// </summary>
	public static bool LI;
	public static bool LeftTurn;

	public static bool RI;
	public static bool RightTurn;

	/// <summary>
	/// Sky state pair: both false is day, Evening alone is evening, and both true is night.
	/// </summary>
	public static bool Evening;
	public static bool Night;
	public static bool RainSnowTransition;
	/// <summary>
	/// Headlight state pair: both false is off, CarHeadLights1 alone is the first stage, and both
	/// true is the second.
	/// </summary>
	public static bool CarHeadLights1;
	public static bool CarHeadLights2;
	/// <summary>
	/// Weather pair: neither set is clear, Rain alone is rain, and both true is snow.
	/// </summary>
	public static bool Rain;
	public static bool Snow;
	public static bool CautionLights;
	public static bool LeftIndicatorLight;
	public static bool RightIndicatorLight;

	public static bool isReversing;
	public static int gameMode;
	public static int CarSelected;
	public static int GunSelected;
	public static int UpgradeSelected;
	public static int EnemiesDead;

	public static bool ParkingCounter1;
	public static bool ParkingCounter2;
	public static bool ParkingCounter3;
	public static bool ParkingCounter4;

	//GunOne and GunTwo Variables
	public static bool hitCheck;
	public static bool hit;
	public static bool firing;

	//Car Stolen Bools
	public static bool C1Stolen;
	public static bool C2Stolen;
	public static bool C3Stolen;
	public static bool C4Stolen;
	public static bool C5Stolen;

	public static bool CheckFlag;
    public static bool CarValueZero=false;


	/// <summary>
	/// Car prices; Start assigns the same numbers again.
	/// </summary>
	public static int CarValue1=120000;
	public static int CarValue2=200000;
	public static int CarValue3=350000;
	public static int CarValue4=500000;
	public static int CarValue5=750000;

    //Level Fail or win variables
    public static bool isSuccess = false;
    /// <summary>
    /// isFail starts true and isSuccess starts false; Start restores both.
    /// </summary>
    public static bool isFail=true;
    //The current checkpoint variable for the level
    public static int LevelCount = 0;
    //The Money for the gun that has been bought
    public static int GunValue = 0;
    //The Current Level Number The Player has been at
    public static int Level = 1;

    public static string Car_Last_Unlock = string.Empty;


    public static string Player_Last_Unlock = string.Empty;

    public static int LevelNumber = 1, LevelNumber1 = 1, LevelNumber2 = 1, LevelNumber3 = 1;
    public static string Level_Last_Unlock = "1", Level_Last_Unlock1 = "2", Level_Last_Unlock2 = "3", Level_Last_Unlock3 = "4";
    public static int currentUnlockedLevel = 1;

    public static float mytime = 2000f;

    public static bool GamePlayPopUps = false;
    public static bool isLevelCompleted, isLevelFailed, isLevelFailedTime, isLevelFailedHealth, isLevelFailedBusted, isLevelFailedBullets;
    public static int LevelCompleteCounter = -1,LevelCompleteCounterTemp=0;

    public static bool isLevelPaused = false;
    /// <summary>
    /// Default sensitivity is 0.5, and Start restores it.
    /// </summary>
    public static float senstivity = 0.5f;
    // Use this for initialization
    void Start () {

        // Static fields keep their values across scene loads, so these resets stop a new start
        // from inheriting indicator or weather flags from an earlier run.
        LI=false;
        LeftTurn = false;


        RI = false;
        RightTurn = false;


        Evening=false;
        Night=false;
        RainSnowTransition = false;
        CarHeadLights1 = false;
        CarHeadLights2 =false;
        Rain = false;
        Snow =false;
        CautionLights =false;
        LeftIndicatorLight =false;
        RightIndicatorLight =false;

        isReversing=false;
        gameMode=0;
        GunSelected=0;
        UpgradeSelected=0;
        EnemiesDead=0;

        ParkingCounter1=false;
        ParkingCounter2=false;
        ParkingCounter3=false;
        ParkingCounter4=false;

        hitCheck=false;
        hit=false;
        firing=false;

        //Car Stolen Bools
        C1Stolen=false;
        C2Stolen=false;
        C3Stolen=false;
        C4Stolen=false;
        C5Stolen=false;

       //Car Prices 
       CarValue1=120000;
       CarValue2=200000;
       CarValue3=350000;
       CarValue4=500000;
       CarValue5=750000;
       

        CheckFlag=false;
        CarValueZero=false;
        CarActive=0;

        //Level Fail or win variables
        isSuccess=false;
        isFail=true;
        LevelCount=0;
        GunValue=0;
        Level = 1;
        Car_Last_Unlock = string.Empty;
        Player_Last_Unlock = string.Empty;
        currentUnlockedLevel = 1;

        GamePlayPopUps = false;

        isLevelCompleted = false;
        isLevelFailed = false;
        isLevelFailedTime = false;
        isLevelFailedHealth = false;
        isLevelFailedBusted = false;
        isLevelFailedBullets = false;

        isLevelPaused = false;
        LevelCompleteCounter = -1;
        LevelCompleteCounterTemp = 0;

        senstivity = 0.5f;

        // isDead, enemyHitCount and points are declared below Start and are reset here as well;
        // the points key string is not.
        isDead = false;
        enemyHitCount = 0;
        //Point
        points = 0;

    }

    // Update is called once per frame
    void Update () {
	
	}

    public static bool isDead;
    public static int enemyHitCount;
    //Point
    public static string PointsPlayerPrefs = "Pointss";
    public static int points;

    public static int CarActive;
}
