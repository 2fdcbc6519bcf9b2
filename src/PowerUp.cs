/*
 * Moves a pickup forward at a fixed speed. On touching a Player tag it plays a sound and starts
 * the ship's special weapon, then removes itself; touching a Bounds tag just removes it.
 */
using UnityEngine;

/// <summary>
/// Power up script
/// </summary>
public class PowerUp : MonoBehaviour
{
    public float speed;
    public float timeAlive = 4f;

    public AudioClip somPickup;

    Rigidbody rigidbodyAt;

    void Start()
    {
        rigidbodyAt = GetComponent<Rigidbody>();
        rigidbodyAt.velocity = transform.forward * speed;
    }

    void Death()
    {
        Destroy(gameObject);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag.Contains("Player"))
        {
            SoundManager.Som(somPickup);
            Ship.Instance.SpecialAtivar();
            Destroy(gameObject);
        }
        if (other.tag.Contains("Bounds"))
        {
            Destroy(gameObject);
        }
    }
}
