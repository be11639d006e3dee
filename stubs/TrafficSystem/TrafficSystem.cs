// Stand-in for the traffic system package: the two components RoadSegmentManager looks for. Not its
// code; no traffic is simulated.
using UnityEngine;

public class TrafficSystemPiece : MonoBehaviour { }

public class TrafficSystemNode : MonoBehaviour { }
