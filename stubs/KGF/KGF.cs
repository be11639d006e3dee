// Stand-in for the KGF map system (the minimap). Not its code: only the members the game calls.
// Nothing is drawn; the icons' visibility and the map's target are kept and can be read.
using UnityEngine;

public class KGFMapIcon : MonoBehaviour
{
    public bool IsVisible = true;

    public void SetVisibility(bool visible)
    {
        IsVisible = visible;
    }
}

public class KGFMapSystem : MonoBehaviour
{
    public GameObject Target;

    public void SetTarget(GameObject target)
    {
        Target = target;
    }
}

public static class KGFAccessor
{
    /// <summary>The scene's object of type T.</summary>
    public static T GetObject<T>() where T : Object
    {
        return Object.FindObjectOfType<T>();
    }
}
