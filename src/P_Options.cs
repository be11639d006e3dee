/*
 * Options panel exposing Volume, Quality and OptForanalytics button methods.
 */
using UnityEngine;

public class P_Options : GuiALRORIO<P_Options>
{
	public void Volume ()
	{
		
	}
	public void Quality ()
	{
		
	}

	public void OptForanalytics ()
	{
		
	}

}
