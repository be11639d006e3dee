/*
 * Each closed type T gets its own static lists: every instance joins Units in Awake, and
 * ActiveUnits tracks which instances are currently enabled.
 */
using UnityEngine;
using System.Collections.Generic;

public  abstract class ALRORIOList<T>:ALRORIO where T:ALRORIOList<T>
{

		public static List<T> Units {
				get;
				private set;
		}

		public static List<T> ActiveUnits {
				get;
				private set;
		}

		public static int Cnt {
				get {
						return Units.Count;
				}
		}
		
		protected override void Awake ()
		{
				base.Awake ();
				// The first instance creates both lists, so Cnt can only be read after at least
				// one instance has awakened.
				if (Units == null) {
						Units = new List<T> ();
						ActiveUnits = new List<T> ();
				}
				Units.Add ((T)this);
		}
		
		protected virtual void OnEnable ()
		{
			ActiveUnits.Add ((T)this);
		}
		
		protected virtual void OnDisable ()
		{
				ActiveUnits.Remove ((T)this);
		}
}
