using UnityEngine;
using System;

public abstract class ALRORIOSingleton<T>:ALRORIO where T : MonoBehaviour
{
	
	public static T I {
		get ;
		private set ;
	}
	/// <summary>
	/// For derived classes to run awake()
	/// </summary>
	protected override void Awake ()
	{
		base.Awake ();
		
		// Throws if a second instance of T wakes while the first still exists.
		if (I != null)
				throw new Exception (this + " is instantiating a singleton that has already been declared, of type " +typeof(T));
		I = this as T;
		if (I == null)
				throw new ArgumentException (GetType () + " generic definition is incorrect! Check " + GetType () + ".cs!");
	}
	
}
