/*
 * Checks the level-selection scene that the program opens on. Each test gets a fresh Session,
 * drives the host with text commands (pref, load, click, wait, escape) and then reads which
 * objects are active, what the engine printed and what PlayerPrefs holds. The lock numbers show
 * which levels the saved "levels" value still closes.
 */
using UnityEngine;
using Xunit;

public class LevelSelectionTests : Session
{
    /// <summary>
    /// Lists the numbers of lock1 to lock10 whose own active flag is set, e.g. "2 3 4 5 6 7 8 9 10"
    /// when only level 1 is open.
    /// </summary>
    string ShownLocks()
    {
        string shown = "";
        for (int i = 1; i <= 10; i++)
        {
            shown += host.Object("lock" + i).activeSelf ? i + " " : "";
        }
        // Trim drops the space left after the last number.
        return shown.Trim();
    }

    [Fact]
    public void Opening_shows_the_modes_and_locks_the_levels_past_the_saved_progress()
    {
        Assert.Contains("ads: show interstitial-on-start", opened);
        Assert.Equal("Modes", Shown("Modes", "CareerMode"));
        Assert.Equal("2 3 4 5 6 7 8 9 10", ShownLocks());

        // Saved progress counts only after scene 2 loads again; with levels 3, lock4 is the first
        // shown.
        Run("pref levels 3", "load 2");
        Assert.Equal("4 5 6 7 8 9 10", ShownLocks());
    }

    [Fact]
    public void Career_mode_shows_the_levels_and_back_to_mode_selection_returns()
    {
        Run("click CareerModeButton");
        Assert.Equal("CareerMode level1", Shown("Modes", "CareerMode", "level1"));
        Run("click BackToModeSelection");
        Assert.Equal("Modes", Shown("Modes", "CareerMode", "level1"));
    }

    [Fact]
    public void An_open_level_loads_its_scene_with_the_selected_car_and_a_locked_one_loads_nothing()
    {
        // Level 2 is still locked here, so the click stays in scene 2 and stores no "level".
        Run("pref selected_car car3", "click CareerModeButton", "click level2");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(0, PlayerPrefs.GetInt("level"));

        // Level 1 stores and loads scene 4.
        string output = Run("click level1");
        Assert.Equal(4, PlayerPrefs.GetInt("level"));
        Assert.Contains("scene 4 loaded", output);
        // The car saved in selected_car is the only car shown in the level.
        Assert.Equal("car3", Shown("car1", "car2", "car3", "car4", "car5"));
    }

    [Fact]
    public void Back_and_free_mode_leave_for_their_scenes()
    {
        // A level left from its pause menu keeps the time scale at 0; the back button still leaves
        // after its delay.
        Run("pref selected_car car1", "load 4", "escape", "click mainmenu", "load 2");
        // The host prints this line for a scene it lacks, which proves the request was made.
        Assert.Contains("scene 1 is not part of this program", Run("click Backbutton", "wait 0.5"));
        Run("load 2");
        // The name is asserted exactly as the click requests it.
        Assert.Contains("scene FreeModee is not part of this program", Run("click FreeMode"));
    }

    [Fact]
    public void Dialog_ok_button_hides_the_level_dialog_and_shows_the_levels()
    {
        // Nothing in these scripts shows the level dialog; another screen's script would.
        host.Object("leveldialog").SetActive(true);
        host.Object("dialogOkButton").SetActive(true);
        // Only CareerMode and its back button stay shown afterwards.
        Run("click dialogOkButton");
        Assert.Equal("CareerMode BackToModeSelection", Shown("leveldialog", "dialogOkButton", "CareerMode", "BackToModeSelection"));
    }
}
