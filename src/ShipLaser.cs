/*
 * A laser bolt launched along its forward direction at speed. On a trigger contact with anything
 * other than the player, enemy shots or power-ups, it plays the matching hit sound, spawns a
 * short-lived particle and destroys itself.
 */
using UnityEngine;

/// <summary>
/// Laser shoot script
/// </summary>
public class ShipLaser : ShipShots
{
    public float speed;

    // Componente
    Rigidbody rigidbodyAt;
	
	void Start ()
    {
        rigidbodyAt = GetComponent<Rigidbody>();

        rigidbodyAt.velocity = transform.forward * speed;
	}

    void OnTriggerEnter(Collider other)
    {
        // Tags are matched with Contains, and "EnemyShot" contains "Enemy". This exclusion must
        // therefore come before the Enemy check below.
        if (other.tag.Contains("Player"))
            return;
        else if (other.tag.Contains("EnemyShot"))
            return;
        else if (other.tag.Contains("PowerUp"))
            return;
        // The hit effect is placed 0.279 units ahead along z.
        Vector3 hitPosition = new Vector3(transform.position.x, transform.position.y, transform.position.z + 0.279f);
        if (other.tag.Contains("Enemy"))
        {
            SoundManager.Som(enemyHitSound);
            if (hitParticle != null)
                Destroy(Instantiate(hitParticle, hitPosition, Quaternion.identity), 2.0f);
        }

        if (other.tag.Contains("Rock"))
        {
            SoundManager.Som(rockHitSound);
            if (hitParticle != null)
                Destroy(Instantiate(hitParticle, hitPosition, Quaternion.identity), 2.0f);
        }

        if (other.tag.Contains("Metal"))
        {
            SoundManager.Som(metalHitSound);
            if (hitParticle != null)
                Destroy(Instantiate(hitParticle, hitPosition, Quaternion.identity), 2.0f);
        }

        // Any other contact that got past the exclusions, such as bounds, also destroys the bolt.
        Destroy(gameObject);
    }
}
