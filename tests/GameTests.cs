using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Objects are told apart only by tag, so any live object tagged Rock or Enemy counts, however
    /// it was made.
    /// </summary>
    static int Hazards() { return Engine.Objects.Count(o => o.tag == "Rock" || o.tag == "Enemy"); }

    [Fact]
    public void ScoreGrowsFasterWhileNotFiringTheHudShowsItAndWavesGrowByOne()
    {
        Play.Game();
        // Play.Game has already run one game frame after loading Game, so this reading comes after
        // 50 frames of the game scene.
        Play.Frames(49);
        float score = GameManager.Instance.score;
        Assert.InRange(score, 199f, 201f);
        // The expected text uses the score cut to a whole number, so a score of 200.7 must appear
        // as "Score: 200".
        Assert.True(Play.Shows("Score: " + (int)score));
        Assert.True(Play.Shows("Life: 100"));
        Assert.True(Play.Shows("Wave: 1"));
        Play.Frames(50);
        // After 100 game frames, five rocks or enemies are live and the wave counter reads 2.
        Assert.Equal(5, Hazards());
        Assert.True(Play.Shows("Wave: 2"));

        // fire held on a phone's fire button halves the rate
        Application.platform = RuntimePlatform.Android;
        Input.SetTouch(0, 1250, 50, TouchPhase.Stationary);
        // The score is read only after two frames, so all of the next 50 frames run with the touch
        // in place; about 100 points in those 50 frames is half of the earlier 200.
        Play.Frames(2);
        score = GameManager.Instance.score;
        Play.Frames(50);
        Assert.InRange(GameManager.Instance.score - score, 99f, 101f);

        score = GameManager.Instance.score;
        // The fire touch is still held here, yet the score rises by exactly 500, so IncreaseScore
        // applies no firing factor.
        GameManager.Instance.IncreaseScore(500);
        Assert.Equal(score + 500, GameManager.Instance.score);

        Input.SetTouch(0, 1250, 50, TouchPhase.Ended);
        // Input.EndFrame drops an Ended touch after the frame that sees it, so firing stops early
        // in these 250 frames; after them 11 hazards are live and wave 3 is shown.
        Play.Frames(250);
        Assert.Equal(11, Hazards());
        Assert.True(Play.Shows("Wave: 3"));
    }

    [Fact]
    public void DeathSavesTheScoreKeepingTenAndShowsItWithMenuAndRestart()
    {
        Play.Game();
        Play.Frames(50);
        // SetLife takes a change rather than a new value, as the shield test shows, so -100 takes
        // the full starting life of 100 to zero.
        GameObject.Find("Ship").SendMessage("SetLife", -100f);
        Engine.Frame();
        int score = (int)GameManager.Instance.score;
        // No scores were saved before this run, so the list holds only this run's whole score.
        Assert.Equal(score.ToString(), PlayerPrefs.GetString("scores"));
        // GUI.Draw stores each newline as a backslash followed by n, so the death text is matched
        // with \\n in the string.
        Assert.True(Play.Shows("Great!\\n\\nScore\\n" + score));
        // after death neither points nor a second death count
        GameManager.Instance.IncreaseScore(500);
        GameManager.Instance.PlayerMorreu();
        Assert.Equal(score, (int)GameManager.Instance.score);
        Assert.Equal(score.ToString(), PlayerPrefs.GetString("scores"));

        PlayerPrefs.SetString("scores", "1;2;3;4;5;6;7;8;9;10");
        // RESTART loads Game again, so the log holds two Game loads: one from Play.Game and this
        // one.
        Play.Click("RESTART");
        Assert.Equal(2, Engine.Log.Count(l => l == "scene loaded: Game"));
        Play.Frames(50);
        GameObject.Find("Ship").SendMessage("SetLife", -100f);
        Engine.Frame();
        // Scores are kept best first and capped at ten. The new score, being above 10, goes in
        // front, and the lowest saved score, 1, drops out.
        Assert.Equal((int)GameManager.Instance.score + ";10;9;8;7;6;5;4;3;2", PlayerPrefs.GetString("scores"));
        // a score lower than all ten saved ones leaves them as they are
        string best = "1010;1009;1008;1007;1006;1005;1004;1003;1002;1001";
        PlayerPrefs.SetString("scores", best);
        Play.Click("RESTART");
        // A single frame of play keeps this run's score below 1001, the lowest of the ten saved
        // scores.
        Play.Frames(1);
        GameObject.Find("Ship").SendMessage("SetLife", -100f);
        Engine.Frame();
        Assert.Equal(best, PlayerPrefs.GetString("scores"));
        Play.Click("MENU");
        Assert.Equal("Menu", Play.Scene);
    }

    [Fact]
    public void OnADesktopTheVerticalAxisMovesTheShipWithinBoundsAndFireShootsAtTheFireRate()
    {
        Play.Game();
        GameObject ship = GameObject.Find("Ship");
        Input.SetAxis("Vertical", 1);
        // A Vertical axis of 1 moves the ship toward negative x. After 100 frames it is held at
        // the bound just past -6, and z stays at 0.
        Play.Frames(100);
        Assert.InRange(ship.transform.position.x, -6.21f, -6f);
        Assert.Equal(0f, ship.transform.position.z);
        Input.SetAxis("Vertical", 0);
        Play.Frames(2);

        // without auto mode a held key fires once
        Input.Hold("Space");
        // Hold puts Space into pressed, so Input.BeginFrame reports it as down only in the first
        // of these frames and as held in the rest. That single key-down gives the one shot.
        Play.Frames(30);
        Input.Release("Space");
        GameObject laser = Play.Named("Laser(Clone)").Single();
        Assert.Equal(ship.transform.position.x, laser.transform.position.x);
        Assert.Equal(1, Play.Played("laser"));
        // Key presses Fire1 for one frame only, and that gives a second shot, so Fire1 fires as
        // Space does.
        Play.Key("Fire1");
        Assert.Equal(2, Play.Played("laser"));

        Ship.Instance.weapons.allowAutoShoot = true;
        Play.Frames(15);
        Input.Hold("Fire1");
        Play.Frames(50);
        // The expected count is the two earlier shots plus four from the 50 frames with Fire1 held
        // in auto mode.
        Assert.Equal(2 + 4, Play.Played("laser"));
    }

    [Fact]
    public void OnAPhoneTheJoystickMovesTheShipAndTheFireButtonShoots()
    {
        Play.Game();
        Application.platform = RuntimePlatform.Android;
        GameObject ship = GameObject.Find("Ship");
        // (100, 600) is on the left side of the 1280 by 720 screen and near its top. Holding it
        // for 50 frames moves the ship toward negative x and shows "up on".
        Input.SetTouch(0, 100, 600, TouchPhase.Stationary);
        Play.Frames(50);
        Assert.True(ship.transform.position.x < -1);
        Assert.True(Play.Shows("up on"));
        Input.SetTouch(0, 100, 600, TouchPhase.Ended);
        // An Ended touch is dropped after one frame, so the joystick is clear before the next
        // touch is set.
        Play.Frames(1);
        float x = ship.transform.position.x;
        Input.SetTouch(0, 100, 100, TouchPhase.Stationary);
        Play.Frames(50);
        Assert.True(ship.transform.position.x > x + 1);
        Assert.True(Play.Shows("down on"));
        Assert.Equal(0, Play.Played("laser"));

        // Finger 1 is a second touch, so finger 0's joystick touch stays in place while the fire
        // button at (1250, 50) is held.
        Input.SetTouch(1, 1250, 50, TouchPhase.Stationary);
        Play.Frames(3);
        Assert.Equal(1, Play.Played("laser"));
        Assert.True(Play.Shows("fire on"));
    }

    [Fact]
    public void TheShieldTakesDamageFirstThenLifeAndAtZeroTheShipDies()
    {
        Play.Game();
        GameObject obj = GameObject.Find("Ship");
        Ship ship = Ship.Instance;
        ship.SetShield(30);
        obj.SendMessage("SetLife", -20f);
        // Damage comes off the shield first: 30 − 20 leaves a shield of 10 and life at 100.
        Assert.Equal(10f, ship.shield);
        Assert.Equal(100f, ship.life);
        obj.SendMessage("SetLife", -50f);
        Assert.Equal(0f, ship.shield);
        // The -50 uses up the last 10 of the shield, and the other 40 comes off life: 100 − 40 =
        // 60.
        Assert.Equal(60f, ship.life);
        Play.Frames(1);
        Assert.True(Play.Shows("Life: 60"));

        obj.SendMessage("SetLife", -60f);
        Assert.True(ship.isDead);
        // Each of the three SetLife calls played "ship hit" once, and the killing call also played
        // "ship explosion".
        Assert.Equal(3, Play.Played("ship hit"));
        Assert.Equal(1, Play.Played("ship explosion"));
        Play.Frames(1);
        // One frame after death the ship and its special weapon are gone, leaving one explosion,
        // which is gone within 100 more frames.
        Assert.Empty(Play.Named("Ship"));
        Assert.Empty(Play.Named("SpecialWeapon"));
        Assert.Single(Play.Named("Explosion(Clone)"));
        Play.Frames(100);
        Assert.Empty(Play.Named("Explosion(Clone)"));
    }

    [Fact]
    public void APowerUpStartsTheCountdownShowsTheSpecialWeaponForItsTimeAndOneMissingTheShipIsRemovedAtTheBounds()
    {
        Play.Game();
        GameObject powerUp = GameObject.Find("PowerUp");
        // The copy is named PowerUp(Clone) and starts at (5, 0, 12), while the scene's own
        // power-up keeps the name PowerUp, so Named tells the two apart.
        Object.Instantiate(powerUp, new Vector3(5, 0, 12), powerUp.transform.rotation);
        GameObject special = Ship.Instance.weapons.shipSpecialWeapon;
        Play.Frames(119);
        Assert.Empty(Play.Named("PowerUp"));
        Assert.Single(Play.Named("PowerUp(Clone)"));
        // By this point the scene's power-up is gone. "power up", "special on" and the first
        // countdown word "three" have each played once, but "two" has not.
        Assert.Equal(new[] { 1, 1, 1, 0 }, new[] { "power up", "special on", "three", "two" }.Select(Play.Played));
        Assert.False(special.activeSelf);

        Play.Frames(200);
        // After 200 more frames the countdown has reached "one" and the special weapon is shown.
        // The copy is gone without a second "power up", so it never reached the ship.
        Assert.Equal(1, Play.Played("one"));
        Assert.True(special.activeSelf);
        Assert.Empty(Play.Named("PowerUp(Clone)"));
        Assert.Equal(1, Play.Played("power up"));

        Play.Frames(225);
        Assert.True(special.activeSelf);
        Assert.Equal(0, Play.Played("special off"));
        // The special weapon stays on through the next 225 frames and is switched off within the
        // 40 frames after them.
        Play.Frames(40);
        Assert.Equal(1, Play.Played("special off"));
        Assert.False(special.activeSelf);
    }

    [Theory]
    [InlineData("Rock", "rock hit")]
    [InlineData("Enemy", "enemy hit")]
    [InlineData("Metal", "metal hit")]
    public void ALaserHittingATargetPlaysItsSoundLeavesAHitEffectForTwoSecondsAndIsGone(string tag, string sound)
    {
        Play.Game();
        GameObject target = new GameObject("Target") { tag = tag };
        target.AddComponent<Collider>().radius = 1;
        target.transform.position = new Vector3(0, 0, 4);
        Play.Key("Space");
        Play.Frames(10);
        // Within ten frames the laser has hit. The sound for the target's tag has played once, the
        // laser is gone and one hit effect is live; 100 more frames clear the effect.
        Assert.Equal(1, Play.Played(sound));
        Assert.Empty(Play.Named("Laser(Clone)"));
        Assert.Single(Play.Named("HitEffect(Clone)"));
        Play.Frames(100);
        Assert.Empty(Play.Named("HitEffect(Clone)"));
    }

    [Fact]
    public void LasersPassThroughThePlayerAndPowerUpsWhileTheSpecialWeaponHitsAndStays()
    {
        Play.Game();
        Play.Key("Space");
        Play.Frames(29);
        // After 29 frames the single laser has passed z = 10 and the scene's PowerUp is still
        // live, so the shot went on through both it and the ship.
        Assert.True(Play.Named("Laser(Clone)").Single().transform.position.z > 10);
        Assert.Single(Play.Named("PowerUp"));

        GameObject special = Ship.Instance.weapons.shipSpecialWeapon;
        special.SetActive(true);
        Object.Instantiate(GameManager.Instance.asteroids[0], new Vector3(0, 0, 2), Quaternion.identity);
        Play.Frames(2);
        Assert.Equal(1, Play.Played("rock hit"));
        Assert.Single(Play.Named("HitEffect(Clone)"));
        // After its hit the special weapon's object is still live and active, unlike a plain shot.
        Assert.Single(Play.Named("SpecialWeapon"));
        Assert.True(special.activeSelf);

        // a plain shot is gone after its hit
        GameObject shot = new GameObject("Shot") { tag = "Laser" };
        shot.AddComponent<Collider>().radius = 0.2f;
        // The shot borrows the special weapon's rock-hit clip, so its hit counts as a second "rock
        // hit" sound.
        shot.AddComponent<ShipShots>().rockHitSound = special.GetComponent<ShipSpecial>().rockHitSound;
        shot.transform.position = new Vector3(0, 0, 2);
        Play.Frames(2);
        Assert.Equal(2, Play.Played("rock hit"));
        Assert.Empty(Play.Named("Shot"));
    }
}
