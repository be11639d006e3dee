using UnityEngine;
using System.Collections;
using Random = UnityEngine.Random;

/// <summary>
/// Tracks vehicle health from collisions. Damage and fire effects follow the thresholds, and
/// reaching 0 fails the level.
/// </summary>
public class PlayerHealth : MonoBehaviour
{

    bool CanBeHit;

    /// <summary> 
    /// The current health your vehicle has remaining.
    /// </summary>
    public float CurrentHealth;

    /// <summary> 
    /// The health at or below which your vehicle shows damage.
    /// </summary>
    public float DamagedHealth;

    /// <summary> 
    /// The health at or below which your vehicle is on fire.
    /// </summary>
    public float CarOnFireHealth;

    /// <summary> 
    /// How much health you can have overall.
    /// </summary>
    public float MaxHealth;



    public GameObject CarDamaged;
    public GameObject CarFire;
    public GameObject[] CarExplosions;
    public AudioClip[] ExploisionSounds;

    void Start()
    {
        CanBeHit = true;
    }

    /// <summary> 
    /// Check what we have collided with and deal with it as needed for our player.
    /// </summary>
    public void OnCollisionEnter(Collision col)
    {
        // Checked before CanBeHit, so instant-death hits are never blocked by the cooldown.
        if (col.collider.tag == "InstantDeath")
        {
            LoseHealth(500);
        }

        // CanBeHit is a one-second cooldown after a hit. While it is false, further hits do no
        // damage.
        if (CanBeHit)
        {
            if (col.collider.tag == "Pillon")
            {
                CanBeHit = false;
                LoseHealth(5);
                ScoreManager.I.LoseScore(50);
            }

            if (col.collider.tag == "Untagged" || col.collider.tag == "RoadObject")
            {
                CanBeHit = false;
                // Damage grows with the square of the impact speed. A hit at 10 m/s costs 100/5 =
                // 20 health and 100 score.
                LoseHealth(col.relativeVelocity.sqrMagnitude / 5);
                ScoreManager.I.LoseScore((int)col.relativeVelocity.sqrMagnitude);
            }

            if (col.collider.tag == "AI")
            {
                CanBeHit = false;
                LoseHealth(10);
                ScoreManager.I.LoseScore(50);
            }

        }

    }

    /// <summary> 
	/// Add health to the player component, capped at MaxHealth.
	/// </summary>
    public void AddHealth(float amount)
    {
        CurrentHealth += amount;
        // Capped at MaxHealth.
        if (CurrentHealth >= MaxHealth)
        {
            CurrentHealth = MaxHealth;
        }
    }

    /// <summary> 
    /// Lose this value of the players current health value
    /// </summary>
    public void LoseHealth(float amount)
    {

        CurrentHealth -= amount;

        // The damage effect shows only between the fire level and the damage level. Below the fire
        // level, fire replaces it.
        if (CurrentHealth <= DamagedHealth && CurrentHealth >= CarOnFireHealth)
        {
            CarDamaged.SetActive(true);
        }
        else
        {
            CarDamaged.SetActive(false);
        }

        if (CurrentHealth <= CarOnFireHealth)
        {
            CarFire.SetActive(true);
        }
        else
        {
            CarFire.SetActive(false);
        }


        // At 0 the health is clamped and the level fails. The cooldown is not restarted here.
        if (CurrentHealth <= 0)
        {
            CurrentHealth = 0;
            ExplodePlayer();
           GameManager.I.LevelFailed();

        }
        else
        {
            StartCoroutine(WaitForCollision());
        }
        // Divides by 100 to match the 100 set in ResetHealth, not MaxHealth.
        P_HUD.I.UpdateHealthSlider(CurrentHealth / 100f);
    }

	/// <summary>
	/// Cause the player collider to hit, exploding them.
	/// </summary>
	public void ExplodePlayer(){
        // Both arrays must be non-empty, or the random index throws.
        Instantiate(CarExplosions[Random.Range(0, CarExplosions.Length)], transform.position, Quaternion.identity);
        AudioSource.PlayClipAtPoint(ExploisionSounds[Random.Range(0, ExploisionSounds.Length)], transform.position);
	}

	/// <summary>
	/// Resets the players health back to their original state.
	/// </summary>
	public void ResetHealth()
	{
		CanBeHit = true;
		CarFire.SetActive(false);
		CarDamaged.SetActive(false);
		// Always resets to 100, whatever MaxHealth is set to.
		CurrentHealth = 100;
        P_HUD.I.UpdateHealthSlider(CurrentHealth / 100f);
	}

	/// <summary>
	/// Waits for a second after colliding as we don't want to kill the player everytime they hit a car for example.
	/// </summary>
	public IEnumerator WaitForCollision()
	{
		// Health is protected from further hits for one second after each damaging hit.
		yield return new WaitForSeconds(1);
		CanBeHit = true;
	}



}
