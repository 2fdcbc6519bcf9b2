/*
 * Keeps the first instance alive across scene loads, destroys later duplicates, and can switch on
 * Application.runInBackground.
 */
using UnityEngine;

public class ImortalidadePrincipal : MonoBehaviour {

	public bool runInBackground;	
	private static ImortalidadePrincipal instance;
	
	
	void Awake() {
		if (instance != null) {
			Destroy(gameObject);
		}
		else {
			instance = this;
			DontDestroyOnLoad(gameObject);
			
			if (runInBackground) {
				Application.runInBackground = true;
			}
		}
	}
}
