/*
 * Inspector data for one trace point: its index and a touch flag.
 */
using UnityEngine;

public class TracingPoint : MonoBehaviour 
{
	public int index;
	public bool single_touch;
}
