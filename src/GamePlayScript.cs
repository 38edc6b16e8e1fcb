/*
 * Runs one driving level. On load it keeps only the car stored in PlayerPrefs, points the follow
 * camera at it, loads the sounds and starts a GameTimer clone whose duration depends on the scene
 * index. During play, Update turns clicks on world-space buttons into pause, restart, next level,
 * main menu and sound toggling, and OnGUI draws the counters and any shown dialog. Pause and
 * resume each switch the HUD objects, Time.timeScale and the timer together. GameTimer ends a
 * level by sending SetGameOverWithCrash with 2; a value of 1 takes the completed path, which
 * stores progress and shows the task dialog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class GamePlayScript : MonoBehaviour
{

    public static int life = 5;
    public GameObject psnger;
    public GameObject csh;
    public GameObject clok;
    public GameObject MapCamera;
    public GameObject re;
    public GameObject ne;
    public GameObject me;
    public GameObject TaskCompleteDialog;
    public GameObject timesre;
    public GameObject timesme;
    public GameObject TimesUpDialog;
    public GameGUI gameGUI;
    public GUISkin TimerShow;
    public GameObject camButton1;
    public GameObject camButton2;
    private Sprite soundButtonSprite1;
    private Sprite soundButtonSprite2;


    private GameTimer gameTimer;
    GameObject prefab_game_timer;

    public GameObject pausedalog;
    private GUISkin skin_font;

    public GameObject pause_sprite;  // i included this to fine my pause button

    /// <summary>
    /// These flags are static, so they survive Application.LoadLevel; Awake and ResetGame clear
    /// them on each load. GameTimer reads isGameOver to stop sending time-up and to switch its
    /// label.
    /// </summary>
    public static bool isGameOver = false;
    public static bool isGamePaused = false;
    public static bool isCrashed = false;

    /// <summary>
    /// These are set together with HUD visibility: false while the pause dialog is up, true when
    /// play resumes or restarts.
    /// </summary>
    public bool gamegui = true;
    public bool font = true;
    private GameObject selectedCar;

    private SmoothFollow smoothFollowScript;

    int totalcash = 0;

    int totalcoins = 0;

    int totalCars = 5;

    int highscore = 0;
    int level;

    bool dialoguecheck = true;

    /// <summary>
    /// After Awake this is true unless the "MaxEarning" pref is 2. ResetGame clears it, and the
    /// check at the end of Awake sets it again.
    /// </summary>
    bool isGameStarted = false;

    GameOverDialog gameOverDialog;
    ConfirmationExitDialog exitDialog;
    ConfirmationRestartDialog restartDialog;

    control_help help;
    Dailogesbutton pausedalogscript;

    Rotation rotate;
    public Sprite permannet;
    private SpritesheetAnimation lifebar;

    Texture2D bg_transparent;

    public GameObject loading;
    public GameObject Licence;
    public GameObject Ok;
    public Camera hcamera;

    RaycastHit hit;
    RaycastHit hit1;
    private int count;

    public GameObject buttonNext;


    AudioClip sound_ignition;
    AudioClip sound_win;
    AudioClip sound_fail;
    AudioClip sound_star;
    AudioClip sound_touch;
    AudioClip sound_crash;
    AudioClip sound_coinMixer;
    int formula;

    int[] Level_BestTime;
    int[] Level_WorstTime;
    int[] CoinDelay_Array;
    Texture2D levelName;

    private GameObject coin;
    private CoinScript coinScript;
    private GameObject label;

    public GameObject resume;
    public GameObject mainmenu;
    public GameObject restart;
    public GameObject gameplaySound;
    private GameObject soundButton;
    /// <summary>
    /// Tracks the music toggle handled in Update; it is true while BackGroundMusic has no clip.
    /// </summary>
    private bool soundOff = false;
    private AudioSource mainsource;
    public AudioClip backGroundmusic;
    private AudioSource BackGroundMusic;
    private int showUnlockDialog = 0;
    private bool showHintDialog = false;
    private Texture2D texture_dialog_carUnlock;
    private Texture2D texture_dialog_carHint;
    private Texture2D texture_Bike;
    private Texture2D texture_dialog_sureUnlock;
    private Texture2D texture_dialog_useit;
    private GUISkin button_Ok;
    private GUISkin button_Dismiss;
    private GUISkin button_UnlockIt;
    private GUISkin button_GetIt;
    private GUISkin button_UseIt;
    private GUISkin button_Later;
    private GUISkin skin_font_hint;
    private int unlockedCash;
    private int unlockedCoins;
    private string unlockedName;
    private UnlockCarDialog unlockCarDialog;

    /// <summary>
    /// Clears the static flags and sets timeScale back to 1, which a pause or a finished level may
    /// have left at 0. Awake calls this after reading "score", so totalcash ends up holding "cash".
    /// </summary>
    void ResetGame()
    {
        isGameOver = false;
        isGamePaused = false;
        isCrashed = false;
        Time.timeScale = 1.0f;

        totalcash = PlayerPrefs.GetInt("cash", 0);

        if (PlayerPrefs.GetInt("MaxEarning") != 2)
        {
            isGameStarted = false;
        }
    }

    /// <summary>
    /// The order of steps matters here. The timer template must exist before CreateGameTimer clones
    /// it, and the dialogs must exist before OnGUI reads their isShown.
    /// </summary>
    void Awake()
    {
        MoPubAds.hideBanner();
        MoPubAds.destroyAd(MoPubAds._interstitialOnStartId);

        string selectedcarname = PlayerPrefs.GetString("selected_car");

        GameObject[] cars = GameObject.FindGameObjectsWithTag("Cars");

        // One object tagged "Cars" must carry the name stored in "selected_car", and every other
        // one is deactivated. selectedCar is used right after the loop, so if no car matches, that
        // line throws.
        for (int i = 0; i < cars.Length; i++)
        {
            if (cars[i].name == selectedcarname)
            {
                selectedCar = GameObject.Find(selectedcarname);
            }
            else
            {
                cars[i].SetActive(false);
            }
        }
        selectedCar.SetActive(true);

        


        smoothFollowScript = (SmoothFollow)this.transform.gameObject.GetComponent("SmoothFollow");
        // The camera follows the car's child named "MainPivot", so every selectable car needs one.
        smoothFollowScript.target = selectedCar.transform.FindChild("MainPivot");

        isGameOver = false;
        isGamePaused = false;
        TimesUpDialog.SetActive(false);

        MapCamera = GameObject.Find("MapCamera");

        if (Application.loadedLevel != 3)//Not for Tutorial
        {
            psnger.SetActive(true);
            csh.SetActive(true);
            clok.SetActive(true);
        }

        MapCamera.SetActive(true);

        gamegui = true;
        font = true;

        soundButtonSprite2 = Resources.Load<Sprite>("Main Menu/sound2");
        soundButtonSprite1 = Resources.Load<Sprite>("Main Menu/sound1");
        soundButton = gameplaySound;

        // The same field is reused to subscribe each of the three pause-dialog buttons; only the
        // last component stays in it.
        pausedalogscript = resume.GetComponent<Dailogesbutton>();
        pausedalogscript.Touch_down_click += Button_Resume_OnClick;
        pausedalogscript = mainmenu.GetComponent<Dailogesbutton>();
        pausedalogscript.Touch_down_click += Button_MainMenu_OnClick;
        pausedalogscript = restart.GetComponent<Dailogesbutton>();
        pausedalogscript.Touch_down_click += Button_Restart_OnClick;

        level = Application.loadedLevel;


        Level_BestTime = new int[] { 17, 19, 24, 23, 18, 25, 25, 20, 26, 35, 32, 40, 30, 40, 50, 43, 35, 28, 54, 36 };
        Level_WorstTime = new int[] { 30, 30, 30, 120, 60, 30, 50, 50, 55, 35, 50, 50, 60, 120, 120, 120, 60, 60, 120, 120 };
        CoinDelay_Array = new int[] { 10, 10, 10, 10, 10, 17, 20, 17, 18, 15, 23, 21, 20, 21, 30, 35, 18, 20, 27, 27 };

        // The scene index minus 3 gives the level number, so scene 4 loads "Names/l1".
        levelName = (Texture2D)Resources.Load("Names/l" + (level - 3), typeof(Texture2D));

        Screen.orientation = ScreenOrientation.LandscapeLeft;

        PlayerPrefs.SetFloat("gametime", 2000);

        // Load all the sounds
        this.sound_ignition = (AudioClip)Resources.Load("Sounds/car1", typeof(AudioClip));
        this.sound_win = (AudioClip)Resources.Load("Sounds/win", typeof(AudioClip));
        this.sound_fail = (AudioClip)Resources.Load("Sounds/fail", typeof(AudioClip));
        this.sound_star = (AudioClip)Resources.Load("Sounds/star", typeof(AudioClip));
        this.sound_touch = (AudioClip)Resources.Load("Sounds/click", typeof(AudioClip));
        this.sound_crash = (AudioClip)Resources.Load("Sounds/crash", typeof(AudioClip));
        this.sound_coinMixer = (AudioClip)Resources.Load("Sounds/coins_mixdown5", typeof(AudioClip));
        // BackGroundMusic is a separate AudioSource added here; the sound toggle in Update swaps
        // its clip.
        BackGroundMusic = gameObject.AddComponent<AudioSource>();
        BackGroundMusic.clip = backGroundmusic;
        BackGroundMusic.loop = true;
        BackGroundMusic.playOnAwake = true;
        BackGroundMusic.rolloffMode = AudioRolloffMode.Linear;
        GetComponent<AudioSource>().Play();

        totalcash = PlayerPrefs.GetInt("score", 0);

        PlayerPrefs.SetInt("car1", 1);

        // This is a template object. AddComponent runs GameTimer.Awake at once, so its textures
        // are loaded before CreateGameTimer clones it.
        prefab_game_timer = new GameObject("GameTimer");
        prefab_game_timer.AddComponent<GameTimer>();

        // Durations by scene: scenes 4–5 get 400 s, 6–9 get 700 s, 10–13 get 1000 s, and scene 3
        // gets 20000 s. Any other scene leaves gameTimer null, while Pause, Resume,
        // RestartPassengerTime and SetGameOverWithCrash call it.
        if (Application.loadedLevel >= 4 && Application.loadedLevel <= 5)
        {
            gameTimer = CreateGameTimer(400);
            gameTimer.StartTime();
        }
        if (Application.loadedLevel >= 6 && Application.loadedLevel <= 9)
        {
            gameTimer = CreateGameTimer(700);
            gameTimer.StartTime();
        }
        if (Application.loadedLevel >= 10 && Application.loadedLevel <= 13)
        {
            gameTimer = CreateGameTimer(1000);
            gameTimer.StartTime();
        }

        if (Application.loadedLevel ==3)
        {
            gameTimer = CreateGameTimer(20000);
            gameTimer.StartTime();
        }
        // Deactivating the template keeps its own OnGUI from running. Its duration is zero, so its
        // IsTimeUp would be true on the first call and would end the level.
        prefab_game_timer.SetActive(false);


        // These dialogs are created with new and drawn by calls from this script's OnGUI, which
        // checks each one's isShown.
        gameGUI = new GameGUI();
        help = new control_help();
        help.button_k += button_k;
        gameGUI.MainMenu_Button_Pause_OnClick += MainMenu_Button_Pause_OnClick;

        gameOverDialog = new GameOverDialog();
        gameOverDialog.Button_Restart_OnClick += Button_Restart_OnClick;
        gameOverDialog.Button_MainMenu_OnClick += Button_MainMenu_OnClick;
        gameOverDialog.Button_Next_OnClick += Button_Next_OnClick;

        exitDialog = new ConfirmationExitDialog();
        exitDialog.Exit_Button_Yes_OnClick += Exit_Button_Yes_OnClick;
        exitDialog.Exit_Button_No_OnClick += Exit_Button_No_OnClick;

        restartDialog = new ConfirmationRestartDialog();
        restartDialog.Restart_Button_Yes_OnClick += Restart_Button_Yes_OnClick;
        restartDialog.Restart_Button_No_OnClick += Restart_Button_No_OnClick;

        this.transform.gameObject.AddComponent<SpritesheetAnimation>();
        lifebar = (SpritesheetAnimation)this.transform.gameObject.GetComponent("SpritesheetAnimation");
        lifebar.SetActive(false);

        bg_transparent = (Texture2D)Resources.Load("bg_transparent", typeof(Texture2D));
        skin_font = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Menu", typeof(GUISkin));

        ResetGame();

        // GameTimer finds this object by the "GamePlay" tag when it sends SetGameOverWithCrash.
        this.transform.tag = "GamePlay";



        LoadHintDialog();

        // This sets a scaled label size on the shared skin_font, but OnGUI overwrites the same
        // skin's label size with 50 on every call.
        skin_font.label.fontSize = (int)Utils.getY(20);


        // When "MaxEarning" is 2, the timer is never paused or resumed here. SetGameOverWithCrash
        // then reads Time.timeSinceLevelLoad instead.
        if (PlayerPrefs.GetInt("MaxEarning") != 2)
        {
            isGameStarted = true;
        }

        // Loads the interstitial that the pause handler and the level-end path show.
        MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
    }

    private void button_k()
    {
    }

    void leader_board_submit_score()
    {
        Play_ButtonClickSound();
    }


    /// <summary>
    /// Hides the game-over dialog behind the loading screen. In scene 4 it shows the Licence object
    /// instead, whose Ok click in Update loads scene 5; other scenes go to loadCarUnlockDialog.
    /// </summary>
    private void Button_Next_OnClick()
    {
        loading.SetActive(true);
        Play_ButtonClickSound();
        gameOverDialog.Hide();

        if (Application.loadedLevel == 4)
        {
            Licence.SetActive(true);
            gamegui=false;
            font=false;
            rotate.stopsteer = false;
        }
        else
        {
            loadCarUnlockDialog();
        }

    }

    /// <summary>
    /// Reloads the current scene. Application.LoadLevel takes effect after the current frame, so
    /// the lines below still run on this scene's objects. On the reload, Awake and ResetGame
    /// rebuild the state.
    /// </summary>
    private void Button_Restart_OnClick()
    {
        StartCoroutine(WaitForTime(2));  


        if(Application.loadedLevel!=3)//Not for Tutorial
        {
            psnger.SetActive(true);
            csh.SetActive(true);
            clok.SetActive(true);
        }
        
        MapCamera.SetActive(true);
        
        gamegui = true;
        font = true;
        Application.LoadLevel(Application.loadedLevel);
        Debug.Log("restart is clicked");
        gamegui = true;
        font = true;

        Play_ButtonClickSound();
        // If the level had ended, this pauses the timer and shows the loading screen. Otherwise it
        // only closes the pause dialog.
        if (isGameOver)
        {
            gamegui = true;
            font = true;
             loading.SetActive(true);
            gameOverDialog.Hide();
            gameTimer.Pause();
            StopGameObjects(false);

            Application.LoadLevel(Application.loadedLevel);
        }
        else
        {
            isGamePaused = false;
            gamegui = true;
            font = true;
            pausedalog.SetActive(false);
        }
        // Resume also sets Time.timeScale back to 1, as ResetGame does again on the reload.
        Button_Resume_OnClick();
    }

    /// <summary>
    /// Reloads with no sound and no dialog cleanup; the new scene's Awake rebuilds everything.
    /// </summary>
    private void Restart_Button_Yes_OnClick()
    {
        
        gamegui = true;
        font = true;
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Hides the confirmation, sets dialoguecheck again and shows the pause dialog.
    /// </summary>
    private void Restart_Button_No_OnClick()
    {
        Play_ButtonClickSound();
        restartDialog.Hide();
        dialoguecheck = true;

        pausedalog.SetActive(true);
    }

    /// <summary>
    /// Loads scene 0. The flag assignments after it still run, because the load happens at the end
    /// of the frame.
    /// </summary>
    private void Button_MainMenu_OnClick()
    {
        StartCoroutine(WaitForTime(2));  

        Application.LoadLevel(0);
        gamegui = true;
        font = true;
    }

    /// <summary>
    /// Undoes MainMenu_Button_Pause_OnClick: it shows the HUD objects again, closes the pause
    /// dialog, resumes the timer through ResumeGame and sets timeScale back to 1.
    /// </summary>
    private void Button_Resume_OnClick()
    {
        StartCoroutine(WaitForTime(2));  

        if(Application.loadedLevel!=3)//Not for Tutorial
        {
            psnger.SetActive(true);
            csh.SetActive(true);
            clok.SetActive(true);
        }
        
        MapCamera.SetActive(true);
        
        gamegui = true;
        font = true;
        Play_ButtonClickSound();

        pausedalog.SetActive(false);
        isGamePaused = false;
        ResumeGame();

        Time.timeScale = 1.0f;
    }

    /// <summary>
    /// Freezes play by setting timeScale to 0. It then hides the HUD objects and the map camera,
    /// shows the pause dialog, pauses the timer through PauseGame and shows the interstitial. It is
    /// called from a pause-sprite click and from Escape in Update.
    /// </summary>
    private void MainMenu_Button_Pause_OnClick()
    {

        psnger.SetActive(false);
        csh.SetActive(false);
        clok.SetActive(false);
        MapCamera.SetActive(false);

	gamegui = false;
        font = false;

        Time.timeScale = 0.0f;

        gamegui = false;
        font = false;
        pausedalog.SetActive(true);
        isGamePaused = true;
        print("game paused is true");
        PauseGame();
        MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);

    }

    /// <summary>
    /// Counts exits in "rateus" unless that value is -1, which then stays -1; for example, 2
    /// becomes 3. It saves prefs before loading scene 0 so the counts persist.
    /// </summary>
    private void Exit_Button_Yes_OnClick()
    {
        Play_ButtonClickSound();

        if (PlayerPrefs.GetInt("rateus", 0) != -1)
        {
            PlayerPrefs.SetInt("rateus", PlayerPrefs.GetInt("rateus", 0) + 1);
        }

        PlayerPrefs.SetInt("ad_flag", 2);
        PlayerPrefs.Save();
        Application.LoadLevel(0);
    }

    private void Exit_Button_No_OnClick()
    {
        dialoguecheck = true;

        Play_ButtonClickSound();
        exitDialog.Hide();

        pausedalog.SetActive(true);
    }

    /// <summary>
    /// PauseGame and ResumeGame skip the timer under the same "MaxEarning" check, so its Pause and
    /// Resume calls stay paired.
    /// </summary>
    private void PauseGame()
    {
        if (PlayerPrefs.GetInt("MaxEarning") != 2)
        {
            gameTimer.Pause();
        }
        StopGameObjects(true);
    }

    private void ResumeGame()
    {
        if (PlayerPrefs.GetInt("MaxEarning") != 2)
        {
            gameTimer.Resume();
        }
        StopGameObjects(false);
    }

    public void StopGameObjects(bool stop)
    {
    }

    private void RateUs_Button_Sure_OnClick()
    {
        Play_ButtonClickSound();

    }

    private void Button_Continue_OnClick()
    {
        Play_ButtonClickSound();

    }

    /// <summary>
    /// Restarts the countdown from zero, but only when the "passengers" pref is non-zero. StartTime
    /// calls reset itself, so the timer's pause totals are cleared as well.
    /// </summary>
    public void RestartPassengerTime()
    {
        if (PlayerPrefs.GetInt("passengers") != 0)
        {
            gameTimer.reset();
            gameTimer.StartTime();
        }
    }

   /// <summary>
   /// Ends the level. A val of 1 takes the completed path and 2 the time-up path that GameTimer
   /// sends; any other value only stores the time, vibrates and saves. The time is stored as
   /// seconds and as minutes plus seconds, so 135 gives "135 sec", mm 2 and ss 15.
   /// </summary>
   public void SetGameOverWithCrash(int val)
    {
        int lastScore;
        if (PlayerPrefs.GetInt("MaxEarning") != 2)
        {
            lastScore = gameTimer.GetElapsedTime();
        }
        else
        {
            // Scene time since level load, which stops while paused at timeScale 0.
            lastScore = (int)Time.timeSinceLevelLoad;
        }
        string time = lastScore + " sec";

        int mm = lastScore / 60;
        int ss = lastScore % 60;

        PlayerPrefs.SetString("time", time);
        PlayerPrefs.SetInt("mm", mm);
        PlayerPrefs.SetInt("ss", ss);

        Handheld.Vibrate();
        bool levelEnded = false;
        if (val == 1)
        {
            Debug.Log("here");
            StartCoroutine(WaitForTime(2));  
		
            csh.SetActive(false);
            psnger.SetActive(false);
            clok.SetActive(false);
            MapCamera.SetActive(false);
            // waitForDialog sets timeScale to 0 two seconds later. WaitForSeconds counts scaled
            // time, so this only happens if timeScale stays above 0 until then.
            StartCoroutine(waitForDialog(2));

            TaskCompleteDialog.SetActive(true);

            // For scene 13 and scene 3, the dialog's third child in hierarchy order is hidden.
            if(Application.loadedLevel==13 || Application.loadedLevel ==3){
                TaskCompleteDialog.transform.GetChild(2).gameObject.SetActive(false);
            }
            pause_sprite.SetActive(false);
            
            // This stores the next level number unless more levels are open already. For example,
            // finishing scene 4 (level 1) stores 2.
            PlayerPrefs.SetInt("levels", System.Math.Max(PlayerPrefs.GetInt("levels"), Application.loadedLevel + 1 - 3));

            // isGameOver stops GameTimer from sending another time-up and makes both OnGUI methods
            // draw their end-of-level labels.
            isGameOver = true;
            isGamePaused = true;

            if (PlayerPrefs.GetInt("MaxEarning") != 2)
            {
                gameTimer.Pause();
            }
            GetComponent<AudioSource>().PlayOneShot(this.sound_win);

            isGameOver = true;
            isCrashed = false;

            levelEnded = true;

        }
        else if (val == 2)
        {
            // On the time-up path, the timer is paused without the "MaxEarning" check, isCrashed
            // is set, and StopGameObjects is called.
            StartCoroutine(WaitForTime(2));  

            TimesUpDialog.SetActive(true);
             csh.SetActive(false);
            psnger.SetActive(false);
            clok.SetActive(false);
            MapCamera.SetActive(false);
            pause_sprite.SetActive(false);
            isGameOver = true;
            isGamePaused = true;
            isCrashed = true;

            isGameOver = true;
            gameTimer.Pause();
            GetComponent<AudioSource>().PlayOneShot(this.sound_fail);

            StopGameObjects(true);
            levelEnded = true;
        }

        // The interstitial is shown only after one of the two end paths, and only on Android.
        if (levelEnded && Application.platform == RuntimePlatform.Android) {

            MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);

        }
        PlayerPrefs.Save();
    }


    /// <summary>
    /// Update keeps running at timeScale 0, so Escape and the raycast clicks below still work while
    /// paused.
    /// </summary>
    void Update()
    {
        // Escape pauses only during play; once isGameOver is set, it is ignored.
        if (!isGameOver && Input.GetKeyDown(KeyCode.Escape))
        {
            MainMenu_Button_Pause_OnClick();
              psnger.SetActive(false);
            csh.SetActive(false);
            clok.SetActive(false);
            MapCamera.SetActive(false);

	         gamegui = false;
             font = false;

            Time.timeScale = 0.0f;  
        }


        // One ray goes from hcamera through the pointer, and each block below hit-tests it on a
        // left-button press. A click on Ok counts only in scene 4, where Button_Next showed the
        // Licence screen.
        Ray ray = hcamera.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {

            if (Input.GetMouseButtonDown(0))
            {
                if (hit.collider.gameObject == Ok && Application.loadedLevel==4)
                {

                    Play_ButtonClickSound();

                    Application.LoadLevel(Application.loadedLevel + 1);
                }
                // ne, me and re load the next scene, scene 0 and the current scene. timesme and
                // timesre do the same for the time-up dialog.
                if (hit.collider.gameObject == ne)
                {

                    StartCoroutine(WaitForTime(2));  

                    Application.LoadLevel(Application.loadedLevel + 1);
                }
                if (hit.collider.gameObject == me)
                {
                    Play_ButtonClickSound();

                    StartCoroutine(WaitForTime(2));  

                    Application.LoadLevel(0);
                }
                if (hit.collider.gameObject == re)
                {
                    Play_ButtonClickSound();

                    StartCoroutine(WaitForTime(2));  

                    Application.LoadLevel(Application.loadedLevel);
                }
                if (hit.collider.gameObject == timesme)
                {
                    Play_ButtonClickSound();

                    StartCoroutine(WaitForTime(2));  

                    Application.LoadLevel(0);
                }
                if (hit.collider.gameObject == timesre)
                {
                    Play_ButtonClickSound();

                    StartCoroutine(WaitForTime(2));  

                    Application.LoadLevel(Application.loadedLevel);
                }
            }
        }

        if (Physics.Raycast(ray, out hit))
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (hit.collider.gameObject == pause_sprite)
                {
                    Debug.DrawLine(transform.position, hit.point, Color.red);
                    Debug.Log("i am clicked");
                    MainMenu_Button_Pause_OnClick();


                }

            }

        }


        if (Physics.Raycast(ray, out hit))
        {

            if (Input.GetMouseButtonDown(0))
            {
                // Turning music off clears BackGroundMusic's clip rather than stopping it. Turning
                // it on restores the clip, calls Play and swaps the sprite back.
                if (hit.collider.gameObject == soundButton)
                {
                    if (!soundOff)
                    {

                        BackGroundMusic.clip = null;
                        soundButton.GetComponent<SpriteRenderer>().sprite = soundButtonSprite2;
                        soundOff = true;
                    }
                    else
                    {
                        BackGroundMusic.clip = backGroundmusic;
                        GetComponent<AudioSource>().Play();
                        soundOff = false;

                        soundButton.GetComponent<SpriteRenderer>().sprite = soundButtonSprite1;
                    }


                }

            }

        }


    }

    /// <summary>
    /// Clones the template so each timer has its own state, then sets its duration. SetTimeDuration
    /// uses the timebar texture that the clone's Awake loaded.
    /// </summary>
    GameTimer CreateGameTimer(int delay)
    {

        GameObject obj = Instantiate(prefab_game_timer, Vector3.zero, Quaternion.identity) as GameObject;
        GameTimer timer = (GameTimer)obj.GetComponent("GameTimer");

        timer.SetTimeDuration(delay);

        return timer;

    }

    /// <summary>
    /// Draws the rupees and passengers counters from PlayerPrefs on every GUI event. During play
    /// they are at the top right and hidden in scene 3; after the level ends, only rupees is drawn.
    /// Each shown dialog is then drawn over a full-screen bg_transparent texture.
    /// </summary>
    void OnGUI()
    {

            GUI.skin = skin_font;

            GUI.skin.label.fontSize = 50;

        if (isGameOver)
        {
            GUI.Label(new Rect(Utils.getX(320), Utils.getY(225), 200, 100), "" + PlayerPrefs.GetInt("rupees"));
        }
        else
        {
            if (Application.loadedLevel != 3)
            {
                GUI.Label(new Rect(Utils.getX(720), Utils.getY(88), 200, 100), "" + PlayerPrefs.GetInt("rupees"));
                GUI.Label(new Rect(Utils.getX(720), Utils.getY(125), 200, 100), "" + PlayerPrefs.GetInt("passengers"));
            }

        }


        // A lower depth draws in front, so these dialogs sit above the GameTimer bar, which uses
        // depth 2.
        GUI.depth = 1;

        if (gameOverDialog.isShown)
        {

            Debug.LogWarning("gameOverDialog");

            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg_transparent);
            gameOverDialog.OnGUI();

        }


        if (exitDialog.isShown)
        {

            Debug.LogWarning("exitDialog");
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg_transparent);
            exitDialog.OnGUI();

        }

        if (restartDialog.isShown)
        {
            Debug.LogWarning("restartDialog");
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg_transparent);
            restartDialog.OnGUI();

        }

    }

    void LoadHintDialog()
    {
    }


    private void loadCarUnlockDialog()
    {
    }


    public void UnlockCar_Yes_OnClick()
    {
    }


    public void UnlockCar_No_OnClick()
    {
        unlockCarDialog.Hide();
        Play_ButtonClickSound();
    }


    private void GUI_CarUnlock()
    {
    }

    /// <summary>
    /// PlayOneShot on the first AudioSource plays the click over any current clip instead of
    /// replacing it.
    /// </summary>
    void Play_ButtonClickSound()
    {

        GetComponent<AudioSource>().PlayOneShot(sound_touch);

    }

    /// <summary>
    /// This only waits. StartCoroutine returns at once, so lines after each call to it run without
    /// delay.
    /// </summary>
    IEnumerator WaitForTime(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
    }

    /// <summary>
    /// After the wait, this freezes the game by setting timeScale to 0, while leaving the dialog
    /// that SetGameOverWithCrash showed on screen.
    /// </summary>
    IEnumerator waitForDialog(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        Time.timeScale = 0.0f;
    }


}
