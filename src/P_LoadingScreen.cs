/*
 * Loading screen panel exposing the Shutter whose TweenPosition level selection plays.
 */
using UnityEngine;

public class P_LoadingScreen : GuiALRORIO<P_LoadingScreen> {

		public GameObject Shutter;

		
}
