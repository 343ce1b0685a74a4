using UnityEngine;

public class HierrachyManager : MonoBehaviour
{
	/// <summary>
	/// The active object of that name, or null.
	/// </summary>
	public static GameObject FindActiveGameObjectWithName (string name)
	{
		return GameObject.Find (name);
	}
}
