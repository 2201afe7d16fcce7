// Stand-in for the SoundManager plug-in: nothing is played; each call writes what it would play.
using UnityEngine;

public static class SoundManager
{
	static void Write(string what) { Debug.Log("Sound: " + what); }
	public static string LoadFromGroup(string group) { return group; }
	public static void PlaySFX(string clip) { Write("sfx " + clip); }
	public static void PlaySFXLoop(AudioSource source, string clip, bool tillDestroy) { Write("sfx loop " + clip); }
	public static void PlayConnection(string connection, bool immediately, float delay) { Write("music " + connection); }
	public static void StopSFX() { Write("stop sfx"); }
	public static void StopMusic() { Write("stop music"); }
	public static void MuteMusic(bool mute) { Write("music muted " + mute); }
	public static void MuteSFX(bool mute) { Write("sfx muted " + mute); }
}
