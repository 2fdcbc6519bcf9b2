using UnityEngine;

/// <summary>
/// Helpers que toda tela usa: tamanhos num layout de referencia de 1920x1080 escalados pra tela,
/// e o skin compartilhado.
/// </summary>
public static class Utils {
	
	static GUISkin skin;
	
	public static int screenWidth { get { return Screen.width; } }
	public static int screenHeight { get { return Screen.height; } }
	
	/// <summary>
	/// The one skin every screen draws with; screens set font sizes and alignment on it.
	/// </summary>
	public static GUISkin skinEspecial {
		get {
			if (skin == null) {
				skin = new GUISkin();
			}
			return skin;
		}
	}
	
	// largura no layout de referencia escalada pra largura da tela
	public static float W(float x) {
		return x * screenWidth / 1920f;
	}
	
	// altura no layout de referencia escalada pra altura da tela
	public static float H(float y) {
		return y * screenHeight / 1080f;
	}
	
	public static Rect Rect(float x, float y, float w, float h) {
		return new Rect(x, y, w, h);
	}
	
	/// <summary>
	/// Inset that covers the whole screen with the texture at its own proportions, centred,
	/// cropping what spills over.
	/// </summary>
	public static Rect RectTelaInteiraProporcionalCortando(Texture texture) {
		float escala = Mathf.Max(screenWidth / (float)texture.width, screenHeight / (float)texture.height);
		float largura = texture.width * escala;
		float altura = texture.height * escala;
		return new Rect((screenWidth - largura) / 2f, (screenHeight - altura) / 2f, largura, altura);
	}
}
