using UnityEngine.SceneManagement;

/// <summary>
/// Carrega as cenas do jogo.
/// </summary>
public static class LoadingScreen {
	
	public static void CarregarCenaDiferente(string cena) {
		SceneManager.LoadScene(cena);
	}
}
