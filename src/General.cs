/*
 * Keeps the first General alive across scene loads and destroys any later duplicate.
 */
using UnityEngine;


	public class General:MonoBehaviour {

		private static General instance;

		// Use this for initialization
		void Start () {

			if (instance == null) {
				instance = this;
				DontDestroyOnLoad(gameObject);
			} else {
				Destroy(gameObject);
			}

		}
}
