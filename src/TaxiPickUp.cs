/*
 * Creates a set number of objectives at the origin, hidden from the map and made kinematic, then
 * moves them to different points tagged TaxiPassengerPoint. ResetObjective, also reached through
 * PoolObjective, puts them back at the origin in that hidden state. Start must create the
 * objectives before placing them, because placing only moves objectives already in
 * ActiveObjectives.
 */
using UnityEngine;
using System.Collections.Generic;

public class TaxiPickUp : MonoBehaviour
{

    public GameObject[] Objectives;
    public List<GameObject> SpawnPoints;
    public List<GameObject> ActiveObjectives;

    public int NumberOfObjectivesToCreate = 5;

    public int MaxObjectives = 5;
    
	// Use this for initialization
	public void Start ()
	{
	    CreateObjectives();
        PlaceObjective();

	}
	

    public void PlaceObjective()
    {
        // The list is rebuilt from the scene on every call.
        SpawnPoints.Clear();

        SpawnPoints.AddRange(GameObject.FindGameObjectsWithTag("TaxiPassengerPoint"));

        for (int i = 0; i < ActiveObjectives.Count; i++)
        {
            // If there are fewer points than objectives, the rest stay where they were.
            if (SpawnPoints.Count == 0)
            {
                break;
            }
            int choice =Random.Range(0, SpawnPoints.Count);
            ActiveObjectives[i].transform.position = SpawnPoints[choice].transform.position;
            // Removing each used point keeps objectives on separate spots: with 3 points and 5
            // objectives, three are placed and two stay put.
            SpawnPoints.RemoveAt(choice);
            SpawnPoints.TrimExcess();

        }

    }

    public void ResetObjective()
    {
        foreach (GameObject part in ActiveObjectives)
        {
            part.transform.position = Vector3.zero;

            if (part.GetComponent<KGFMapIcon>())
            {
                part.GetComponent<KGFMapIcon>().SetVisibility(false);
            }

            if (part.GetComponent<Rigidbody>())
            {
                part.GetComponent<Rigidbody>().isKinematic = true;
            }
        }
    }

    public void CreateObjectives()
    {
        for (int i = 0; i < NumberOfObjectivesToCreate; i++)
        {
            // Prefabs are picked at random with repeats, so one type may appear several times.
            GameObject go = (GameObject)Instantiate(Objectives[Random.Range(0, Objectives.Length)], Vector3.zero, Quaternion.identity);

            if (go.GetComponent<KGFMapIcon>())
            {
                go.GetComponent<KGFMapIcon>().SetVisibility(false);
            }

            if (go.GetComponent<Rigidbody>())
            {
                go.GetComponent<Rigidbody>().isKinematic = true;
            }

            ActiveObjectives.Add(go);

        }
    }

    public void PoolObjective()
    {
        ResetObjective();
    }

}
