using UnityEngine;

/// <summary>
/// The menu's background music, on the AudioSource beside it.
/// </summary>
public class Main_music : MonoBehaviour {
	public static Main_music instance_m;

	void Awake() {
		instance_m = this;
	}

	public void MainBg_sound() {
		AudioSource music = GetComponent<AudioSource>();
		if (!music.isPlaying) {
			music.Play();
		}
	}

	public void MainBg_sound_STOP() {
		GetComponent<AudioSource>().Stop();
	}
}
