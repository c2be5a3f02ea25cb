using UnityEngine;

/// <summary>
/// Plays the race sounds, one AudioSource each. A looping sound that is already playing is not
/// started again, so the callers may ask for it every frame. Nothing starts while isSoundPlay is
/// off.
/// </summary>
public class SoundsManager : MonoBehaviour {
	public static SoundsManager instance;
	public static bool isSoundPlay = true;

	public AudioSource coinSound;
	public AudioSource runSound;
	public AudioSource accSound;
	public AudioSource policeSound;
	public AudioSource crashSound;
	public AudioSource readySound;

	void Awake() {
		instance = this;
	}

	public void getCoinSounds() { play(coinSound); }
	public void Run_Sound() { play(runSound); }
	public void Run_Sound_STOP() { runSound.Stop(); }
	public void AccSounds() { play(accSound); }
	public void AccSounds_STOP() { accSound.Stop(); }
	public void PoliceSounds() { play(policeSound); }
	public void PoliceSounds_STOP() { policeSound.Stop(); }
	public void Destroy_sound() { play(crashSound); }
	public void Ready_321_Sound() { play(readySound); }

	public void All_Stop() {
		runSound.Stop();
		accSound.Stop();
		policeSound.Stop();
	}

	private void play(AudioSource sound) {
		if (isSoundPlay && !sound.isPlaying) {
			sound.Play();
		}
	}
}
