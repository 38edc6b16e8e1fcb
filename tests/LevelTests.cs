/*
 * Checks a level scene: the chosen car, the countdown, pausing, sound, time-up, task-complete and
 * the timer's own arithmetic. The constructor saves car2 before any test loads a level; tests then
 * load a scene, pass time with wait, click objects and send messages such as SetGameOverWithCrash.
 * GUI.drawn holds the labels of the last frame, ending with the countdown as "elapsed/limit".
 */
using UnityEngine;
using Xunit;

public class LevelTests : Session
{
    public LevelTests()
    {
        Run("pref selected_car car2");
    }

    /// <summary>
    /// The countdown's label, which GameTimer draws after the level controller's labels.
    /// </summary>
    static string Countdown()
    {
        return GUI.drawn[GUI.drawn.Count - 1];
    }

    GameTimer Timer()
    {
        return host.Object("GameTimer(Clone)").GetComponent<GameTimer>();
    }

    [Fact]
    public void Starting_a_level_keeps_the_selected_car_follows_it_and_counts_down()
    {
        string output = Run("load 4", "wait 3");
        Assert.Equal("car2", Shown("car1", "car2", "car3", "car4", "car5"));
        Assert.Same(host.Object("car2").transform.FindChild("MainPivot"), host.Object("GamePlay").GetComponent<SmoothFollow>().target);
        Assert.Equal("psnger csh clok", Shown("psnger", "csh", "clok"));
        Assert.Contains("audio: plays music in a loop", output);
        // Three seconds into scene 4 the countdown reads 3 of its 400.
        Assert.Equal(new[] { "0", "0", "3/400" }, GUI.drawn);
    }

    [Fact]
    public void Countdown_length_follows_the_scene_and_the_tutorial_shows_no_hud()
    {
        // Limits seen: scene 5 has 400, 9 has 700, 10 has 1000; scene 3 draws nothing.
        Run("load 5");
        Assert.Equal("0/400", Countdown());
        Run("load 9");
        Assert.Equal("0/700", Countdown());
        Run("load 10");
        Assert.Equal("0/1000", Countdown());
        Run("load 3");
        Assert.Empty(GUI.drawn);
        Assert.Equal("", Shown("psnger", "csh", "clok"));
    }

