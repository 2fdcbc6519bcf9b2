using UnityEngine;

/// <summary>
/// Auxiliar ship shots properties
/// </summary>
public class ShipShots : MonoBehaviour
{
    public AudioClip enemyHitSound;
    public AudioClip rockHitSound;
    public AudioClip metalHitSound;
    public GameObject hitParticle;

    /// <summary>
    /// A hit on an enemy, rock or metal destroys the shot; only the special weapon stays, so it can
    /// hit many targets.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag.Contains("Player"))
            return;
        // The effect is placed 0.279 units further along z, as for the laser.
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

        if (!(this is ShipSpecial) && (other.tag.Contains("Enemy") || other.tag.Contains("Rock") || other.tag.Contains("Metal")))
            Destroy(gameObject);
    }
}
