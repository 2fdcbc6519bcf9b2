/*
 * Keeps its GameObject alive across scene loads through DontDestroyOnLoad.
 */
using UnityEngine;

public class Imortalidade : MonoBehaviour {

		
	void Awake() {
		DontDestroyOnLoad(gameObject);
	}
}
