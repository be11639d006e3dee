// Stand-in for Unity Standard Assets' SmoothFollow camera script. Not its code: it keeps the target
// the game gives it; no camera is moved.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : MonoBehaviour
    {
        public Transform target;
    }
}
