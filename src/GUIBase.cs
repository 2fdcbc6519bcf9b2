using UnityEngine;
using System.Collections;

/// <summary>
/// Base das telas de menu: fade entre estados, botao de voltar e dialogos.
/// </summary>
public class GUIBase : MonoBehaviour {
	
	// 1 is opaque
	protected float guiAlpha = 1;
	protected int posicaoMenuAtual;
	protected bool podeClicar = true;
	protected bool dialogoMostrar;
	
	// seconds for each half of a fade
	float tempoFade = 0.25f;
	
	string dialogoTitulo, dialogoMensagem, dialogoBotao1, dialogoBotao2, dialogoMetodo;
	
	/// <summary>
	/// Blocks clicks, fades out, switches to estado, fades back in and allows clicks again.
	/// </summary>
	protected void FadeGUI(int estado) {
		StartCoroutine(Fade(estado));
	}
	
	IEnumerator Fade(int estado) {
		podeClicar = false;
		while (guiAlpha > 0) {
			guiAlpha -= Time.deltaTime / tempoFade;
			yield return null;
		}
		guiAlpha = 0;
		posicaoMenuAtual = estado;
		while (guiAlpha < 1) {
			guiAlpha += Time.deltaTime / tempoFade;
			yield return null;
		}
		guiAlpha = 1;
		podeClicar = true;
	}
	
	/// <summary>
	/// Draws the Back button; true when it was clicked and starts the fade to estado.
	/// </summary>
	protected bool Voltar(int estado) {
		if (GUI.Button(Utils.Rect(Utils.W(5),Utils.screenHeight - Utils.H(60),Utils.W(150),Utils.H(50)), "Back", Utils.skinEspecial.button) && podeClicar) {
			SoundManager.Botao();
			FadeGUI(estado);
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Opens a dialog: botao1 closes it and sends metodo, when not empty; botao2, when not empty,
	/// just closes it. segundos above 0 close it unanswered after that time.
	/// </summary>
	protected void DialogoConstrucao(string titulo, string mensagem, string botao1, string botao2, string metodo, float segundos) {
		dialogoTitulo = titulo;
		dialogoMensagem = mensagem;
		dialogoBotao1 = botao1;
		dialogoBotao2 = botao2;
		dialogoMetodo = metodo;
		dialogoMostrar = true;
		CancelInvoke("DialogoFechar");
		if (segundos > 0) {
			Invoke("DialogoFechar", segundos);
		}
	}
	
	protected void DialogoMostrar() {
		if (!dialogoMostrar) {
			return;
		}
		GUI.Box(Utils.Rect(Utils.screenWidth/2f - Utils.W(300),Utils.screenHeight/2f - Utils.H(150),Utils.W(600),Utils.H(300)), dialogoTitulo + "\n\n" + dialogoMensagem, Utils.skinEspecial.box);
		if (GUI.Button(Utils.Rect(Utils.screenWidth/2f - Utils.W(250),Utils.screenHeight/2f + Utils.H(70),Utils.W(200),Utils.H(50)), dialogoBotao1, Utils.skinEspecial.button)) {
			DialogoFechar();
			if (dialogoMetodo != string.Empty) {
				SendMessage(dialogoMetodo);
			}
		}
		if (dialogoBotao2 != string.Empty && GUI.Button(Utils.Rect(Utils.screenWidth/2f + Utils.W(50),Utils.screenHeight/2f + Utils.H(70),Utils.W(200),Utils.H(50)), dialogoBotao2, Utils.skinEspecial.button)) {
			DialogoFechar();
		}
	}
	
	void DialogoFechar() {
		dialogoMostrar = false;
	}
	
	void SairDoAplicativo() {
		Application.Quit();
	}
}
