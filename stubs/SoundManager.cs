// A small working replacement for the asset store's sound manager. There is no audio here: PlaySFX plays a named
// effect on an AudioSource of the engine stand-in, muted while effects are muted, and what plays shows in the log.
using UnityEngine;

public static class SoundManager
{
	static bool sfxMuted;

	public static AudioSource PlaySFX(string name)
	{
		var source = new AudioSource { clip = name, mute = sfxMuted };
		source.Play();
		return source;
	}

	public static void MuteSFX(bool mute)
	{
		sfxMuted = mute;
		Debug.Log(mute ? "sound effects muted" : "sound effects on");
	}

	public static void MuteMusic(bool mute) => Debug.Log(mute ? "music muted" : "music on");
}
