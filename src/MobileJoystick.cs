/*
 * Turns touches into static values that other scripts read: verticalAxis for ship movement and
 * isFiring for shooting. Update sorts each touch by screen region, with the left quarter split
 * into up and down halves and the bottom-right corner as the fire button, and tracks the finger id
 * that owns each control. FixedUpdate eases verticalAxis toward +1, -1 or 0 and clears isFiring
 * once the fire finger is released. OnGUI draws the on or off texture for the up, down and fire
 * buttons from the same flags.
 */
using UnityEngine;

/// <summary>
/// Controles Mobile
/// </summary>
public class MobileJoystick : MonoBehaviour
{
    public Texture2D upOn;
    public Texture2D upOff;

    public Texture2D downOn;
    public Texture2D downOff;

    public Texture2D fireOn;
    public Texture2D fireOff;

    public Rect posJoystick;
    public Rect posFire;

    // Lerp time
    public float lerpTime = 0.1f;

    // Threshold
    public float movementThreshold = 20f;

    // Index
    int joystickIndex;
    int fireIndex;

    // Movement Vector
    Vector2 joystickInitialPosition;
    Vector2 fireInitialPosition;

    // Joystick Movement
    bool joystickIsMoving;

    // Fire Movement
    bool fireIsFiring;

    bool isMovingUp;
    bool isMovingDown;

    float destinoJoystickHorizontal;
    float destinoJoystickVertical;

    public static float horizontalAxis { get; private set; }
    public static float verticalAxis { get; private set; }
    public static bool isFiring { get; private set; }

    // Use this for initialization
    void Start()
    {
        // Scales the threshold once from reference units to the current screen width.
        movementThreshold = Utils.W(movementThreshold);
        isMovingDown = false;
        isMovingUp = false;
    }

    // Update is called once per frame
    void Update()
    {
        MobileInput();
    }

    void OnGUI()
    {
        MobileGUI();
    }

    void MobileInput()
    {
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch t = Input.GetTouch(i);

                // Joystick
                if (t.position.x < Screen.width * 0.25f)
                {
                    // A direction and its owning finger are captured only when no direction is
                    // active, so another finger in the zone cannot change either while the first
                    // is held.
                    if (!isMovingDown && !isMovingUp)
                    {
                        joystickIndex = t.fingerId;

                        // Touch y is measured from the bottom of the screen, so the upper half
                        // means up.
                        if (t.position.y > Screen.height / 2)
                        {
                            isMovingUp = true;
                            isMovingDown = false;
                            destinoJoystickVertical = 1f;
                        }
                        else
                        {
                            isMovingDown = true;
                            isMovingUp = false;
                            destinoJoystickVertical = -1f;
                        }
                    }
                }

                // Only the release of the owning finger stops vertical movement.
                if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
                {
                    if (t.fingerId == joystickIndex)
                    {
                        isMovingUp = false;
                        isMovingDown = false;
                    }
                }

                // Fire
                if (t.position.x > Screen.width * 0.75f)
                {
                    // The fire zone is x above 75% of the width and y below 25% of the height,
                    // which is the bottom-right corner.
                    if (t.position.y < Screen.height * 0.25f)
                    {
                        // The first frame of a fire touch only records ownership. isFiring turns
                        // true from the next frame in which that region is still touched, so a
                        // touch that begins and ends in the same frame never fires.
                        if (!fireIsFiring)
                        {
                            fireIndex = t.fingerId;
                            fireIsFiring = true;
                            fireInitialPosition = t.position;
                        }
                        else
                        {
                            isFiring = true;
                        }
                    }
                }

                if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
                {
                    if (t.fingerId == fireIndex)
                    {
                        fireIsFiring = false;
                    }
                }
            }
        }
    }

    void FixedUpdate()
    {
        // Joystick Movement
        if (!isMovingUp && !isMovingDown)
        {
            // Each physics step moves the axis lerpTime of the remaining distance. Example: with
            // 0.1, from 0 toward 1 it goes 0.1, 0.19, 0.271, and so on.
            verticalAxis = Mathf.Lerp(verticalAxis, 0, lerpTime);
        }
        else
        {
            verticalAxis = Mathf.Lerp(verticalAxis, destinoJoystickVertical, lerpTime);
        }

        // isFiring stays true as long as the fire finger is held.
        if (!fireIsFiring)
        {
            isFiring = false;
        }
    }

    void MobileGUI()
    {
        // The button size follows screen width. IMGUI measures y from the top, so the up button
        // sits at one quarter of the height and the down button at three quarters, matching the
        // touch halves.
        float tam = Utils.W(200);
        // Up
        if (upOff != null && !isMovingUp)
            GUI.DrawTexture(Utils.Rect(Utils.W(20), 0.25f * Utils.screenHeight - tam / 2, tam, tam), upOff);
        if (upOn != null && isMovingUp)
            GUI.DrawTexture(Utils.Rect(Utils.W(20), 0.25f * Utils.screenHeight - tam / 2, tam, tam), upOn);

        // Down
        if (downOff != null && !isMovingDown)
            GUI.DrawTexture(Utils.Rect(Utils.W(20), 0.75f * Utils.screenHeight - tam / 2, tam, tam), downOff);
        if (downOn != null && isMovingDown)
            GUI.DrawTexture(Utils.Rect(Utils.W(20), 0.75f * Utils.screenHeight - tam / 2, tam, tam), downOn);

        // Fire
        float tamFire = Utils.W(150);
        // The fire button is drawn in the bottom-right corner, over the touch zone.
        if (!fireIsFiring && fireOff != null)
            GUI.DrawTexture(Utils.Rect(Utils.screenWidth - tamFire - Utils.W(20), Utils.screenHeight - tamFire - Utils.H(10), tamFire, tamFire), fireOff);
        if (fireIsFiring && fireOn != null)
            GUI.DrawTexture(Utils.Rect(Utils.screenWidth - tamFire - Utils.W(20), Utils.screenHeight - tamFire - Utils.H(10), tamFire, tamFire), fireOn);
    }
}
