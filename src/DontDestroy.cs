using UnityEngine;

	public class DontDestroy : MonoBehaviour {
		
		// Use this for initialization
	void Start () {
	// Survives scene loads only if bgMusic is found active at Start.
	if (GameObject.Find ("bgMusic").activeInHierarchy) {
			DontDestroyOnLoad(gameObject);
		}
	
		
	}
	
		// Update is called once per frame
		void Update () {
		}
}
