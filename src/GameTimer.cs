/*
 * Counts seconds from a start point, minus time spent paused, and reports time-up once per
 * duration window. GamePlayScript clones it, sets the duration, and calls Pause and Resume around
 * its own pause menu. OnGUI polls IsTimeUp on every GUI event and draws the elapsed seconds
 * against the level's total.
 */
using UnityEngine;

/// <summary>
/// Countdown measured as time since start minus paused time. When the duration passes, it
/// tells the "GamePlay" object that time is up.
/// </summary>
public class GameTimer : MonoBehaviour
{
    /// <summary>
    /// Holds a copy of the elapsed seconds, refreshed on every OnGUI call.
    /// </summary>
    public static int UniversalTime;

    /// <summary>
    /// start is the scene time when counting began; startTime is the elapsed mark where the current
    /// duration window began.
    /// </summary>
    private double start;
    private double startTime;
    private double seconds;
    private bool isStarted;

    private double start_paused_seconds;
    private double paused_seconds;
    public bool isPaused = false;

    private float timeDelay;
    private float offsetx;


    public Texture2D texture_gameplay_timebar_clock;
    public Texture2D texture_gameplay_timebar;
    public Texture2D texture_gameplay_timerbar_back;

    private Rect timebar_rect;

    public GUISkin TimerShow;

    public bool isComplete = true;

    void Awake()
    {


        texture_gameplay_timebar_clock = (Texture2D)Resources.Load("GamePlay/timebar_clock", typeof(Texture2D));
        texture_gameplay_timebar = (Texture2D)Resources.Load("GamePlay/timebar", typeof(Texture2D));
        texture_gameplay_timerbar_back = (Texture2D)Resources.Load("GamePlay/timebar_back", typeof(Texture2D));
        TimerShow = (GUISkin)Resources.Load("GUISkins/Game Play/TimerSkin", typeof(GUISkin));

        timebar_rect = new Rect(Utils.getX(522), Utils.getY(22), Utils.getX(texture_gameplay_timebar.width), Utils.getX(texture_gameplay_timebar.height));





    }

    public void ResetTime()
    {

        timebar_rect.width = Utils.getX(texture_gameplay_timebar.width);
        start = Time.timeSinceLevelLoad;
    }

    private void OnGUI()
    {

        GUI.depth = 2;

        GUI.skin = TimerShow;
        TimerShow.label.fontSize = (int)Utils.getX(22);

        GameTimer.UniversalTime = (int)seconds;

        // This runs on every GUI event, and the isGameOver check stops repeated sends once the
        // level has ended. isComplete stays false afterwards, which hides the running label.
        if (IsTimeUp() && GamePlayScript.isGameOver == false)
        {

            isComplete = false;

            GameObject.FindGameObjectWithTag("GamePlay").SendMessage("SetGameOverWithCrash", 2);

        }

        if (GamePlayScript.isGameOver)
        {
            GUI.Label(new Rect(Utils.getX(500), Utils.getY(225), Utils.getX(100), Utils.getY(60)), "" + (int)seconds);

        }
        else if (isComplete)
        {

            // The totals shown match the durations GamePlayScript picks for these scene ranges.
            if (Application.loadedLevel >= 4 && Application.loadedLevel <= 5)
            {

                GUI.Label(new Rect(Utils.getX(700), Utils.getY(180), Utils.getX(100), Utils.getY(60)), "" + (int)seconds + "/400");

            }
            if (Application.loadedLevel >= 6 && Application.loadedLevel <= 9)
            {
                GUI.Label(new Rect(Utils.getX(700), Utils.getY(180), Utils.getX(100), Utils.getY(60)), "" + (int)seconds + "/700");
            }
            if (Application.loadedLevel >= 10 && Application.loadedLevel <= 13)
            {
                GUI.Label(new Rect(Utils.getX(700), Utils.getY(180), Utils.getX(100), Utils.getY(60)), "" + (int)seconds + "/1000");
            }

        }


    }

    public void reset()
    {
        ResetTime();
        isStarted = false;

        isPaused = false;
        start_paused_seconds = 0;
        paused_seconds = 0;
        start = Time.timeSinceLevelLoad;
        startTime = 0;
    }

    public void StartTime()
    {
        reset();
        startTime = 0;
        start = Time.timeSinceLevelLoad;
        isStarted = true;
    }

    /// <summary>
    /// Calling Pause twice before Resume moves the pause start, so the earlier paused stretch
    /// counts as elapsed time.
    /// </summary>
    public void Pause()
    {
        start_paused_seconds = Time.timeSinceLevelLoad;
        isPaused = true;
    }

    public void Resume()
    {
        isPaused = false;
        // The pause length is added up so that GetElapsedTime and IsTimeUp skip it. Resume is
        // expected to follow a matching Pause.
        paused_seconds += (Time.timeSinceLevelLoad - start_paused_seconds);
    }

    public void SetTimeDuration(float t)
    {
        timeDelay = t;
        // Bar pixels per second; for example, a 200-pixel bar over 400 s gives 0.5.
        offsetx = texture_gameplay_timebar.width / timeDelay;
    }

    /// <summary>
    /// Moving start later takes t off the elapsed time; if that puts start in the future, the timer
    /// resets instead.
    /// </summary>
    public void Increment(float t)
    {
        start += t;
        if (start > Time.timeSinceLevelLoad)
        {
            reset();
        }

    }

    /// <summary>
    /// Moving start earlier adds t to the elapsed time; if start drops below zero, the timer
    /// resets.
    /// </summary>
    public void Decrement(float t)
    {

        start -= t;
        if (start < 0)
        {
            reset();
        }
    }

    /// <summary>
    /// While paused, this returns the last value computed before the pause, which does not advance.
    /// </summary>
    public int GetElapsedTime()
    {
        if (isPaused == false)
        {
            seconds = Time.timeSinceLevelLoad - start - paused_seconds;
            return (int)seconds;
        }
        return (int)seconds;
    }

    public bool IsTimeUp()
    {
        if (isPaused == false)
        {
            seconds = Time.timeSinceLevelLoad - start - paused_seconds;
            // For example, with a 400 s delay and 30 s paused, this fires 430 s after start.
            // startTime then moves there, so the next window starts anew.
            if (seconds - startTime >= timeDelay)
            {
                startTime = seconds;
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }
}
