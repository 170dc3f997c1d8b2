/*
 * Sets up one play session each time a gameplay scene loads. Awake picks an environment prefab and
 * a level prefab from Resources using Constants.scenetoload (1 to 4) and Constants.CurrentLevel,
 * then spawns or activates the player vehicle. Start resets the shared static state in Constants,
 * moves the Player-tagged object to a fixed start point for the level, starts the scene's music,
 * may open a rate prompt and loads ads. Awake has to run before Start, because the position
 * setters look up the object that Awake created. In scene 4 a fixed Players array of vehicles is
 * switched on and off instead of spawned, and SwapPlayer passes position, heading and velocity
 * from the active vehicle to another one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Its two public methods show and hide the HUD; everything else runs from Unity's Awake and Start
/// callbacks or from the private SwapPlayer.
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Static handle assigned in Awake, so it refers to whichever GameManager woke most recently.
    /// Callers of HideHudMenu or ShowHudMenu through it also need Start to have run, since hudMenu
    /// is only found there.
    /// </summary>
    public static GameManager Instance;
    /// <summary>
    /// Object tagged "HudMenu", looked up once in Start. HideHudMenu and ShowHudMenu read it
    /// directly, so they throw if called before Start has assigned it.
    /// </summary>
    GameObject hudMenu;
    /// <summary>
    /// Vehicles for scene 4 only, indexed from 0. InitializeCar and SwapPlayer index it with
    /// Constants.activePlayer, so every value in Constants.startingPlayerPerLevel must be a valid
    /// index here. This class reads it but never fills it.
    /// </summary>
    public GameObject[] Players;
    /// <summary>
    /// Prefab loaded from the Resources path "FXIce" in Start; SwapPlayer spawns a copy of it at
    /// each swap, so a swap needs Start to have run first.
    /// </summary>
    GameObject Effect;
    /// <summary>
    /// This and the four vectors below are scratch storage for SwapPlayer. They are filled at the
    /// start of a swap and read later in the same call.
    /// </summary>
    Quaternion EffectRotation;
    Vector3 playerPosition;
    Vector3 playerPositionForEffect;
    Vector3 playerRotaton;
    Vector3 playerSpeed;

    private void Awake()
    {
        // Requests up to 300 frames per second; when vSyncCount is set, Unity follows vsync
        // instead of this value.
        Application.targetFrameRate = 300;
        Instance = this;
        // The environment is chosen by scene number: 1 loads "Fishes", 2 "JungleEnvironment", 3
        // "KnightBackground" and 4 "BoatEnvironment". Any other value spawns no environment and no
        // level, because InitializeLevel tests the same four values. Start then places nothing and
        // plays no music. InitializeCar still spawns a character, because its first branch covers
        // every value except 4.
        if (Constants.scenetoload == 1)
            Instantiate(Resources.Load("Fishes"));
        else if (Constants.scenetoload == 2)
            Instantiate(Resources.Load("JungleEnvironment"));
        else if (Constants.scenetoload == 3)
            Instantiate(Resources.Load("KnightBackground"));
        else if (Constants.scenetoload == 4)
            Instantiate(Resources.Load("BoatEnvironment"));

        // The level prefab is spawned before the vehicle. Both are created during Awake, so the
        // Player-tagged object already exists when Start runs the position setters.
        InitializeLevel();
       InitializeCar();
        
    }
        // Use this for initialization
        void Start()
    {
       
        // Resources.Load returns null when nothing exists at the path, and the "as" cast also
        // gives null if the asset is not a GameObject. SwapPlayer passes this value straight to
        // Instantiate.
        Effect = Resources.Load("FXIce") as GameObject;
        // Runs before the player is placed and the music starts, so the Constants flags, score and
        // inputs already hold fresh values during the rest of Start.
        ResetValues();

        // FindGameObjectWithTag only returns an active object, so the HUD must be active when
        // Start runs. If it is not found, the lookup returns null and the trailing member access
        // throws.
        hudMenu = GameObject.FindGameObjectWithTag("HudMenu").gameObject;

        // Each scene number pairs one position setter with one music key. The setters read
        // PlayerPrefsManager.CurrentLevel, while InitializeLevel chose its prefab from
        // Constants.CurrentLevel.
        if (Constants.scenetoload == 1)
        {
            SetWaterPlayerPosition();
            // AudioManager.Instance must already exist when Start runs; the music key strings are
            // passed to it unchanged.
            AudioManager.Instance.playMusic("WaterMusic");


        }
        else if( Constants.scenetoload == 2)
        {
            SetJunglePlayerPosition();

            AudioManager.Instance.playMusic("JungleMusic");
        }
        else if (Constants.scenetoload ==3)
        {
            SetKnightPlayerPosition();
            AudioManager.Instance.playMusic("ProMusic");
        }
        else if(Constants.scenetoload == 4)
        {
            SetBoatPlayerPosition();
            AudioManager.Instance.playMusic("BoatMusic");
        }

        CheckForRateUs();

        // show all Ads
        AdsManager.Instance.LoadAllAds();
    }

    void ResetValues()
    {
        
        // Every value here is static in Constants, so it keeps its value across scene loads.
        // Resetting it in Start gives each new session a fresh score, health, set of flags and
        // input state.
        Constants.Score = 0;
        // The hearts display is reset before totalHealth is set to TotalLives. The HealthHearts
        // instance must already exist by the time Start runs.
        HealthHearts.Instance.resetHealth();
        // totalHealth is copied from TotalLives at each session start, so a change to TotalLives
        // takes effect from the next load.
        Constants.totalHealth = Constants.TotalLives;
        Constants.isParkingComplete = false;
        Constants.isGameOver = false;
        Constants.isGamePause = false;
        Constants.isCameraAnimation = true; // camera animation is true
        Constants.steeringInput = 0;
        Constants.reverseInput = 0;
        Constants.brakeInput = 0;
        // The gear starts at 1, while steering, reverse, brake and acceleration all start at 0.
        Constants.gearInput = 1;
        Constants.accelInput = 0;

        // Starts at 0 for each session; this class never raises it.
        Constants.LevelTimeLeft = 0;
    }
    void Update()
    {
    }

    void InitializeCar()
    {
        // Scenes other than 4 spawn a character prefab from Resources, while scene 4 switches on a
        // vehicle already held in Players. When the else-if below is reached, its test is always
        // true, because 4 is the only value left.
        if (Constants.scenetoload != 4)
        {
            // modeSpecificCharacterSelection is checked first, so it wins when both flags are set.
            // With CurrentMode 2 and CurrentCharacter 5, this branch loads "Character/player25".
            // With CurrentCharacter 5, the fallback branch loads "Character/player05".
            if (Constants.modeSpecificCharacterSelection)
            {
                Instantiate(Resources.Load("Character/player" + Constants.CurrentMode + Constants.CurrentCharacter.ToString()));
            }
            else if (Constants.ModeSelectedCharacters)
            {
                // The stored name is appended to "Character/" as it stands, with no number added.
                Instantiate(Resources.Load("Character/" + Constants.modeSelectedCharacterName));
            }
            else
            {
                Instantiate(Resources.Load("Character/player0" + Constants.CurrentCharacter.ToString()));
            }

        }
        else if(Constants.scenetoload == 4)
        {
            // The starting vehicle is looked up by Constants.CurrentLevel. For level 3,
            // startingPlayerPerLevel[3] becomes activePlayer and picks the entry in Players, so
            // the array needs an entry for every level played in this scene.
            Constants.activePlayer = Constants.startingPlayerPerLevel[Constants.CurrentLevel];
            // The root of the vehicle's hierarchy is switched on, not just the object in Players,
            // so everything under that root becomes active with it.
            Players[Constants.activePlayer].transform.root.gameObject.SetActive(true);
        }
     
    }

    /// <summary>
    /// Each scene has its own Resources folder of level prefabs. The "0" is a fixed prefix, not
    /// padding: level 3 loads "WaterLevels/Level03" and level 12 loads "WaterLevels/Level012".
    /// </summary>
    void InitializeLevel()
    {
        // These are separate ifs rather than else-ifs, but since each tests a different value, at
        // most one of them runs.
        if (Constants.scenetoload == 1)
        {
            Instantiate(Resources.Load("WaterLevels/Level0" + Constants.CurrentLevel));
        }
        if (Constants.scenetoload == 2)
        {           
            Instantiate(Resources.Load("JungleLevels/Level0" + Constants.CurrentLevel));           
        }
        if (Constants.scenetoload == 3)
        {
                Instantiate( Resources.Load("KnightLevels/Level0"+ Constants.CurrentLevel));
        }
        if(Constants.scenetoload == 4)
        {
            Instantiate(Resources.Load("BoatLevels/Level0" + Constants.CurrentLevel));
        }
    }

    /// <summary>
    /// Places the Player-tagged object at a fixed start point for water levels 0 to 29, facing 90
    /// degrees about Y. A level with no case keeps its spawned position and rotation, apart from
    /// the height fix after the switch. Each lookup needs an active object with the Player tag;
    /// otherwise FindGameObjectWithTag returns null and the member access throws.
    /// </summary>
    void SetWaterPlayerPosition()
    {
        // Several levels share a start point. For example, levels 5, 6 and 7 all use (-177.214,
        // 4.858, 0.34), and levels 1, 16, 23 and 29 all use (-222.61, 4.95, 0.34).
        switch (PlayerPrefsManager.CurrentLevel)
        {
            case 0:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-177.214f,8.858f,0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f,90f,0f);
                break;
            case 1:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-222.61f, 4.95f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 90, 0);
                break;
            case 2:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-221.9f,4.858f,0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f,90f,0f); 
                break;
            case 3:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-222.15f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 4:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-222.15f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 5:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-177.214f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 6:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-177.214f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 7:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-177.214f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 8:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-177.214f, 8.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 9:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-176.68f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 10:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-223.21f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 11:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-215.18f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 12:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-222.67f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 13:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-224.3f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 14:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-224.3f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 15:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-223.68f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 16:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-222.61f, 4.95f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 17:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-229.44f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 18:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-215.3f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 19:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-215.3f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 20:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-224.3f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 21:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-223.68f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 22:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-215.3f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 23:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-222.61f, 4.95f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 24:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-215.18f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 25:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-224.3f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 26:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-223.68f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 27:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-229.44f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 28:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-223.68f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 29:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-222.61f, 4.95f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;


        }

        // After the switch, the height is forced to 8.858 for every water level, whatever Y the
        // case set, so only X and Z from the case remain. Level 1's (-222.61, 4.95, 0.34) ends up
        // at (-222.61, 8.858, 0.34). This also applies to levels that have no case.
        GameObject go = GameObject.FindGameObjectWithTag("Player").gameObject;
        go.transform.position = new Vector3(go.transform.position.x,8.858f, go.transform.position.z);
    }

    /// <summary>
    /// Jungle start points for levels 0 to 19, all with the same X and Z and all facing 90 degrees
    /// about Y. Level 0 sits at height 2.253 and every other level at 1.253. Any other level leaves
    /// the player where it spawned, and no height fix follows, so each case's Y stays as set.
    /// </summary>
    void SetJunglePlayerPosition()
    {
       
        switch (PlayerPrefsManager.CurrentLevel)
        {
            case 0:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(0.02731514f,2.253f,-0.15f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f,90f,0f);
                break;
            case 1:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(0.02731514f, 1.253f, -0.15f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 90, 0);
                break;
            case 2:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(0.02731514f, 1.253f, -0.15f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 3:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(0.02731514f, 1.253f, -0.15f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 4:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(0.02731514f, 1.253f, -0.15f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 5:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(0.02731514f, 1.253f, -0.15f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 6:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(0.02731514f, 1.253f, -0.15f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 7:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(0.02731514f, 1.253f, -0.15f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 8:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(0.02731514f, 1.253f, -0.15f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 9:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(0.02731514f, 1.253f, -0.15f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 10:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(0.02731514f, 1.253f, -0.15f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 11:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(0.02731514f, 1.253f, -0.15f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 12:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(0.02731514f, 1.253f, -0.15f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 13:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(0.02731514f, 1.253f, -0.15f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 14:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(0.02731514f, 1.253f, -0.15f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 15:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(0.02731514f, 1.253f, -0.15f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 16:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(0.02731514f, 1.253f, -0.15f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 17:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(0.02731514f, 1.253f, -0.15f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 18:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(0.02731514f, 1.253f, -0.15f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 19:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(0.02731514f, 1.253f, -0.15f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
        }
    }

    /// <summary>
    /// Knight start points for levels 0 to 19, all facing 90 degrees about Y. Levels 0 and 1 use Z
    /// 0.15 and the rest use 0.16. Heights vary by level, such as 10.3 for level 2 and 10.66 for
    /// level 4, and each case's height is kept.
    /// </summary>
    void SetKnightPlayerPosition()
    {
        switch (PlayerPrefsManager.CurrentLevel)
        {
            case 0:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-176.6825f, 4.709527f,0.15f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f,90f,0f);
                break;
            case 1:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-223f,4.91f,0.15f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0,90,0);
                break;
            case 2:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-231.06f,10.3f,0.16f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f,90f,0f);
                break;
            case 3:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-251.52f, 5.668f, 0.16f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 4:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-243.03f,10.66f,0.16f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 5:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-177.6f, 4.88f, 0.16f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f,90f, 0f);
                break;
            case 6:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-177.6f, 4.88f, 0.16f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 7:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-177.6f, 4.88f, 0.16f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 8:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-177.6f, 4.88f, 0.16f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 9:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-177.6f, 4.88f, 0.16f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 10:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-223.8f, 4.88f, 0.16f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 11:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-215.85f, 4.88f, 0.16f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 12:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-223.8f, 4.88f, 0.16f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 13:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-224.8f,4.88f, 0.16f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 14:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-224.8f,4.88f,0.16f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 15:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-222.9f, 4.88f, 0.16f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 16:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-215.59f, 4.88f, 0.16f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 17:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-215.59f, 4.88f, 0.16f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 18:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-215.59f, 4.88f, 0.16f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 19:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-224.8f,4.88f,0.16f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;

        }
    }

    /// <summary>
    /// Boat start points for levels 0 to 19. Up to level 19 the table matches the water table
    /// except at level 0 (height 4.0) and level 18 (X -230.3). There is no height fix afterwards,
    /// so each case's Y stays as set, and levels from 20 up keep their spawned position.
    /// </summary>
    void SetBoatPlayerPosition()
    {
        switch (PlayerPrefsManager.CurrentLevel)
        {
            case 0:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-177.214f, 4.00000f,0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f,90f,0f);
                break;
            case 1:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-222.61f, 4.95f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0, 90, 0);
                break;
            case 2:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-221.9f,4.858f,0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f,90f,0f); 
                break;
            case 3:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-222.15f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 4:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-222.15f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 5:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-177.214f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f,90f, 0f);
                break;
            case 6:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-177.214f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 7:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-177.214f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 8:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-177.214f, 8.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 9:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-176.68f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 10:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-223.21f,4.858f,0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 11:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-215.18f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 12:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-222.67f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 13:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-224.3f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 14:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-224.3f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 15:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-223.68f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 16:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-222.61f, 4.95f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 17:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-229.44f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 18:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-230.3f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
            case 19:
                GameObject.FindGameObjectWithTag("Player").gameObject.transform.position = new Vector3(-215.3f, 4.858f, 0.34f);
                GameObject.FindGameObjectWithTag("Player").transform.eulerAngles = new Vector3(0f, 90f, 0f);
                break;
        }
    }

    /// <summary>
    /// Opens the rate prompt only while GetRateUsStatus returns false and the current level equals
    /// rateUsManagerShowingLevel. Start runs on every scene load, so replaying that level while the
    /// status stays false creates the prompt again each time.
    /// </summary>
    void CheckForRateUs()
    {
        if(PlayerPrefsManager.GetRateUsStatus() == false)
        {
            if(Constants.CurrentLevel == Constants.rateUsManagerShowingLevel)
            {
                Instantiate(Resources.Load("Menu/RateUsMenu"));
            }
        }
    }

    /// <summary>
    /// The guard means hiding an already hidden HUD does nothing, so repeated calls are harmless.
    /// </summary>
    public void HideHudMenu()
    {
        if (hudMenu.activeSelf)
        {
            hudMenu.SetActive(false);
        }
    }

    /// <summary>
    /// Mirrors HideHudMenu: showing an HUD that is already visible does nothing.
    /// </summary>
    public void ShowHudMenu()
    {
        if (!hudMenu.activeSelf)
        {
            hudMenu.SetActive(true);
        }
    }

    /// <summary>
    /// Spawns the "Description" prefab from Resources with the position and rotation stored in the
    /// prefab. Each call adds another instance.
    /// </summary>
    void InstanstiateDescriptionPopup()
    {
        Instantiate(Resources.Load("Description"));
    }

    /// <summary>
    /// Hands control in scene 4 from the active vehicle to another entry in Players, keeping
    /// position, heading and velocity. The argument counts from 1, so passing 2 selects Players[1].
    /// Passing the active vehicle's own number switches it off and on in place and still spawns the
    /// effect. Values below 1 or above Players.Length fall outside the array and throw.
    /// </summary>
    void SwapPlayer(int playerToSwap)
    {
        playerToSwap -= 1;

        // The snapshot is taken before anything is switched off, while Constants.activePlayer
        // still names the outgoing vehicle. Updating activePlayer first would make these reads
        // come from the incoming vehicle instead.
        playerPosition = Players[Constants.activePlayer].transform.position;
        playerRotaton = Players[Constants.activePlayer].transform.eulerAngles;
        // The rotation is kept both as a quaternion for placing the effect and as Euler angles for
        // the incoming vehicle; both describe the same orientation.
        EffectRotation = Players[Constants.activePlayer].transform.rotation;
        playerSpeed = Players[Constants.activePlayer].GetComponent<Rigidbody>().velocity;

        playerPositionForEffect = playerPosition;
        // Moves the effect one unit along the outgoing vehicle's forward direction, so the effect
        // appears ahead of the vehicle.
        playerPositionForEffect += Players[Constants.activePlayer].transform.forward;

        // Switching off the whole root removes the outgoing vehicle from physics and from tag
        // lookups, which only find active objects.
        Players[Constants.activePlayer].transform.root.gameObject.SetActive(false);

        // SendMessage calls a StopCamera method on each component of the MainCamera-tagged object.
        // With the default options, Unity logs an error if no component has that method. The
        // lookup needs an active object with that tag.
        GameObject.FindGameObjectWithTag("MainCamera").SendMessage("StopCamera");
        // The effect is a separate object placed at the offset point, so switching off the
        // outgoing vehicle does not hide it.
        Instantiate(Effect, playerPositionForEffect, EffectRotation);

        // The incoming vehicle is switched on before its transform is set. Constants.activePlayer
        // now points to it, so the next swap takes its snapshot from this vehicle.
        Players[playerToSwap].transform.root.gameObject.SetActive(true);
        Constants.activePlayer = playerToSwap;
        // Only the object held in Players is moved, not its root; if the two differ, the root
        // stays where it was.
        Players[playerToSwap].transform.position = playerPosition;
        Players[playerToSwap].transform.eulerAngles = playerRotaton;
        // The carried speed replaces whatever velocity the incoming body kept from before.
        Players[playerToSwap].GetComponent<Rigidbody>().velocity = playerSpeed;

    }

}
