/*
 * Registers three named scene builders that make the scene's objects and set their fields in code.
 * Engine.Load runs a builder while it collects every new scene object, and only after the builder
 * returns does it make them live and send Awake. So every field set here is already in place when
 * the scripts wake. Prefab objects stay out of the scene and only serve as templates the scripts
 * copy. Solid gives objects a tag and a sphere collider, and Shots fills in the fields every
 * ShipShots shares.
 */
using UnityEngine;

/// <summary>
/// The three scenes, built in code as the engine would load them from its scene files; blank
/// textures and clips stand for the missing art and sound.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// AddScene writes into a dictionary, so registering a name a second time replaces its builder.
    /// The names match the strings in mainScene, cenaMenu and sceneToLoad below.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Menu", Menu);
        Engine.AddScene("Game", Game);
        Engine.AddScene("Start", Start);
    }

    /// <summary>
    /// Textures default to 256x256; the Start background asks for 1024x512.
    /// </summary>
    static Texture2D Blank(string name, int width = 256, int height = 256) { return new Texture2D(width, height) { name = name }; }

    static AudioClip Clip(string name, float length = 0.5f) { return new AudioClip(name, length); }

    static void Menu()
    {
        MainMenuScript menu = new GameObject("MainMenu").AddComponent<MainMenuScript>();
        menu.mainScene = "Game";
        menu.logoRemedio = Blank("logo");
        Sound();
    }

    /// <summary>The sound object that lives on into the game.</summary>
    static void Sound()
    {
        // Menu and Start both call this, so each load of either scene makes a new SoundManager
        // object. SoundManager.Awake keeps the first one that woke as its instance and returns
        // early in any later copy.
        GameObject sound = new GameObject("SoundManager");
        SoundManager manager = sound.AddComponent<SoundManager>();
        manager.somBotao = Clip("click", 0.2f);
        manager.musicaDeFundo = Clip("music", 60f);
        sound.AddComponent<ImortalidadePrincipal>().runInBackground = true;
    }

    /// <summary>
    /// In the stub, two colliders touch when their centres are closer than the sum of their radii.
    /// A 0.2 laser and a 1.0 asteroid touch below 1.2 units.
    /// </summary>
    static GameObject Solid(GameObject obj, string tag, float radius)
    {
        obj.tag = tag;
        obj.AddComponent<Collider>().radius = radius;
        return obj;
    }

    /// <summary>
    /// The method is generic so the caller gets the subclass back and can set its own fields, such
    /// as ShipLaser.speed.
    /// </summary>
    static T Shots<T>(GameObject obj, GameObject hitEffect) where T : ShipShots
    {
        T shots = obj.AddComponent<T>();
        shots.enemyHitSound = Clip("enemy hit");
        shots.rockHitSound = Clip("rock hit");
        shots.metalHitSound = Clip("metal hit");
        shots.hitParticle = hitEffect;
        return shots;
    }

    static void Game()
    {
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        manager.cenaMenu = "Menu";
        manager.spawnPosition = new Vector3(6, 0, 16);
        // Each array holds one prefab tagged Rock or Enemy, with radius 1.
        manager.asteroids = new[] { Solid(Engine.Prefab("Asteroid"), "Rock", 1f) };
        manager.enemies = new[] { Solid(Engine.Prefab("Enemy"), "Enemy", 1f) };

        GameObject hitEffect = Engine.Prefab("HitEffect");
        GameObject laser = Solid(Engine.Prefab("Laser"), "Laser", 0.2f);
        // The stub's physics moves only objects with a Rigidbody, by its velocity each frame, so
        // the laser needs one to travel.
        laser.AddComponent<Rigidbody>();
        Shots<ShipLaser>(laser, hitEffect).speed = 20;
        // The special weapon is part of the player, so the ship's own lasers pass through it.
        GameObject special = Solid(new GameObject("SpecialWeapon"), "Player", 2f);
        Shots<ShipSpecial>(special, hitEffect);
        // While inactive, the stub's frame loop skips the object's scripts and collider until
        // something calls SetActive(true).
        special.SetActive(false);

        GameObject shipObject = Solid(new GameObject("Ship"), "Player", 1f);
        shipObject.AddComponent<Rigidbody>();
        Ship ship = shipObject.AddComponent<Ship>();
        ship.maxLife = 100;
        ship.specialTime = 5;
        ship.onHitSound = Clip("ship hit");
        ship.deathSound = Clip("ship explosion", 1.5f);
        ship.deathParticles = Engine.Prefab("Explosion");
        // The movement and weapons settings are plain objects assigned to the ship's fields, not
        // components on it.
        ship.movement = new ShipMovement { speed = 10, tiltHorizontal = 4, xMin = -6, xMax = 6, zMin = -4, zMax = 8 };
        // The gun mount is the ship's own transform, as this stand-in has no child transforms.
        ship.weapons = new ShipWeapons
        {
            fireRate = 0.25f, shootPrefab = laser, shipSpecialWeapon = special, shipWeaponLocation = shipObject.transform,
            shootSound = Clip("laser", 0.3f), specialSoundOn = Clip("special on"), specialSoundOff = Clip("special off"),
            count3 = Clip("three", 1f), count2 = Clip("two", 1f), count1 = Clip("one", 1f)
        };

        // Each button has an on and an off texture.
        MobileJoystick joystick = new GameObject("MobileJoystick").AddComponent<MobileJoystick>();
        joystick.upOn = Blank("up on"); joystick.upOff = Blank("up off");
        joystick.downOn = Blank("down on"); joystick.downOff = Blank("down off");
        joystick.fireOn = Blank("fire on"); joystick.fireOff = Blank("fire off");

        GameObject powerUp = Solid(new GameObject("PowerUp"), "PowerUp", 0.5f);
        powerUp.transform.position = new Vector3(0, 0, 12);
        // In the stub, a yaw of 180 gives transform.forward = (sin π, 0, cos π) = (0, 0, -1),
        // pointing from z 12 back toward the ship's side.
        powerUp.transform.rotation = Quaternion.Euler(0, 180, 0);
        powerUp.AddComponent<Rigidbody>();
        PowerUp power = powerUp.AddComponent<PowerUp>();
        power.speed = 5;
        power.somPickup = Clip("power up");

        // This object has a collider but no script, so only the other object in a contact gets
        // OnTriggerEnter.
        Solid(new GameObject("Bounds"), "Bounds", 5f).transform.position = new Vector3(0, 0, -8);

        GizmoIcon icon = new GameObject("SpawnPoint").AddComponent<GizmoIcon>();
        icon.icon = "spawn.png";
        // The icon sits at the same point the manager spawns from, (6, 0, 16).
        icon.transform.position = manager.spawnPosition;
    }

    static void Start()
    {
        GUIStartMenu menu = new GameObject("StartMenu").AddComponent<GUIStartMenu>();
        // The start button and options are plain objects held in the menu's fields.
        menu.startButton = new GUIStartMenuStartButton { sceneToLoad = "Game" };
        menu.optionsButton = new GUIStartMenuOptions();

        InputUser input = new GameObject("InputUser").AddComponent<InputUser>();
        // The l keys are WASD, the r keys are the arrows, and R is reload.
        input.lLeft = KeyCode.A; input.lUp = KeyCode.W; input.lRight = KeyCode.D; input.lDown = KeyCode.S;
        input.rLeft = KeyCode.LeftArrow; input.rUp = KeyCode.UpArrow; input.rRight = KeyCode.RightArrow; input.rDown = KeyCode.DownArrow;
        input.reload = KeyCode.R;

        GameObject background = new GameObject("Background");
        background.transform.position = new Vector3(0.5f, 0.5f, 0);
        background.AddComponent<GUITexture>().texture = Blank("background", 1024, 512);
        GUITextureTelaInteira fullScreen = background.AddComponent<GUITextureTelaInteira>();
        fullScreen.calcularOnAwake = true;
        fullScreen.zeroPosition = true;
        fullScreen.retainProportion = true;

        new GameObject("Imortal").AddComponent<Imortalidade>();
        Sound();
    }
}
