/*
 * Inspector data for one traceable part: order, success flag and priority.
 */
using UnityEngine;

public class TracingPart : MonoBehaviour 
{
	public int[] order;
	public bool succeded;
	public int priority;
}
