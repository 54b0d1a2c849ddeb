/*
 * Keeps one pool of audio sources alive across scene loads. At Start, each music and sound prefab
 * is cloned three times under "Music" and "Sound" children, and the clones are indexed by
 * lowercased name. Static methods look sources up by name to play, stop or set volume, and do
 * nothing while the matching on/off flag is false. Music uses only the first source of each track
 * and remembers the current track name, so switching music back on resumes it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundController : MonoBehaviour {
	public enum soundName{ach, buttonclick};
	public enum musicName{mainTheme, win, loose, menuTheme};
	public const int maxSourcesPerSound = 3;
	
	private static Dictionary<string, List<AudioSource>> soundDict = new Dictionary<string, List<AudioSource>>();
	private static Dictionary<string, List<AudioSource>> musicDict = new Dictionary<string, List<AudioSource>>();
	
	public static SoundController instance = null;
	
	static bool isSoundOn;
	static bool isMusicOn;
	
	static string curMusicName;
	
	public AudioSource[] music;
	public AudioSource[] sound;
	
	void Start()
	{	
		// A controller whose object name differs from the current instance's replaces it. One with
		// the same name destroys itself instead, so only one controller per name persists.
		if (instance != null && gameObject.name != instance.name) {
			Destroy(instance.gameObject);
		}
		if (instance != null && gameObject.name == instance.name) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(this);
		
		var m = new GameObject("Music");
		var s = new GameObject("Sound");
		
		m.transform.parent = transform;
		s.transform.parent = transform;
		
		// The dictionaries are static and outlive any one controller, so they are emptied before
		// this controller's sources are added.
		soundDict.Clear();
		musicDict.Clear();
		for(var i = 0; i < music.Length; i++)
		{
			AddNewClip(music[i], m.transform, musicDict);
		}
		for(var i = 0; i < sound.Length; i++)
		{
			AddNewClip(sound[i], s.transform, soundDict);
		}

		curMusicName = string.Empty;
		
		// Both switches start from the same saved flag, Globals.snd, because each setter also
		// writes that flag.
		SoundSwitch = Globals.instance.snd;
		MusicSwitch = Globals.instance.snd;
		MusicVolume(100);
		// MusicVolume turns the sound flag on with the music; the saved setting is put back.
		Globals.instance.snd = SoundSwitch;
	}
	
	void FixedUpdate()
	{
		
	}
	
	/// <summary>
	/// Makes maxSourcesPerSound clones so that up to three copies of one sound can overlap. Keys
	/// are lowercased, so every lookup lowercases its name too. A repeated name replaces the
	/// earlier list.
	/// </summary>
	void AddNewClip(AudioSource clip, Transform parent, Dictionary<string, List<AudioSource>> container)
	{
		var l = new List<AudioSource>();
		
		for(var i = 0; i < maxSourcesPerSound; i++)
		{
			var tempClip = (AudioSource)Instantiate(clip);
			tempClip.transform.parent = parent;
			tempClip.playOnAwake = false;
			// Music keeps this looping default. SoundPlay overwrites it with isLooped each time it
			// plays.
			tempClip.loop = true;
			
			l.Add(tempClip);
		}
		
		container[clip.name.ToLower()] = l;
	}
	
	public static bool SoundPlay(soundName sName)
	{
		return SoundPlay(sName.ToString(), false);
	}
	/// <summary>
	/// Uses the first idle source of the named sound. Returns false when sound is off, the name is
	/// unknown or all three sources are busy.
	/// </summary>
	public static bool SoundPlay(string sName, bool isLooped = false)
	{
		if(!isSoundOn) return false;
		if(!soundDict.ContainsKey(sName.ToLower())) return false;
		
		foreach(AudioSource a in soundDict[sName.ToLower()])
		{
			// "Collecting Pop" restarts the first source, at reduced volume, instead of waiting for an
			// idle one.
			if(sName.Contains("Collecting Pop"))
			{
				if(a.isPlaying)
					a.Stop();
				
				a.Play();
				a.volume = 0.3f;
				a.loop = isLooped;
				
				return true;
			}
			else
			if(!a.isPlaying)
			{
				a.Play();
				
				if(sName.Contains("Collecting Pop"))
				{
					a.volume = 0.3f;
				}
				
				a.loop = isLooped;
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Stops only the first playing source it finds, so one call ends one of several overlapping
	/// copies.
	/// </summary>
	public static bool SoundStop(string sName)
	{
		if(!isSoundOn) return false;
		if(!soundDict.ContainsKey(sName.ToLower())) return false;
		
		foreach(AudioSource a in soundDict[sName.ToLower()])
		{
			if(a.isPlaying)
			{
				a.Stop();
				
				return true;
			}
		}
		
		return false;
	}
	
	public static void MusicPlay(musicName mName)
	{
		MusicPlay(mName.ToString(),true);
	}
	/// <summary>
	/// While music is off, only the name is recorded. With mustStopPrev false, the track plays once
	/// at half volume over the current one without becoming current.
	/// </summary>
	public static void MusicPlay(string mName, bool mustStopPrev = true)
	{
		if(!isMusicOn) 
		{
			curMusicName = mName.ToLower();
			return;
		}
		
		if( curMusicName == mName.ToLower() && musicDict.ContainsKey(mName.ToLower()) &&  musicDict[mName.ToLower()][0].isPlaying) return;

		if(curMusicName != string.Empty && mustStopPrev) MusicStop(curMusicName);

		// The name becomes current even when musicDict lacks it. In that case the previous track
		// is already stopped and nothing plays.
		if(mustStopPrev) curMusicName = mName.ToLower();
		
		if(!musicDict.ContainsKey(mName.ToLower())) return;
		if(!mustStopPrev)
		{
			musicDict[mName.ToLower()][0].loop = false;
			musicDict[mName.ToLower()][0].volume =0.5f;
		}

		musicDict[mName.ToLower()][0].Play();
	}
	
	public static void MusicStop(musicName mName)
	{
		if(!isMusicOn) return;

		MusicStop(mName.ToString());
	}
	public static void MusicStop(string mName)
	{
		if(!isMusicOn) return;
		if(!musicDict.ContainsKey(mName.ToLower())) return;
		
		musicDict[mName.ToLower()][0].Stop();
	}
	
	public static bool SoundSwitch
	{
		get { return isSoundOn; }
		set
		{
			isSoundOn = value;
			Globals.instance.snd = value;
			
			if(!isSoundOn)
				foreach (List<AudioSource> l in soundDict.Values)
				{
					foreach(AudioSource a in l)
					{
						if(a != null) a.Stop();
					}
				}
		}
	}
	
	public static bool MusicSwitch
	{
		get { return isMusicOn; }
		set
		{
			// Switching off also sets AudioListener.volume to 0, which silences sound effects as
			// well as music.
			isMusicOn = value;
			Globals.instance.snd = value;
			
			if(!isMusicOn)
			{
				foreach (List<AudioSource> l in musicDict.Values)
				{
					foreach(AudioSource a in l)
					{
						if(a != null && a.isPlaying) a.Stop();
					}
				}
				AudioListener.volume = 0;
			}
			else
			{
				AudioListener.volume = 1;
				MusicPlay(curMusicName);
			}
		}
	}
	
	/// <summary>
	/// Zero switches music off and leaves volumes unchanged. Any other value switches music on and
	/// assigns num unscaled to every music source.
	/// </summary>
	public static void MusicVolume(float num)
	{
		if(num == 0)
		{
			MusicSwitch = false;
			return;
		}
		
		MusicSwitch = true;
		
		
		foreach (List<AudioSource> l in SoundController.musicDict.Values)
		{
			foreach(AudioSource a in l)
			{
				if(a != null) 
				{
					a.volume = num;
				}
			}
		}
	}

	/// <summary>
	/// Works like MusicVolume for effect sources, but never touches AudioListener.volume.
	/// </summary>
	public static void SoundsVolume(float num)
	{
		if(num == 0)
		{
			SoundSwitch = false;
			return;
		}
		
		SoundSwitch = true;
		
		
		foreach (List<AudioSource> l in SoundController.soundDict.Values)
		{
			foreach(AudioSource a in l)
			{
				if(a != null) 
				{
					a.volume = num;
				}
			}
		}
	}
}
