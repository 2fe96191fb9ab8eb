/*
 * Remembers the last awakened instance and publishes its click_clip as the static click. PlaySound
 * sets clip, loop and volume on the object's own AudioSource, which must exist, and starts it
 * after delay seconds.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sounds on the object's own AudioSource.
/// </summary>
public class SoundManagerActivity : MonoBehaviour {

	private static SoundManagerActivity instance;
	public static AudioClip click;
	public AudioClip click_clip;

	void Awake () {
		instance = this;
		click = click_clip;
	}

	public static SoundManagerActivity getInstance () {
		return instance;
	}

	public void PlaySound (AudioClip clip, float delay, bool loop, float volume) {
		AudioSource source = GetComponent<AudioSource> ();
		source.clip = clip;
		source.loop = loop;
		source.volume = volume;
		source.PlayDelayed (delay);
	}
}