    [Fact]
    public void Pausing_stops_the_countdown_until_resume_and_restart_or_main_menu_leave()
    {
        // Pausing at 2 s sets timeScale to 0, so the 5 s wait adds nothing.
        string output = Run("load 4", "wait 2", "click pause_sprite", "wait 5");
        Assert.Equal("pausedalog", Shown("pausedalog", "psnger", "csh", "clok", "MapCamera"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("ads: show interstitial-on-selection", output);
        Assert.Equal("2/400", Countdown());

        // After resume, 1 s more gives 3/400.
        Run("click resume", "wait 1");
        Assert.Equal("psnger csh clok MapCamera", Shown("pausedalog", "psnger", "csh", "clok", "MapCamera"));
        Assert.Equal("3/400", Countdown());

        Run("escape");
        Assert.True(Shown("pausedalog"));
        // Restart reloads scene 4 and sets timeScale back to 1.
        Assert.Contains("scene 4 loaded", Run("click restart"));
        Assert.Equal(1, Time.timeScale);

        Run("escape");
        Assert.Contains("scene 0 is not part of this program", Run("click mainmenu"));
        // A fresh load starts the countdown at 0 again.
        Run("load 4", "wait 1");
        Assert.Equal("1/400", Countdown());
    }

    [Fact]
    public void Sound_button_turns_the_music_off_and_on()
    {
        // The first click clears the clip and shows sound2; the second plays music again and shows
        // sound1.
        Run("load 4", "click gameplaySound");
        AudioSource music = host.Object("GamePlay").GetComponent<AudioSource>();
        SpriteRenderer button = host.Object("gameplaySound").GetComponent<SpriteRenderer>();
        Assert.Null(music.clip);
        Assert.Equal("sound2", button.sprite.name);

        Assert.Contains("audio: plays music", Run("click gameplaySound"));
        Assert.Equal("sound1", button.sprite.name);
    }

    [Fact]
    public void Time_up_shows_its_dialog_and_stores_the_time()
    {
        // Nothing happens at 399.9 s; the 0.1 s that reaches 400 opens the dialog.
        Run("load 4", "wait 399.9");
        Assert.False(Shown("TimesUpDialog"));
        string output = Run("wait 0.1");
        Assert.Equal("TimesUpDialog", Shown("TimesUpDialog", "psnger", "csh", "clok", "pause_sprite"));
        Assert.Contains("audio: plays fail once", output);
        Assert.Contains("vibration", output);
        // 400 s is stored as 6 minutes and 40 seconds.
        Assert.Equal("400 sec 6 40", PlayerPrefs.GetString("time") + " " + PlayerPrefs.GetInt("mm") + " " + PlayerPrefs.GetInt("ss"));

        Assert.Contains("scene 4 loaded", Run("click timesre"));
        Assert.False(Shown("TimesUpDialog"));
        Assert.Contains("scene 0 is not part of this program", Run("send SetGameOverWithCrash 2", "click timesme"));
    }

    [Fact]
    public void Task_done_unlocks_the_next_level_keeps_later_progress_freezes_and_its_buttons_go_on()
    {
        // Finishing level 1 after 10 s saves levels 2 and "10 sec".
        string output = Run("load 4", "wait 10", "send SetGameOverWithCrash 1");
        Assert.Equal("TaskCompleteDialog ne", Shown("TaskCompleteDialog", "ne", "psnger", "pause_sprite"));
        Assert.Contains("audio: plays win once", output);
        Assert.Equal(2, PlayerPrefs.GetInt("levels"));
        Assert.Equal("10 sec", PlayerPrefs.GetString("time"));
        // Two seconds later the level is frozen with timeScale 0.
        Run("wait 2");
        Assert.Equal(0, Time.timeScale);

        // The next button loads scene 5, whose countdown starts from 0.
        Run("click ne", "wait 1");
        Assert.Equal(5, Application.loadedLevel);
        Assert.Equal("1/400", Countdown());
        Assert.Contains("scene 5 loaded", Run("send SetGameOverWithCrash 1", "click re"));
        Assert.Contains("scene 0 is not part of this program", Run("send SetGameOverWithCrash 1", "click me"));

        // Finishing scene 5 raised levels to 3; the tutorial's finish leaves that value, so lock3
        // stays hidden.
        Run("load 3", "send SetGameOverWithCrash 1", "load 2");
        Assert.False(host.Object("lock3").activeSelf);
    }

    [Fact]
    public void Last_level_and_tutorial_hide_the_next_button()
    {
        // Scene 13 and the tutorial show restart and menu but not next.
        Run("load 13", "send SetGameOverWithCrash 1");
        Assert.Equal("TaskCompleteDialog re me", Shown("TaskCompleteDialog", "re", "me", "ne"));
        Run("load 3", "send SetGameOverWithCrash 1");
        Assert.Equal("TaskCompleteDialog re me", Shown("TaskCompleteDialog", "re", "me", "ne"));
    }

    [Fact]
    public void Passenger_time_restarts_the_countdown_only_with_passengers()
    {
        // With no saved passengers the message changes nothing: 5 + 1 gives 6.
        Run("load 4", "wait 5", "send RestartPassengerTime", "wait 1");
        Assert.Equal("6/400", Countdown());
        // With passengers 3 the countdown restarts, so 1 s later it reads 1.
        Run("pref passengers 3", "send RestartPassengerTime", "wait 1");
        Assert.Equal("1/400", Countdown());
    }

    [Fact]
    public void Countdown_skips_its_pause_and_resets_when_moved_past_now_or_below_zero()
    {
        Run("load 4", "wait 10");
        GameTimer timer = Timer();
        timer.Pause();
        Run("wait 5");
        timer.Resume();
        Run("wait 1");
        // The 5 paused seconds are skipped: 10 + 1 = 11.
        Assert.Equal(11, timer.GetElapsedTime());

        // Increment(4) takes 4 off: 11 becomes 7; Increment(20) would go below zero, so it reads
        // 0.
        timer.Increment(4);
        Assert.Equal(7, timer.GetElapsedTime());
        timer.Increment(20);
        Assert.Equal(0, timer.GetElapsedTime());

        Run("wait 2");
        // Two seconds later, Decrement(3) gives 2 + 3 = 5; Decrement(20) resets to 0 rather than
        // 25.
        timer.Decrement(3);
        Assert.Equal(5, timer.GetElapsedTime());
        timer.Decrement(20);
        Assert.Equal(0, timer.GetElapsedTime());
    }

    [Fact]
    public void With_max_earning_2_the_pause_leaves_the_countdown_and_the_end_stores_the_level_time()
    {
        // With MaxEarning 2 the pause leaves the timer running, and the 1 s before loading is not
        // counted in "3 sec".
        Run("pref MaxEarning 2", "wait 1", "load 4", "wait 3", "click pause_sprite");
        Assert.False(Timer().isPaused);
        Run("click resume", "send SetGameOverWithCrash 1");
        Assert.Equal("3 sec", PlayerPrefs.GetString("time"));
    }
}
