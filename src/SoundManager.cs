using UnityEngine;

/// <summary>
/// Background music and sound effects, each of which can be switched off.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public AudioSource music;
	public AudioSource effect;
	[HideInInspector]
	public bool musicEnabled = true;
	[HideInInspector]
	public bool soundEffctEnabled = true;

	/// <summary>
	/// The clip is kept while music is off, so it plays when music is switched on again.
	/// </summary>
	public void playMusic(string name)
	{
		music.clip = Resources.Load<AudioClip>("Sound/" + name);
		music.loop = true;
		if (musicEnabled)
			music.Play();
	}

	public void playSoundEffct(string name)
	{
		if (soundEffctEnabled)
			effect.PlayOneShot(Resources.Load<AudioClip>("Sound/" + name));
	}

	public void musicOpenOrClose(bool open)
	{
		if (open)
			music.Play();
		else
			music.Stop();
	}
}
