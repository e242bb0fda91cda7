using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's music. There is no audio here: it keeps what is playing, the sound and commentary
/// settings and the pause, as plain state. The settings are stored inverted, as the settings
/// screen reads them back: "soundON" and "commentaryON" hold 0 for on and 1 for off.
/// </summary>
public class MySound : MonoBehaviour
{
	/// <summary>
	/// This finds the instance in the scene on first use and caches it.
	/// </summary>
	public static MySound SharedInstance
	{
		get
		{
			if (MySound._instance == null)
			{
				MySound._instance = (UnityEngine.Object.FindObjectOfType(typeof(MySound)) as MySound);
			}
			return MySound._instance;
		}
	}

	private static MySound _instance = null;

	/// <summary>
	/// The looping clips playing now, each once. A clip played without looping ends at once.
	/// </summary>
	public static List<SOUND_CLIP> playingClips = new List<SOUND_CLIP>();

	/// <summary>
	/// Set while the game is paused or in the background; the clips keep their place.
	/// </summary>
	public bool isPaused = false;

	public static bool isSoundOn
	{
		get { return PlayerPrefs.GetInt("soundON") == 0; }
	}

	public static bool isCommentaryOn
	{
		get { return PlayerPrefs.GetInt("commentaryON") == 0; }
	}

	/// <summary>
	/// Starts clip on source unless the sound is off; a clip already playing goes on.
	/// </summary>
	public static void playSound(SOUND_CLIP clip, Transform source, bool loop)
	{
		if (!MySound.isSoundOn || !loop || MySound.playingClips.Contains(clip))
		{
			return;
		}
		MySound.playingClips.Add(clip);
	}

	public static void StopSound(SOUND_CLIP clip, Transform source)
	{
		MySound.playingClips.Remove(clip);
	}

	public void PauseSound()
	{
		this.isPaused = true;
	}

	public void ResumeSound()
	{
		this.isPaused = false;
	}

	/// <summary>
	/// Stores the sound setting; turning it off stops what is playing.
	/// </summary>
	public void setSoundMode(bool on)
	{
		PlayerPrefs.SetInt("soundON", on ? 0 : 1);
		if (!on)
		{
			MySound.playingClips.Clear();
		}
	}

	public void setCommentaryMode(bool on)
	{
		PlayerPrefs.SetInt("commentaryON", on ? 0 : 1);
	}
}
