/*
 * Reflection-based extensions that find a GameObject's MonoBehaviour components implementing an
 * interface T, on the object alone or including its children. The single-result methods take the
 * first entry of the matching array method, and every method throws SystemException when T is not
 * an interface.
 */
using System;
using System.Linq;
using UnityEngine;
 
public static class GameObjectExtensions
{
    public static T[] GetInterfaces<T>(this GameObject gObj)
    {
        if (!typeof(T).IsInterface) throw new SystemException("Specified type is not an interface!");
 
        var mObjs = gObj.GetComponents<MonoBehaviour>();
 
        // A component matches only when its runtime type lists T itself among its interfaces; the
        // cast goes through object because T has no constraint linking it to MonoBehaviour.
        return (
                    from a in mObjs 
                    where a.GetType().GetInterfaces().Any(k => k == typeof(T))
                    select (T) (object) a).ToArray();
    }
 
    public static T GetInterface<T>(this GameObject gObj)
    {
        if (!typeof(T).IsInterface) throw new SystemException("Specified type is not an interface!");
 
        // Returns default(T), null for an interface, when no component implements T.
        return gObj.GetInterfaces<T>().FirstOrDefault();
    }
 
    public static T GetInterfaceInChildren<T>(this GameObject gObj)
    {
        if (!typeof(T).IsInterface) throw new SystemException("Specified type is not an interface!");
 
        return gObj.GetInterfacesInChildren<T>().FirstOrDefault();
    }
 
    public static T[] GetInterfacesInChildren<T>(this GameObject gObj)
    {
        if (!typeof(T).IsInterface) throw new SystemException("Specified type is not an interface!");
 
        // GetComponentsInChildren also searches the object itself and, by Unity's default, skips
        // inactive children.
        var mObjs = gObj.GetComponentsInChildren<MonoBehaviour>();
 
        return (
                    from a in mObjs
                    where a.GetType().GetInterfaces().Any(k => k == typeof(T))
                    select (T)(object)a).ToArray();
    }
}
