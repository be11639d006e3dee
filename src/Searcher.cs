using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

public static class Searcher
{
    //USES PROVIDED GENERIC TYPE
    public static T[] FindAllTInsideSphere<T>(Vector3 explosionPoint, float radius, float maxDistance) where T : Component
    {
        // Returns every collider whose volume overlaps the sphere.
        var c = Physics.OverlapSphere(explosionPoint, radius);

        // Takes the T that each collider's object carries, leaving out objects without one.
        return c.Select(col => col.GetComponent<T>()).Where(t => t != null).ToArray();
    }
    // Uses provided generic type and casts it into a type that the user specifies
    public static U[] FindAllTInsideSphereAsU<T, U>(Vector3 explosionPoint, float radius, float maxDistance) where T : Component where U : Component
    {
        // Keeps colliders whose object has a T, then filters them again down to type U by a direct
        // type check.
        return Physics.OverlapSphere(explosionPoint, radius).Where(col => col.GetComponent<T>() != null).WhereCast<Collider,U>().ToArray();
    }

    /// <summary>
    /// Returns objects inside the radius that a ray from the explosion point can hit.
    /// </summary>
    public static T[] FindExplosionVictims<T>(Vector3 explosionPoint, float radius, float maxDistance) where T : MonoBehaviour
    {

        var c = FindAllTInsideSphereAsU<T, Collider>(explosionPoint, radius, maxDistance).ToList();

        Ray ray = new Ray(explosionPoint, Vector3.zero);
        for (int i = 0; i < c.Count; )
        {
            RaycastHit hit;

            
            // The ray runs from the explosion toward the centre of the collider's bounds.
            ray.direction = (c[i].bounds.center - explosionPoint);
            Debug.DrawRay(ray.origin, ray.direction, Color.red);
            // The candidate is kept only when the ray, within maxDistance, meets it first and not a
            // collider standing in between.
            if (Physics.Raycast(ray, out hit, maxDistance) && hit.collider == c[i])
            {
                // The index advances only on a kept item, because RemoveAt shifts the next item
                // into slot i.
                i++;
            }
            else
            {
                c.RemoveAt(i);
            }
        }

        // Each kept collider's object carries a T, found by the sphere search above.
        return c.Select(col => col.GetComponent<T>()).ToArray();
    }

    /// <summary>
    /// Filters the source down to the items that are of type TT.
    /// </summary>
    /// <typeparam name="T">anything of type T that is a subclass of component</typeparam>
    /// <param name="source">the source that should be filtered</param>
    /// <returns>the items of the source that are of type TT.</returns>
    public static IEnumerable<TT> WhereCast<T, TT>(this IEnumerable<T> source) where T : Component where TT : Component
    {
        // Arrays are reused as they are; other sequences are copied once so they are counted and
        // enumerated only one time.
        T[] array = (source as T[]) ?? source.ToArray();
        List<TT> list = new List<TT>(array.Count());
        list.AddRange(array.OfType<TT>());
        return list;
    }

    public static Transform GetRootOfGameObject(Transform current)
    {
        // Climbs the hierarchy until it reaches the scene root or the child directly under an
        // object tagged "ObjectHolder".
        while (current.parent != null && current.parent.tag != "ObjectHolder")
        {
            current = current.parent;
        }
        return current;
    }

    public static T FindOnUnit<T>(Transform t) where T : Component
    {
        return GetRootOfGameObject(t).GetComponentInChildren<T>();
    }

    public static T FindOnUnit<T>(Transform t, string exceptionMessage) where T : Component
    {
        T value = GetRootOfGameObject(t).GetComponentInChildren<T>();
        if (value == null)
        {
            // Throws when the unit has no T anywhere beneath its root.
            throw new System.Exception(exceptionMessage);
        }
        return value;
    }

    public static bool GetFirstItemOfType<T>(Collider[] colliders, out T t) where T : Component
    {
        foreach (Collider c in colliders)
        {
            t = c.GetComponent<T>();
            if (t != null)
                return true;
        }
        t = null;
        return false;


    }

    /// <summary>
    /// Returns the nearest collider carrying a T, measured from each collider's transform position,
    /// not its bounds.
    /// </summary>
    public static bool GetClosestItemOfType<T>(Collider[] colliders, Vector3 midPoint,out T t) where T : Component
    {
        float closestDistanceSqr = Mathf.Infinity;
        t = null;
        foreach (var col in colliders)
        {
            T x = col.GetComponent<T>();
            if (x != null)
            {
                // This is a plain distance, not a squared one; it is only compared with other
                // distances, so order is preserved.
                var distanceBetween = Vector3.Distance(midPoint, col.transform.position);
                if (distanceBetween < closestDistanceSqr)
                {
                    closestDistanceSqr = distanceBetween;
                    t = x;
                }
            }
        }

        return t != null;
    }

    public static T[] FindAllOnUnit<T>(Transform t) where T : Component
    {
        return GetRootOfGameObject(t).GetComponentsInChildren<T>();
    }

    /// <summary>
    /// FindUp searches for the provided generic type in game objects up the hierachy starting at its parent.
    /// </summary>
    /// <typeparam name="T">The type we are looking for</typeparam>
    /// <param name="transform">starts from the parent of this transform</param>
    /// <returns>the first transform found contrianing type T otherwise returns the top most parentless factor</returns>
    public static  Transform FindUp<T>(Transform transform) where T : Component
    {
        Transform temp = transform;

        // Searching starts at the parent, so a T on the transform itself is never found.
        while (temp.parent != null)
        {
            temp = temp.parent;
            if (temp.GetComponent<T>() != null)
            {
                break;
            }
        }
        return temp;
    }

}
