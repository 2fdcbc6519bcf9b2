/*
 * Controls the player ship. It reads keyboard or touch input every frame, drives the Rigidbody in
 * physics steps, fires shots on a cooldown, runs the timed special weapon, and tracks life and
 * shield until death. Awake publishes the component as the static Instance, which GameManager and
 * PowerUp read. The input methods write into the serializable ShipMovement and ShipWeapons
 * holders, and Movement in FixedUpdate turns those values into velocity, clamped position and
 * tilt. Death sets isDead, which halts both loops, then notifies GameManager and destroys the ship
 * and its special weapon.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Ship script
/// </summary>
public class Ship : MonoBehaviour
{
    public ShipMovement movement;
    public ShipWeapons weapons;
    public float maxLife;
    public AudioClip onHitSound;
    public AudioClip deathSound;
    public GameObject deathParticles;
    public float specialTime;

    // Player Life
    [HideInInspector]
    public float life { get; private set; }
    [HideInInspector]
    public float shield { get; private set; }
    [HideInInspector]
    public bool isDead { get; private set; }
    /// <summary>
    /// Instância da ship.
    /// </summary>
    public static Ship Instance { get { return instance; } }

    // Componente
    Rigidbody rigidBodyAt;
    bool isSpecialOn;

    static Ship instance;

    // Valores para apoio
    Vector3 accelerationStart;

	void Awake ()
    {
        instance = this;
    }

    void Start()
    {
        // Set initial values
        // Acceleration
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            accelerationStart = Input.acceleration;
        }

        // Life
        life = maxLife;
        isDead = false;

        // Body
        rigidBodyAt = GetComponent<Rigidbody>();

        isSpecialOn = false;
    }

    void Update()
    {
        if (isDead)
            return;
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            InputMobile();
        }
        else
        {
            InputPC();
        }

        // The special weapon object follows the weapon mount every frame, even while it is
        // inactive.
        weapons.shipSpecialWeapon.transform.position = weapons.shipWeaponLocation.position;
    }

    void FixedUpdate()
    {
        if (isDead)
            return;
        Movement();
    }

    #region Inputs
    void InputPC()
    {
        // Movimentation
        movement.moveHorizontal = -1f * Input.GetAxis("Vertical");

        // Shooting
        if (Time.time > weapons.nextFire)
        {
            // Without auto shoot, only the frame a key goes down fires. With auto shoot, holding
            // the key fires each time the cooldown expires.
            if ((!weapons.allowAutoShoot && (Input.GetKeyDown(KeyCode.Space) || Input.GetButtonDown("Fire1"))) ||
                (weapons.allowAutoShoot && (Input.GetKey(KeyCode.Space) || Input.GetButton("Fire1"))))
            {
                weapons.nextFire = Time.time + weapons.fireRate;
                Shoot();
            }
        }
    }

    void InputMobile()
    {
        // Movimentation
        movement.moveHorizontal = -1 * MobileJoystick.verticalAxis;

        // Shooting
        if (Time.time > weapons.nextFire)
        {
            // Both branches require isFiring, so a held fire touch shoots on every cooldown
            // whatever allowAutoShoot is.
            if ((!weapons.allowAutoShoot && MobileJoystick.isFiring) ||
                (weapons.allowAutoShoot && MobileJoystick.isFiring))
            {
                weapons.nextFire = Time.time + weapons.fireRate;
                Shoot();
            }
        }
    }
    #endregion

    #region GameFunctions
    void Movement()
    {
        // Velocity
        rigidBodyAt.velocity = new Vector3(movement.moveHorizontal, 0, movement.moveVertical) * movement.speed;
        // Position
        rigidBodyAt.position = new Vector3
        (
            Mathf.Clamp(rigidBodyAt.position.x, movement.xMin, movement.xMax),
            0.0f,
            Mathf.Clamp(rigidBodyAt.position.z, movement.zMin, movement.zMax)
        );
        // Rotation
        rigidBodyAt.rotation = Quaternion.Euler(rigidBodyAt.velocity.z * movement.tiltVertical, rigidBodyAt.rotation.eulerAngles.y, rigidBodyAt.velocity.x * -movement.tiltHorizontal);
    }

    void Shoot()
    {
        // Shoot sound
        SoundManager.Som(weapons.shootSound);

        // Shot
        if (weapons.shootPrefab != null)
        {
            Instantiate(weapons.shootPrefab, weapons.shipWeaponLocation.position, Quaternion.identity);
        }
    }

    public void SpecialAtivar()
    {
        // Iniciar special
        StartCoroutine(SpecialOn());
    }

    // Coroutine - Ativar Special
    IEnumerator SpecialOn()
    {
        // The countdown plays only when the special is not already on. A second pickup while it is
        // on skips straight to the activation and timer below.
        if (!isSpecialOn)
        {
            isSpecialOn = true;

            // Som ligar
            SoundManager.Som(weapons.specialSoundOn, 0.5f);

            // Som Countdown
            SoundManager.Som(weapons.count3);
            // Each count waits its clip length plus 0.3 seconds, so the special appears after the
            // three clips and 0.9 seconds more.
            yield return new WaitForSeconds(weapons.count3.length + 0.3f);
            SoundManager.Som(weapons.count2);
            yield return new WaitForSeconds(weapons.count2.length + 0.3f);
            SoundManager.Som(weapons.count1);
            yield return new WaitForSeconds(weapons.count1.length + 0.3f);
        }

        // Mostrar special
        weapons.shipSpecialWeapon.SetActive(true);

        // Cancelar Desativar
        CancelInvoke("SpecialDesativar");

        // Contagem para desativar
        Invoke("SpecialDesativar", specialTime);

        yield return null;
    }

    void SpecialDesativar()
    {
        StartCoroutine(SpecialOff());
    }

    IEnumerator SpecialOff()
    {
        // isSpecialOn is cleared before the off sound plays.
        isSpecialOn = false;
        // Som desligar
        SoundManager.Som(weapons.specialSoundOff);
        yield return new WaitForSeconds(weapons.specialSoundOff.length);

        // Desativar special
        weapons.shipSpecialWeapon.SetActive(false);

        yield return null;
    }

    /// <summary>
    /// The amount is signed. Negative amounts are absorbed by the shield first, and any overflow
    /// reaches life. Example: shield 3 and amount -5 leave the shield at -2, so life loses 2 and
    /// the shield becomes 0. Positive amounts go straight to life.
    /// </summary>
    public void SetLife(float amount)
    {
        // Life on hit sound
        SoundManager.Som(onHitSound);

        // SetLifeFunction
        if (shield > 0 && amount < 0)
        {
            shield += amount;
            if (shield < 0)
            {
                life += shield;
                shield = 0.0f;
            }
        }
        else
        {
            life += amount;
        }

        // Check for death conditions.
        if (life <= 0.0f)
        {
            life = 0.0f;
            Morrer();
        }
    }

    void Morrer()
    {
        isDead = true;

        // Death Sound
        SoundManager.Som(deathSound);

        // Update gameManager
        GameManager.Instance.PlayerMorreu();

        // Particles
        if (deathParticles != null)
        {
            // The death particles are removed after 2 seconds.
            Destroy(Instantiate(deathParticles, transform.position, Quaternion.identity), 2.0f);
        }

        // Destruir
        Destroy(weapons.shipSpecialWeapon.gameObject);
        Destroy(gameObject);
    }

    public void SetShield(float amount)
    {
        shield += amount;
    }
    #endregion
}

#region Auxiliary Classes
/// <summary>
/// Auxiliary class to store ship's movement properties
/// </summary>
[System.Serializable]
public class ShipMovement
{
    public float speed;
    public float tiltHorizontal;
    public float tiltVertical;

    /// <summary>
    /// Written by the input methods each frame and read by Movement.
    /// </summary>
    [HideInInspector]
    public float moveHorizontal;
    [HideInInspector]
    public float moveVertical;

    /// <summary>
    /// The box that Movement clamps the ship's position to.
    /// </summary>
    public float xMin;
    public float xMax;
    public float zMin;
    public float zMax;
}

/// <summary>
/// Auxiliary class to store ship's weapons and weapons properties.
/// </summary>
[System.Serializable]
public class ShipWeapons
{
    public bool allowAutoShoot;
    public float fireRate;

    /// <summary>
    /// An absolute Time.time value, set by the input methods after each shot.
    /// </summary>
    [HideInInspector]
    public float nextFire;

    public GameObject shootPrefab;
    /// <summary>
    /// Switched on and off by the special coroutines and repositioned by Ship.Update.
    /// </summary>
    public GameObject shipSpecialWeapon;
    public Transform shipWeaponLocation;

    // Som do laser
    public AudioClip shootSound;
    // Som do special
    public AudioClip specialSoundOn;
    // Som do final do special
    public AudioClip specialSoundOff;
    // Som para o count on do special
    public AudioClip count3;
    public AudioClip count2;
    public AudioClip count1;
}
#endregion
