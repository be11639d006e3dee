using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Random = UnityEngine.Random;

/// <summary>
/// Spawns missiles around the player and tracks them so StopMissiles can destroy all of them.
/// </summary>
public class MissileAvoidance : ALRORIOSingleton<MissileAvoidance>
{
    public Vector3 SpawnLocation;
    public List<GameObject> LST_Missiles;
    public AudioClip AirRaidSiren;


    public GameObject Missile;

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.W))
        {
            // Each W key press starts another wave of 100 missiles.
            StartCoroutine(CreateMissiles(100));

        }
    }

    public void GetMissileSpawnLocation()
    {
        // Spawns at a height of 40 inside a 20 by 20 square centred on the player. If the player
        // is at (5, y, 5), x and z fall between -5 and 15.
        SpawnLocation = new Vector3(
            Random.Range(PlayerController.I.transform.position.x - 10,
            PlayerController.I.transform.position.x + 10),
            40,
            Random.Range(PlayerController.I.transform.position.z - 10,
            PlayerController.I.transform.position.z + 10));
    }

    public void CreateMissile()
    {
        GetMissileSpawnLocation();
        GameObject missile = (GameObject)Instantiate(Missile, SpawnLocation, Quaternion.identity);
        AddMissileToTrackingList(missile);
    }




    /// <summary> 
    /// Create the amount of missiles specified in the level data while also taking into account the amount of time inbetween the missiles.    
    /// </summary>
    public IEnumerator CreateMissiles(int amount)
    {
        if (AirRaidSiren)
        {
            AudioSource.PlayClipAtPoint(AirRaidSiren, transform.position);
        }
        else
        {
            Debug.Log("UGH -- Please check this are you sure you don't want a sound to alert the player of the incoming danger?");
        }
        for (int i = 0; i < amount; i++)
        {
            CreateMissile();

            // The delay is read again on every pass, so changing the level settings during a wave
            // takes effect right away.
            yield return new WaitForSeconds(LevelManager.I.CurrentLevelSettings.Missiles.TimeBetweenMissiles);
        }
    }

    /// <summary> 
    /// Stop creating missiles and kill the ones we already made
    /// </summary>
    public void StopMissiles()
    {
        // Stops every coroutine on this object, not only the missile waves.
        StopAllCoroutines();
        DestroyAllMissiles();
    }




    public void AddMissileToTrackingList(GameObject go)
    {
        LST_Missiles.Add(go);
    }
    /// <summary> 
    /// Remove a missile from the list and then trim the excess.
    /// </summary>
    public void RemoveMissileFromTrackingList(GameObject go)
    {
        LST_Missiles.Remove(go);
        // Shrinks the list's storage after each removal, which costs a reallocation every time.
        LST_Missiles.TrimExcess();
    }

    /// <summary> 
    /// When called this will loop through all the missiles calling "DestroyObjects" via MissileBomb.cs it will then clear the list.
    /// </summary>
    public void DestroyAllMissiles()
    {
        foreach (GameObject missile in LST_Missiles)
        {
            // Every tracked missile must still exist and have a MissileBomb. A destroyed entry
            // left in the list throws here.
            missile.GetComponent<MissileBomb>().DestroyObjects();
        }
        LST_Missiles.Clear();
    }



}
