/*
 * Gathers a road piece's spawn points on Awake, then hides their meshes and picks one at random.
 * The points are either traffic-system nodes under the parent TrafficSystemPiece or children
 * tagged CustomRoadPeiceNode. ChooseAndReturnSpawnPoint can be called again to pick a new point.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoadSegmentManager : MonoBehaviour
{



    public enum RoadPeices
    {
        RoadAndTrafficSystem,
        Custom
    }

    public RoadPeices SelectedRoadPeices;

    public int MaxAmountOfObjectsPerRoadPiece = 1;
    public int CurrentAmountOfObjects;

    public GameObject Parent;
    public List<GameObject> SpawnPoints;
    public GameObject ChosenSpawnPoint;

    public GameObject NodeParent;

    public void Awake()
    {

        // This replaces any value set in the inspector, so each piece allows one object.
        MaxAmountOfObjectsPerRoadPiece = 1;
        if (SelectedRoadPeices == RoadPeices.RoadAndTrafficSystem)
        {
            NodeParent = GetComponentInParent<TrafficSystemPiece>().gameObject;
            // The search goes only two levels deep, the parent's children and their children;
            // nodes nested deeper are not found.
            foreach (Transform Layers in NodeParent.transform)
            {
                foreach (Transform Nodes in Layers)
                {
                    if (Nodes.GetComponent<TrafficSystemNode>())
                    {
                        SpawnPoints.Add(Nodes.gameObject);

                    }
                }
            }
        }
        else
        {
            // GetComponentInParent also checks the object itself, so this finds this component and
            // the search starts at this object.
            NodeParent = GetComponentInParent<RoadSegmentManager>().gameObject;
            foreach (Transform Layers in NodeParent.transform)
            {
                foreach (Transform Nodes in Layers)
                {
                    if (Nodes.tag == "CustomRoadPeiceNode")
                    {
                        SpawnPoints.Add(Nodes.gameObject);

                    }
                }
            }
        }
        //Hide the spawn point nodes while playing.
        for (int i = 0; i < SpawnPoints.Count; i++)
        {
            // Each spawn point needs a MeshRenderer.
            SpawnPoints[i].GetComponent<MeshRenderer>().enabled = false;
        }
        ChooseAndReturnSpawnPoint();
    }

    public GameObject ChooseAndReturnSpawnPoint()
    {
        // The integer Random.Range excludes its upper bound, so any index from 0 to Count-1 can be
        // picked; with an empty list the indexing throws.
        return ChosenSpawnPoint = SpawnPoints[Random.Range(0, SpawnPoints.Count)];
    }





}
