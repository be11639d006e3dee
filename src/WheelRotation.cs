/*
 * Draws a touch steering wheel near the bottom of the screen and turns finger movement into a
 * steering angle. Update either follows the finger that grabbed the wheel, clamping the angle to
 * plus or minus maximumAngle, or, once the wheel is released, turns it back toward 0. Each frame
 * it also publishes the angle divided by 100 in the static SendVariable and as a fraction of
 * maximumAngle in num_to_send. OnGUI draws the texture rotated by that angle.
 */
using UnityEngine;

public class WheelRotation : MonoBehaviour
{
    private Vector2 deltaPivot = Vector2.zero;

    public float maximumAngle;

    public float wheelFreeSpeed = 200.0f;

    private float wheelAngle;

    private bool wheelBeingHeld;

    /// <summary>
    /// GUI coordinates, with y measured down from the top of the screen.
    /// </summary>
    private Rect wheelPosition;

    /// <summary>
    /// Screen coordinates, with y measured up to match Touch.position, used for the angle and
    /// distance math.
    /// </summary>
    private Vector2 wheelCenter;

    private float wheelTempAngle;

    public float wheelSize;

    public Texture2D wheelTexture;

    private float originalWidth = 1024.0f;

    private float originalHeight = 768.0f;

    private int touchId = -1;

    public static float SendVariable; // This is used to send the angle to the player controller

    private Vector2 touchPosition;

    public float vSliderValue = 0.0f;

    public bool hand_side; // right = true, left = false

    public float num_to_send; // float between -1 , 1




    // Use this for initialization 
    void Start()
    {
        wheelBeingHeld = false;

        // Integer division, so a 1024-wide screen gives 256.
        wheelSize = Screen.width/4;

        if (hand_side == true)
        {
            wheelPosition = new Rect(Screen.width - wheelSize - 45, Screen.height - wheelSize - 50, wheelSize, wheelSize);
        }
        else
        {
            wheelPosition = new Rect(20, Screen.height - wheelSize - 50, wheelSize, wheelSize);
        }

        // Flips y into touch space: on a 1024x768 screen with the wheel on the right, the rect
        // sits at 723, 462 and the center at 851, 178.
        wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width * 0.5f, Screen.height - wheelPosition.y - wheelPosition.height * 0.5f);

        wheelAngle = 0;
    }

    public float GetAngle()
    {
        return (wheelAngle);
    }
    


    // Update is called once per frame
    void Update()
    {
        SendVariable = (wheelAngle / 100); // this scales it down to an appropriate number
        // Stays between -1 and 1, because the held angle is clamped and the released angle only
        // shrinks toward 0.
        num_to_send = (wheelAngle / maximumAngle);
        if (wheelBeingHeld)
        {
            foreach (Touch t in Input.touches)
            {
                if (t.fingerId == touchId)
                {
                    touchPosition = t.position;

                    if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
                    {
                        // The release takes effect next frame; this frame still steers with the
                        // last position.
                        wheelBeingHeld = false;
                    }
                }
            }

            // Vector2.Angle is unsigned, 0 to 180 from straight up, so the finger's side of the
            // center sets the direction: on the right, a move from 30 to 50 degrees adds 20, and
            // on the left the same move subtracts 20.
            float newWheelAngle = Vector2.Angle(Vector2.up, touchPosition - wheelCenter);

            // Touches within 20 pixels of the center do not turn the wheel, though wheelTempAngle
            // is still updated below, so no jump follows.
            if (Vector2.Distance(touchPosition, wheelCenter) > 20)
            {
                //right
                if (touchPosition.x > wheelCenter.x)
                {
                    wheelAngle += (newWheelAngle - wheelTempAngle);

                }
                //left
                else
                {
                    wheelAngle -= (newWheelAngle - wheelTempAngle);

                }
                
            }

            // cap max rotation
            if (wheelAngle > maximumAngle)
            {
                wheelAngle = maximumAngle;
            }
            if (wheelAngle < -maximumAngle)
            {
                wheelAngle = -maximumAngle;
            }

            wheelTempAngle = newWheelAngle;
        }

        // wheel is free to spin
        else
        {
            foreach (Touch t in Input.touches)
            {
                if (t.phase == TouchPhase.Began)
                {
                    // The rect uses GUI coordinates, so the touch's y is flipped before the hit
                    // test.
                    if (wheelPosition.Contains(new Vector2(t.position.x, Screen.height - t.position.y)))
                    {
                        wheelBeingHeld = true;
                        // Recording the grab angle means the first held frame adds no turn.
                        wheelTempAngle = Vector2.Angle(Vector2.up, t.position - wheelCenter);

                        touchId = t.fingerId;
                    }
                }
            }

            if (!Mathf.Approximately(0, wheelAngle))
            {
                // At 200 degrees per second and 30 frames per second this is about 6.7 degrees a
                // frame; if less angle than that remains, the wheel snaps to 0 instead of
                // overshooting.
                float deltaAngle = wheelFreeSpeed * Time.deltaTime;

                if (Mathf.Abs(deltaAngle) > Mathf.Abs(wheelAngle))
                {
                    wheelAngle = 0;
                }
                else
                {
                    if (wheelAngle > 0)
                    {
                        wheelAngle -= deltaAngle;
                    }
                    else
                    {
                        wheelAngle += deltaAngle;
                    }
                }
            }

            
        } 
    }

    void OnGUI()
    {
        // RotateAroundPivot changes GUI.matrix, and restoring it afterwards keeps later GUI
        // drawing unrotated; since deltaPivot is zero, the pivot is the rect's center.
        Matrix4x4 originalMatrix = GUI.matrix;

        // rotate gui
        GUIUtility.RotateAroundPivot(wheelAngle, wheelPosition.center + deltaPivot);

        // draw steering wheel
        GUI.DrawTexture(wheelPosition, wheelTexture);



        GUI.matrix = originalMatrix;
    }
}
