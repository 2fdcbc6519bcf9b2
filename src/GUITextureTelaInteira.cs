using UnityEngine;

// updatePosition é uma variavel que faz a guitexture atualizar toda vez
// que fizer uma mudanca de orientacao de tela de portrait pra landscape.
// Soh tem um problema, tem muito update e isso detona a performance da massa.
// Soh pra ficar ligado, tah?
public class GUITextureTelaInteira : MonoBehaviour {
	
	public bool calcularOnAwake;
	public bool zeroPosition;
	public bool updatePosition;
	public bool retainProportion=true;
	
	/// <summary>
	/// A constructor on a MonoBehaviour is not used by AddComponent, so these flags are normally
	/// set in the inspector.
	/// </summary>
	public GUITextureTelaInteira(bool zeroPosition1, bool updatePosition1, bool retainProportion1) {
		zeroPosition = zeroPosition1;
		updatePosition = updatePosition1;
		retainProportion = retainProportion1;
	}
	
	void Awake() {
		if (calcularOnAwake) {
			Inicializando ();
		}
	}
	
	public void Inicializando () {
		// se a pocisao for 0, muda
		if (zeroPosition) {
			gameObject.transform.position = Vector3.zero;
		}
		
		// muda o inset pra ocupar a tela interia
		if (retainProportion) {
			// Two GetComponent calls: the object needs a GUITexture, or this line throws.
			GetComponent<GUITexture>().pixelInset = Utils.RectTelaInteiraProporcionalCortando(GetComponent<GUITexture>().texture);
		}
		else {
			GetComponent<GUITexture>().pixelInset = new Rect(0,0,Screen.width,Screen.height);
		}
	}
	
	/// <summary>
	/// When updatePosition is on, the layout is recomputed every physics step so it follows
	/// orientation changes, at the cost of extra work each step.
	/// </summary>
	void FixedUpdate() {
		if (updatePosition) {
			Inicializando ();
			
			// se a pocisao for 0, muda
			if (zeroPosition) {
				// This repeats what Inicializando already did when zeroPosition is set.
				gameObject.transform.position = Vector3.zero;
			}
		}
	}
}
