/*
 * Draws the start menu as a state machine on posicaoMenuAtual: title screen (0), options (100),
 * input remapping (110) and credits (200). Start reapplies quality, music and sound settings that
 * SalvarOpcoes stored in PlayerPrefs, and each toggle or quality change on the options screen is
 * saved at once. OnGUI fades every widget by guiAlpha, greys the menu out while a dialog is shown,
 * then draws the dialog with GUI enabled. The remapping panel is drawn by InputUser, switched on
 * from the options screen and off again when Voltar returns true in state 110.
 */
using UnityEngine;

public class GUIStartMenu : GUIBase {

	public bool showOptions, showLogo, showCredits;
	public GUIStartMenuStartButton startButton;
	public GUIStartMenuOptions optionsButton;
	
	
	void Start()
	{
		// applying the saved options
		if (PlayerPrefs.GetInt("AlgoSalvo") == 1) {
			QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("Qualidade"));
			if (PlayerPrefs.GetInt("MusicaDeFundo") == 1) {
				SoundManager.MusicaFundoLigar();
			}
			else {
				SoundManager.MusicaFundoDesligar();
			}
			if (PlayerPrefs.GetInt("SFX") == 1) {
				SoundManager.LigarSFX();
			}
			else {
				SoundManager.DesligarSFX();
			}
		}
	}
	
	
	private void OnGUI()
	{
		try {
			// fading
			GUI.color = new Color(1,1,1,guiAlpha);
			
			// aboreting all guis
			if (dialogoMostrar) {
				// Widgets drawn while disabled stay visible but ignore clicks, so the menu cannot
				// be used behind an open dialog.
				GUI.enabled = false;
			}
			
			// maquina de estados
			MaquinaDeEstados();
			
			// aboreting all guis
			GUI.enabled = true;
			
			// dialogo construcao
			DialogoMostrar();
		}
		catch {
			// Any exception thrown while drawing is caught here and turned into an error dialog
			// instead of escaping OnGUI.
			DialogoConstrucao("Erro", "Erro GUI", "Ok", string.Empty, string.Empty, 0);
		}
	}
	
	
	void MaquinaDeEstados()
	{
		switch(posicaoMenuAtual) {
		case 0: // tela inicial
			TelaInicial();
			break;			
		case 100: // options
			Options();
			Voltar(0);
			break;
		case 110: // opcoes
			OptionsInput();
			if (Voltar(100)) {
				// Undoes the enableGUI = true set by the Input Manager button in Options, so
				// InputUser's remapping panel stops drawing.
				InputUser.Instance.enableGUI = false;
			}
			break;
		case 200: // credits
			Credits();
			Voltar(0);
			break;
		}
	}
	
	void TelaInicial()
	{
		if (GUI.Button(Utils.Rect(Utils.W(325),Utils.H(155),Utils.W(150),Utils.H(40)), "Start", Utils.skinEspecial.button) && podeClicar) {
			if (startButton.sceneToLoad != string.Empty) {
				// Cleared before loading so further clicks are ignored; with an empty scene name
				// only the button sound plays.
				podeClicar = false;
				LoadingScreen.CarregarCenaDiferente(startButton.sceneToLoad);
			}
			SoundManager.Botao();
		}
		if (GUI.Button(Utils.Rect(Utils.W(325),Utils.H(205),Utils.W(150),Utils.H(40)), "Options", Utils.skinEspecial.button) && podeClicar) {
			FadeGUI(100);
			SoundManager.Botao();
		}
		if (GUI.Button(Utils.Rect(Utils.W(325),Utils.H(255),Utils.W(150),Utils.H(40)), "Credits", Utils.skinEspecial.button) && podeClicar) {
			FadeGUI(200);
			SoundManager.Botao();
		}
		// On Android the back button arrives as Escape, and it opens a confirmation dialog instead
		// of quitting at once.
		if (Application.platform == RuntimePlatform.Android) {
			if (podeClicar) {
				if (Input.GetKeyDown(KeyCode.Escape)) {
					DialogoConstrucao("Alerta!", "Deseja sair do aplicativo?","Sim","Não","SairDoAplicativo",5);
				}
			}
		}
	}
		
	
	void Options()
	{
		string textoMusic = string.Empty;
		string textoSFX = string.Empty;
		
		if (SoundManager.Instance.musicaDeFundoOn) {
			textoMusic = "Music: On";
		}
		else {
			textoMusic = "Music: Off";
		}
		
		if (SoundManager.Instance.sfxOn) {
			textoSFX = "Sound SFX: On";
		}
		else {
			textoSFX = "Sound SFX: Off";
		}
		
		if (GUI.Button(Utils.Rect(Utils.W(5),Utils.H(60),Utils.W(200),Utils.H(50)), textoSFX, Utils.skinEspecial.button)) {
			SoundManager.Botao();
			if (SoundManager.Instance.sfxOn) {
				SoundManager.DesligarSFX();
			}
			else {
				SoundManager.LigarSFX();
			}
			// Saved right away so the choice survives a restart and is reapplied by Start.
			SalvarOpcoes();
		}
		if (GUI.Button(Utils.Rect(Utils.W(5),Utils.H(115),Utils.W(200),Utils.H(50)), textoMusic, Utils.skinEspecial.button)) {
			SoundManager.Botao();
			
			if (SoundManager.Instance.musicaDeFundoOn) {
				SoundManager.MusicaFundoDesligar();
			}
			else {
				SoundManager.MusicaFundoLigar();
			}
			SalvarOpcoes();
		}		
		if (GUI.Button(Utils.Rect(Utils.W(5),Utils.H(170),Utils.W(200),Utils.H(50)), "Input Manager", Utils.skinEspecial.button)) {
			SoundManager.Botao();
			InputUser.Instance.enableGUI = true;
			FadeGUI(110);
		}
		
		Rect a = Utils.Rect(Utils.W(5),Utils.H(225),Utils.W(250),Utils.H(80));
		GUI.Box(a, "Quality: " + QualitySettings.names[QualitySettings.GetQualityLevel()], Utils.skinEspecial.box);
		if (GUI.Button(Utils.Rect(Utils.W(22),Utils.H(253),Utils.W(100),Utils.H(40)), "Decrease", Utils.skinEspecial.button)) {
			SoundManager.Botao();
			QualitySettings.DecreaseLevel();
			SalvarOpcoes();
		}
		if (GUI.Button(Utils.Rect(Utils.W(142),Utils.H(253),Utils.W(100),Utils.H(40)), "Increase", Utils.skinEspecial.button)) {
			SoundManager.Botao();
			QualitySettings.IncreaseLevel();
			SalvarOpcoes();
		}
	}
	
	
	void OptionsInput()
	{
	}
	
	
	void SalvarOpcoes()
	{
		// The flag tells Start that saved values exist; booleans are stored as 1 or 0 and compared
		// with 1 when read back.
		PlayerPrefs.SetInt("AlgoSalvo",1);
		PlayerPrefs.SetInt("Qualidade",QualitySettings.GetQualityLevel());
		if (SoundManager.Instance.musicaDeFundoOn) {
			PlayerPrefs.SetInt("MusicaDeFundo",1);
		}
		else {
			PlayerPrefs.SetInt("MusicaDeFundo",0);
		}
		if (SoundManager.Instance.sfxOn) {
			PlayerPrefs.SetInt("SFX",1);
		}
		else {
			PlayerPrefs.SetInt("SFX",0);
		}
	}
	
	
	void Credits()
	{		
	}
}
