using UnityEngine;

/// <summary>
/// Toca os efeitos e a musica de fundo. Instance is the first copy's; a later copy, from a menu
/// scene loaded again, is destroyed by the ImortalidadePrincipal on the same object.
/// </summary>
public class SoundManager : MonoBehaviour {
	
	public AudioClip somBotao;
	public AudioClip musicaDeFundo;
	
	public bool sfxOn { get; private set; }
	public bool musicaDeFundoOn { get; private set; }
	
	private static SoundManager instance;
	public static SoundManager Instance { get { return instance; } }
	
	AudioSource efeitos;
	AudioSource musica;
	
	void Awake() {
		if (instance != null) {
			return;
		}
		instance = this;
		efeitos = gameObject.AddComponent<AudioSource>();
		musica = gameObject.AddComponent<AudioSource>();
		musica.clip = musicaDeFundo;
		musica.loop = true;
		sfxOn = true;
		MusicaFundoLigar();
	}
	
	public static void Som(AudioClip clip) {
		Som(clip, 1f);
	}
	
	public static void Som(AudioClip clip, float volume) {
		if (instance != null && instance.sfxOn) {
			instance.efeitos.PlayOneShot(clip, volume);
		}
	}
	
	public static void Botao() {
		if (instance != null) {
			Som(instance.somBotao);
		}
	}
	
	public static void LigarSFX() {
		instance.sfxOn = true;
	}
	
	public static void DesligarSFX() {
		instance.sfxOn = false;
	}
	
	public static void MusicaFundoLigar() {
		instance.musicaDeFundoOn = true;
		instance.musica.Play();
	}
	
	public static void MusicaFundoDesligar() {
		instance.musicaDeFundoOn = false;
		instance.musica.Stop();
	}
}
