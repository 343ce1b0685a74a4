/*
 * Holds two static values that scripts share across scenes without needing an instance.
 */
using UnityEngine;

public class StaticVariables : MonoBehaviour 
{
	public static bool canCheckLock = true ;
	public static int modeSelected;
	void Start () 
	{
	
	}
	
	
	void Update () 
	{
	
	}
}
