/*
 * Holds a serialized list of node Transforms in ChildrenNodes.
 */
using UnityEngine;
using System.Collections.Generic;

public class UGHWayPointParent : MonoBehaviour
{
	public List<Transform> ChildrenNodes;
	
	public void GetChildrenNodes ()
	{
		
	}
	
	public void AutoLink ()
	{
		
	}
}
