/*
 * Implements IKillable; Death only writes a log message.
 */
using UnityEngine;

public class PlayerDie : MonoBehaviour , IKillable
{

    public GameObject Explosion;
    public AudioClip ExplosionSound;

    public void Death()
    {
        Debug.Log("Crashed");
    }

}
