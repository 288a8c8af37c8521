/*
 * Drives the menu, pause, cheat and scene-transition components through simulated frames, key
 * presses and button clicks, then checks time scale, panel visibility, UI selection, colours and
 * the active scene name. Each test builds its objects on the fresh "Level" scene that SceneTest
 * opens, so an assertion that the scene is still "Level" means no load has happened yet. Buttons
 * are clicked by invoking onClick directly, so no pointer events are involved, and quitting is
 * detected through Application.quitting.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 30 to 36: menus, UI, cheats and scene flow.</summary>
public class MenusTests : SceneTest
{
    static string Scene => SceneManager.GetActiveScene().name;
    /// <summary>
    /// Reads the current EventSystem's selection, so tests that use it create an "EventSystem"
    /// object first.
    /// </summary>
    static GameObject Selected => EventSystem.current.currentSelectedGameObject;
    static void Click(Button button) => button.onClick.Invoke();

    /// <summary>
    /// Reports whether act raised Application.quitting; the handler is removed before returning so
    /// repeated calls never pile up listeners.
    /// </summary>
    static bool Quits(Action act)
    {
        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        act();
        Application.quitting -= onQuit;
        return quit;
    }

    /// <summary>
    /// Builds a pause menu with hidden pause and prompt panels and all seven buttons wired.
    /// </summary>
    PauseMenu Pause()
    {
        Obj<EventSystem>("EventSystem");
        var menu = Obj<PauseMenu>("Pause");
        (menu.PauseGameObject, menu.ConfirmationGameObject) = (Hidden("Panel"), Hidden("Prompt"));
        (menu.ResumeButton, menu.QuitButton, menu.MenuButton, menu.LevelButton) = (Obj<Button>("Resume"), Obj<Button>("Quit"), Obj<Button>("Menu"), Obj<Button>("Level"));
        (menu.RestartButton, menu.NoButton, menu.YesButton) = (Obj<Button>("Restart"), Obj<Button>("No"), Obj<Button>("Yes"));
        // One step lets the menu run a frame with its fields set before any key is pressed.
        Engine.Step();
        return menu;
    }

    [Fact]
    public void Pause_EscapePausesAndResumeUnpauses()
    {
        var menu = Pause();
        Press(KeyCode.Escape);
        // Escape must both freeze time (timeScale 0) and show the panel, with Resume taking focus.
        Assert.Equal((0f, true), (Time.timeScale, menu.PauseGameObject.activeSelf));
        Assert.Equal(menu.ResumeButton.gameObject, Selected);
        Click(menu.ResumeButton);
        Assert.Equal((1f, false), (Time.timeScale, menu.PauseGameObject.activeSelf));
    }

    [Fact]
    public void Pause_PromptFocusesNoAndGivesFocusBack()
    {
        var menu = Pause();
        Press(KeyCode.Escape);
        Click(menu.QuitButton);
        // Escape while the Quit prompt is open closes only the prompt: the pause panel stays up
        // and focus returns to Quit.
        Press(KeyCode.Escape);
        Assert.Equal((false, true), (menu.ConfirmationGameObject.activeSelf, menu.PauseGameObject.activeSelf));
        Assert.Equal(menu.QuitButton.gameObject, Selected);
        // Every opener must show the prompt with No focused, and No must hide it and hand focus
        // back to that same opener.
        foreach (var opener in new[] { menu.QuitButton, menu.MenuButton, menu.LevelButton, menu.RestartButton })
        {
            Click(opener);
            Assert.True(menu.ConfirmationGameObject.activeSelf);
            Assert.Equal(menu.NoButton.gameObject, Selected);
            Click(menu.NoButton);
            Assert.False(menu.ConfirmationGameObject.activeSelf);
            Assert.Equal(opener.gameObject, Selected);
        }
        Press(KeyCode.Escape);
        Assert.Equal((1f, false), (Time.timeScale, menu.PauseGameObject.activeSelf));
    }

    [Fact]
    public void Pause_YesQuitsOrLoads()
    {
        var menu = Pause();
        Assert.True(Quits(() => { Click(menu.QuitButton); Click(menu.YesButton); }));
        // Restart comes first because it expects "Level", the scene active before any load; later
        // openers expect their fixed scene names.
        var openers = new (Func<PauseMenu, Button>, string)[] { (m => m.RestartButton, "Level"), (m => m.MenuButton, "MainMenu"), (m => m.LevelButton, "LevelSelect") };
        foreach (var (opener, scene) in openers)
        {
            menu = Pause();
            // Time is frozen by hand so the check below proves that Yes restores timeScale to 1
            // before loading.
            Time.timeScale = 0;
            Click(opener(menu));
            Click(menu.YesButton);
            Assert.Equal((scene, 1f), (Scene, Time.timeScale));
            // Unity's overloaded == reports a destroyed object as null, so this shows the load
            // removed the menu.
            Assert.True(menu == null);
        }
    }

    [Fact]
    public void QuitPrompt_NoHidesAndYesQuits()
    {
        Obj<EventSystem>("EventSystem");
        var prompt = Obj<QuitConfirmation>("Prompt");
        (prompt.NoButton, prompt.YesButton, prompt.QuitButton) = (Obj<Button>("No"), Obj<Button>("Yes"), Obj<Button>("Quit"));
        prompt.ConfirmationGameObject = Hidden("Panel");
        Engine.Step();
        Click(prompt.QuitButton);
        Assert.Equal((true, prompt.NoButton.gameObject), (prompt.ConfirmationGameObject.activeSelf, Selected));
        Click(prompt.NoButton);
        Assert.Equal((false, prompt.QuitButton.gameObject), (prompt.ConfirmationGameObject.activeSelf, Selected));
        Assert.True(Quits(() => Click(prompt.YesButton)));
        // QuitGame needs no setup: calling ClickExit alone must raise the quit event.
        Assert.True(Quits(() => Obj<QuitGame>("Exit").ClickExit()));
    }

    [Fact]
    public void SceneFlow_MenuLevelsAndEscBack()
    {
        var menu = Obj<MenuController>("Menu");
        menu.LoadLv1();
        Assert.Equal("1", Scene);
        menu.LoadLv2();
        Assert.Equal("2", Scene);
        menu.LoadLv3();
        Assert.Equal("3", Scene);
        foreach (var key in new[] { KeyCode.Escape, KeyCode.Joystick1Button1 })
        {
            // Each pass creates a fresh EscBack in the scene just loaded, with a target unique to
            // the key, e.g. "TitleEscape".
            Obj<EscBack>("Back").leveltoload = "Title" + key;
            // The step lets the new component run a frame before the key is read.
            Engine.Step();
            Press(key);
            Assert.Equal("Title" + key, Scene);
        }
    }

    [Fact]
    public void ScreenSwitch_FadesPlaysAndLoadsAfterADelay()
    {
        var screen = Obj<ScreenSwitch>("Switch");
        (screen.fade, screen.HayRoll) = (Obj<Animator>("Fade").gameObject, Obj<AudioSource>("Sound"));
        Engine.Step();
        screen.SwitchScreen("Map");
        Assert.True(ScreenSwitch.FadeOut.GetBool("FadeNow") && screen.HayRoll.isPlaying);
        // Seconds(1.2f) is 61 steps, about 1.22 s, and the scene must not have changed yet.
        Seconds(1.2f);
        Assert.Equal("Level", Scene);
        Seconds(0.1f);
        // Six more steps bring the total to 67, about 1.34 s, so the load lands between 1.22 s and
        // 1.34 s, and the fade flag is cleared by then.
        Assert.Equal(("Map", false), (Scene, ScreenSwitch.FadeOut.GetBool("FadeNow")));
    }

    [Fact]
    public void SplashFade_FadesInAndOutThenLoads()
    {
        var splash = Obj<SplashFade>("Splash");
        (splash.splashImage, splash.loadLevel) = (Obj<Image>("Logo"), "Title");
        (splash.waitTime, splash.fadeInTime, splash.fadeOutTime) = (1, 0.5f, 0.5f);
        Engine.Step();
        // After the first frame the logo must start fully transparent.
        Assert.Equal(0f, splash.splashImage.canvasRenderer.GetAlpha());
        // 31 steps (about 0.62 s) passes the 0.5 s fade-in, so alpha reaches 1.
        Seconds(0.6f);
        Assert.Equal(1f, splash.splashImage.canvasRenderer.GetAlpha());
        Seconds(1);
        // At 83 steps (about 1.66 s) the logo has faded out, yet the load has not happened.
        Assert.Equal((0f, "Level"), (splash.splashImage.canvasRenderer.GetAlpha(), Scene));
        Seconds(0.4f);
        // At 104 steps (about 2.08 s) the configured "Title" scene is loaded.
        Assert.Equal("Title", Scene);
    }

    [Fact]
    public void FadeInb_FadesTheSpriteInThenLoadsMenu()
    {
        var sprite = Obj<SpriteRenderer>("Fade");
        var fade = sprite.gameObject.AddComponent<FadeInb>();
        (fade.min, fade.max, fade.duration) = (0.15f, 0.8f, 1);
        // 26 steps (about 0.52 s) is mid-fade, so alpha sits between min and max and no load has
        // happened.
        Seconds(0.5f);
        Assert.InRange(sprite.color.a, 0.1f, 0.9f);
        Assert.Equal("Level", Scene);
        Seconds(0.5f);
        // By 52 steps (about 1.04 s) the 1 s duration is over and "Menu" is loaded.
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void MenuFocus_SelectionDrivesColoursAndHoverSwapsIcons()
    {
        Obj<EventSystem>("EventSystem");
        var (play, quit) = (Obj<Button>("Play"), Obj<Button>("Quit"));
        var (red, blue) = (new Color(1, 0, 0, 1), new Color(0, 0, 1, 1));
        var text = Obj<Text>("Label");
        var textFader = text.gameObject.AddComponent<TextFader>();
        (textFader.buttonComponent, textFader.selectedColor, textFader.deselectedColor) = (play, red, blue);
        var image = Obj<Image>("Backing");
        var imageFader = image.gameObject.AddComponent<ImageFader>();
        (imageFader.buttonComponentActivate, imageFader.buttonComponentDeactivate, imageFader.firstSelected) = (play, quit, true);
        (imageFader.selectedColor, imageFader.deselectedColor) = (red, blue);
        var states = Obj<ButtonStates>("States");
        (states.icon, states.imgRenderer, states.highlight) = (new[] { new Sprite(), new Sprite() }, Obj<Image>("Icon"), Obj<SpriteRenderer>("Glow"));
        Engine.Step();
        // Before any selection the text shows its deselected blue, while the image starts red
        // because firstSelected is true.
        Assert.Equal((blue, red), (text.color, image.color));
        Obj<ButtonSwitch>("Switch").SwitchButton(play);
        Engine.Step();
        // Selecting Play turns both red: it is the text's button and the image's activating
        // button.
        Assert.Equal((red, red), (text.color, image.color));
        Obj<ButtonSwitch>("Switch").SwitchButton(quit);
        Engine.Step();
        // Selecting Quit turns both blue: the text loses its button and Quit is the image's
        // deactivating button.
        Assert.Equal((blue, blue), (text.color, image.color));
        states.OnHover();
        // Hover swaps to the second icon and hides the highlight; exit restores the first icon and
        // the highlight.
        Assert.Equal((states.icon[1], false), (states.imgRenderer.sprite, states.highlight.enabled));
        states.OnExit();
        Assert.Equal((states.icon[0], true), (states.imgRenderer.sprite, states.highlight.enabled));
    }

    [Fact]
    public void WorldProgress_ShowsTheSavedCountAndSeedsAMissingKey()
    {
        PlayerPrefs.SetInt("worldTwoGlobal", 2);
        PlayerPrefs.SetInt("worldThreeGlobal", 3);
        var (two, one, three) = (Obj<OverworldWorldLoader>("Two"), Obj<OverworldWorldLoader>("One"), Obj<OverworldWorldLoader>("Three"));
        (two.worldToLoad, two.worldUiText) = (2, Obj<Text>("TwoText").gameObject);
        (one.worldToLoad, one.worldUiText) = (1, Obj<Text>("OneText").gameObject);
        (three.worldToLoad, three.worldUiText) = (3, Obj<Text>("ThreeText").gameObject);
        Engine.Step();
        // World one has no saved key, so it shows "0 / 3 "; each text keeps its trailing space.
        Assert.Equal(("2 / 3 ", "0 / 3 ", "3 / 3 "), (two.worldUiText.GetComponent<Text>().text, one.worldUiText.GetComponent<Text>().text, three.worldUiText.GetComponent<Text>().text));
        Assert.True(PlayerPrefs.HasKey("worldOneGlobal"));
    }

    [Fact]
    public void CheatMenu_GravityCheckpointsAndScenes()
    {
        var body = Obj<Rigidbody2D>("Player", "Player");
        var cheats = Obj<CheatCodeManager>("Cheats");
        (cheats.player, cheats.CheatCodes) = (body.gameObject, Hidden("Panel"));
        // Checkpoints sit at x 1 and 2, so successive jumps have distinct positions to check.
        cheats.Checkpoints = new[] { Obj("One", x: 1).transform, Obj("Two", x: 2).transform };
        Engine.Step();
        cheats.ActivateCHeats();
        cheats.MoonJumpActive();
        // Moon jump zeroes gravity; deactivating the cheats must hide the panel and put gravity
        // back to 1.
        Assert.Equal((true, 0f), (cheats.CheatCodes.activeSelf, body.gravityScale));
        cheats.DeactivateCHeats();
        Assert.Equal((false, 1f), (cheats.CheatCodes.activeSelf, body.gravityScale));
        cheats.MoonJumpActive();
        cheats.MoonJumpDeactivate();
        Assert.Equal(1f, body.gravityScale);
        // The third jump stays at x 2: stepping past the last checkpoint keeps the player on it.
        foreach (float x in new[] { 1f, 2f, 2f })
        {
            cheats.GoToNextCheckpoint();
            Assert.Equal(x, body.transform.position.x);
        }
        cheats.RestartLevel();
        // Restart loads the fixed scene "Ms3Scene1", not the active "Level".
        Assert.Equal("Ms3Scene1", Scene);
        cheats.MenuLevel();
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void PresentationCheats_KeysLoadScenesAndSurviveLoads()
    {
        var cheats = Obj<PresentationCheats>("Cheats");
        cheats.LevelSkips = new[] { "L1", "L2", "L3", "L4" };
        // Home goes to "MainMenu"; U, I, O and P load LevelSkips entries 0 to 3 in order.
        foreach (var (key, scene) in new[] { (KeyCode.Home, "MainMenu"), (KeyCode.U, "L1"), (KeyCode.I, "L2"), (KeyCode.O, "L3"), (KeyCode.P, "L4") })
        {
            Press(key);
            Assert.Equal(scene, Scene);
        }
        // After five loads the component must still exist, so it survives scene changes.
        Assert.False(cheats == null);
    }

    [Fact]
    public void SkipToEnd_MovesPlayerAndGoatsAndSkipsWorld2Lev3()
    {
        var dog = Dog();
        var cam = Obj<SmoothCamera>("Camera");
        var skip = Obj<SkipToEndofLevel>("Skip");
        (skip.endOfLevel, skip.player, skip.sC, skip.secondGoatOffsetX) = (Obj("End", x: 10).transform, dog.gameObject, cam, 3);
        skip.goat = new[] { Obj("Goat1"), Obj("Goat2") };
        Engine.Step();
        Press(KeyCode.N);
        // The player and first goat move to the end marker at x 10; the second goat is offset by
        // 3, to 13.
        Assert.Equal((10f, 10f, 13f), (dog.transform.position.x, skip.goat[0].transform.position.x, skip.goat[1].transform.position.x));
        Assert.True(cam.FollowActive);
        skip.secondGoal = Obj("SecondGoal", x: 20);
        Press(KeyCode.N);
        // Once secondGoal is set, the second goat goes to its x 20 instead of the offset position.
        Assert.Equal(20f, skip.goat[1].transform.position.x);
        // In "World2Lev3" a fresh, unconfigured Skip must load "World2Lev4" when N is pressed.
        SceneManager.LoadScene("World2Lev3");
        Obj<SkipToEndofLevel>("Skip");
        Press(KeyCode.N);
        Assert.Equal("World2Lev4", Scene);
    }

    [Fact]
    public void Persistence_DontDeleteSurvivesALoadAndTheCursorHides()
    {
        var keep = Obj<DontDelete>("Keep");
        var other = Obj<DisableMouse>("Mouse");
        Engine.Step();
        Assert.Equal((false, CursorLockMode.Locked), (Cursor.visible, Cursor.lockState));
        SceneManager.LoadScene("Next");
        // DontDelete survives the load while the ordinary DisableMouse object is destroyed.
        Assert.True(keep != null && other == null);
    }
}
