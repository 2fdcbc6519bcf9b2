/*
 * Drives the start menu through the Play, Engine and Input helpers, which click buttons, press
 * keys and advance frames. The tests cover several menu features: scene loading, screens that fade
 * in and out, and the Android quit dialog with its timeout. They also cover options stored in
 * PlayerPrefs, key bindings captured within a time limit, and the background fitted to the screen.
 * Play.Restart reloads the scene, so the saved settings can be checked as they are read back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartMenuTests
{
    [Fact]
    public void StartLoadsItsSceneAndOptionsAndCreditsFadeToTheirScreensUntilBack()
    {
        Play.Begin("Start");
        GUIStartMenu menu = GameObject.Find("StartMenu").GetComponent<GUIStartMenu>();
        // Even with an empty scene name, a Start click yields exactly one scene-loaded log entry
        // and one click sound.
        menu.startButton.sceneToLoad = string.Empty;
        Play.Click("Start");
        Play.Frames(1);
        Assert.Single(Engine.Log.FindAll(l => l.StartsWith("scene loaded")));
        Assert.Equal(1, Play.Played("click"));

        Play.Click("Options");
        // clicks are blocked while the screen fades
        Play.Click("Credits");
        // Thirty frames let the fade finish; because Credits was ignored, the Options screen is
        // shown.
        Play.Frames(30);
        Assert.True(Play.Shows("Sound SFX: On"));
        Play.Click("Back");
        Play.Frames(30);
        Play.Click("Credits");
        Play.Frames(30);
        // The credits screen hides Options and offers Back.
        Assert.False(Play.Shows("Options"));
        Assert.True(Play.Shows("Back"));
        Play.Click("Back");
        Play.Frames(30);
        Assert.True(Play.Shows("Options"));

        menu.startButton.sceneToLoad = "Game";
        Play.Click("Start");
        // The scene is checked with no frame advanced, so the switch follows straight from the
        // click.
        Assert.Equal("Game", Play.Scene);
    }

    [Fact]
    public void OnAndroidEscapeAsksBeforeQuittingAndTheDialogClosesOnNoOrUnansweredAfterFiveSeconds()
    {
        Play.Begin("Start");
        Play.Key("Escape");
        Assert.False(Play.Shows("Alerta!"));
        // Escape opens no dialog on the default platform; only on Android does it ask before
        // quitting.
        Application.platform = RuntimePlatform.Android;
        Play.Key("Escape");
        Assert.True(Play.Shows("Alerta!\\n\\nDeseja sair do aplicativo?"));
        Assert.True(Play.Shows("Options (disabled)"));
        Play.Click("Não");
        Assert.False(Play.Shows("Alerta!"));

        Play.Key("Escape");
        // The dialog is still open after 245 frames and gone by 255, which brackets its timeout;
        // closing by timeout does not quit.
        Play.Frames(245);
        Assert.True(Play.Shows("Alerta!"));
        Play.Frames(10);
        Assert.False(Play.Shows("Alerta!"));
        Assert.False(Engine.QuitRequested);

        Play.Key("Escape");
        Play.Click("Sim");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void OptionsChangeSoundMusicAndQualityAreSavedAndAppliedAtTheNextStart()
    {
        Play.Begin("Start");
        Play.Click("Options");
        Play.Frames(30);
        Play.Click("Sound SFX: On");
        Assert.True(Play.Shows("Sound SFX: Off"));
        Play.Click("Music: On");
        Assert.True(Play.Shows("Music: Off"));
        Assert.Contains("sound stopped: music", Engine.Log);
        // with SFX off, only the Options and SFX clicks sounded
        Assert.Equal(2, Play.Played("click"));
        // Three presses reach Fantastic, saved as level 5, so the start level was 2.
        for (int i = 0; i < 3; i++) Play.Click("Increase");
        Assert.True(Play.Shows("Quality: Fantastic"));
        // AlgoSalvo 1 marks that settings were saved; music and SFX are stored as 0 when off.
        Assert.Equal(new[] { 1, 5, 0, 0 }, new[] { "AlgoSalvo", "Qualidade", "MusicaDeFundo", "SFX" }.Select(PlayerPrefs.GetInt));

        // After the restart, quality 5 and stopped music are applied at once, and with SFX off the
        // Options click makes no sound.
        Play.Restart("Start");
        Assert.Equal(5, QualitySettings.GetQualityLevel());
        Assert.Contains("sound stopped: music", Engine.Log);
        Play.Click("Options");
        Play.Frames(30);
        Assert.True(Play.Shows("Sound SFX: Off"));
        Assert.True(Play.Shows("Music: Off"));
        Assert.Equal(0, Play.Played("click"));
    }

    [Fact]
    public void ABindingTakesTheNextKeyButtonOrAxisWithinItsTimeAndIsReadBackAtTheNextStart()
    {
        Play.Begin("Start");
        Play.Click("Options");
        Play.Frames(30);
        Play.Click("Input Manager");
        Play.Frames(30);
        Play.Click("Down: S");
        // The prompt still waits after 198 frames but is gone at 200, so K comes too late and Down
        // keeps S.
        Play.Frames(198);
        Assert.True(Play.Shows("Press any key..."));
        Play.Frames(2);
        Play.Key("K");
        Assert.False(Play.Shows("Press any key..."));
        Assert.True(Play.Shows("Down: S"));

        Play.Click("Left: A");
        Play.Key("J");
        Assert.True(Play.Shows("Left: J"));
        // The binding is stored under LeftLeft as this dotted string.
        Assert.Equal("J.False.Vazio.False", PlayerPrefs.GetString("LeftLeft"));
        Play.Click("Right: D");
        Play.Key("Joystick1Button3");
        Assert.True(Play.Shows("Right: Joystick1Button3"));
        Play.Click("Up: W");
        // An axis binds with a sign suffix for the direction it was pushed.
        Input.SetAxis("Joystick0Axis1", -0.8f);
        Play.Frames(1);
        Assert.True(Play.Shows("Up: Joystick0Axis1-"));

        Play.Restart("Start");
        Input.Hold("J");
        Input.Hold("Joystick1Button3");
        Input.SetAxis("Joystick0Axis1", -0.3f);
        Play.Frames(1);
        // The bindings read back at restart are J, button 3 and the axis at -0.3, which passes the
        // dead zone; Down stays on S.
        Assert.True(InputUser.Key(InputUserKeys.lLeft) && InputUser.Key(InputUserKeys.lRight) && InputUser.Key(InputUserKeys.lUp));
        Assert.False(InputUser.Key(InputUserKeys.lDown));
        Input.Release("J");
        Assert.False(InputUser.Key(InputUserKeys.lLeft));
        // 0.25 is the dead zone, in the binding's own direction
        Input.SetAxis("Joystick0Axis1", -0.2f);
        Assert.False(InputUser.Key(InputUserKeys.lUp));
        // Pushing the axis the other way does not count for a negative binding.
        Input.SetAxis("Joystick0Axis1", 0.3f);
        Assert.False(InputUser.Key(InputUserKeys.lUp));
    }

    [Fact]
    public void TheBackgroundCoversTheScreenCroppingToItsProportionsOrStretching()
    {
        Play.Begin("Start");
        GameObject background = GameObject.Find("Background");
        // At 720 high, the 2:1 texture is 1440 wide and centred, so x = (1280 - 1440) / 2 = -80.
        Assert.True(Play.Shows("GUITexture background [-80,0,1440,720]"));
        Assert.Equal(Vector3.zero, background.transform.position);
        GUITextureTelaInteira fullScreen = background.GetComponent<GUITextureTelaInteira>();
        fullScreen.updatePosition = true;
        // With width 2400, the height becomes 1200 and the centre sits at y = (720 - 1200) / 2 =
        // -240.
        Screen.width = 2400;
        Play.Frames(1);
        Assert.True(Play.Shows("GUITexture background [0,-240,2400,1200]"));
        fullScreen.retainProportion = false;
        Play.Frames(1);
        // Without the proportion rule, the texture simply stretches to the screen.
        Assert.True(Play.Shows("GUITexture background [0,0,2400,720]"));
    }
}
