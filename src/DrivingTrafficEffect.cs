/*
 * Moves an object forward at Speed every frame and returns it to its start when it enters a
 * trigger named EndOfArea, so traffic loops.
 */
using UnityEngine;

public class DrivingTrafficEffect : MonoBehaviour
{

    public Vector3 StartingPosition;

    public float Speed;

    public void Start()
    {
        StartingPosition = transform.position;
    }

    public void ResetPosition(Vector3 Pos)
    {
        transform.position = Pos;
    }

    public void MoveForward()
    {
        // Scaled by deltaTime, so Speed is in units per second along the object's own forward
        // axis.
        transform.Translate(Vector3.forward * Speed * Time.deltaTime);
    }

    public void Update()
    {
        MoveForward();
    }

    public void OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.name == "EndOfArea")
        {
            ResetPosition(StartingPosition);
        }
    }


}
