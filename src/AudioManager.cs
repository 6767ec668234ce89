/*
 * Plays music, sound effects and voice clips on three child AudioSources, loading each clip from
 * Resources by path at the time it is played. The component sets itself as the static instance in
 * Awake and finds its sources in Start, so play calls made before Start runs find null sources.
 * Most effects share the single Sound source, so a new clip replaces whatever is playing. Word
 * sounds are the exception: they overflow onto temporary copies, while tool, sand and car sounds
 * wait until the source is idle. Each source's enabled flag acts as its on/off switch and is
 * checked by the effect and voice methods.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour {

	/// <summary>
	/// The default is the Chinese folder. SetVoiceLoadPath can switch it, and PlayVoice reads it.
	/// </summary>
	string voicePath = "Audio/Chinese/";
	string soundPath = "Audio/Sound/";
	string ButtonPath = "Audio/Sound/Button/";

	private GameObject go;
	private AudioSource Music;
	private AudioSource Sound;
	private AudioSource Voice;
	private AudioSource Other;

	public static AudioManager instance;

	/// <summary>
	/// The field is set in Awake so that other components can use it from their own Start. A second
	/// AudioManager would replace the reference.
	/// </summary>
	void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	void Start () {

		// This prefab is the template that PlayQuickSound copies for overlapping word sounds.
		go = Resources.Load ("GamePrefab/AudioPrefab") as GameObject;
		// The children must be named exactly Music, Sound and Voice. If transform.Find returns
		// null, the GetComponent call on it throws.
		Music = transform.Find ("Music").GetComponent<AudioSource> ();
		Sound = transform.Find ("Sound").GetComponent<AudioSource> ();
		Voice = transform.Find ("Voice").GetComponent<AudioSource> ();

	
	}

	public void SetMusicIsOn(bool isOn)
	{
		// The effect and voice play methods test enabled before playing, so turning a source off
		// silences its later requests.
		Music.enabled = isOn;
	}

	public void SetSoundIsOn(bool isOn)
	{
		Sound.enabled = isOn;
	}

	public void SetVoiceIsOn(bool isOn)
	{
		Voice.enabled = isOn;
	}



	public void PlaySound(string soundname)
	{
		if (Sound.enabled) 
		{
			// Clears any loop flag left on the shared source, so the effect plays once. For
			// example, soundname "click" loads Audio/Sound/click.
			if (Sound.loop) 
			{
				Sound.loop = false;
			}
			Sound.clip = Resources.Load<AudioClip> (soundPath + soundname);
			Sound.Play ();
		}
	}

	public void SetVoiceLoadPath(string countryname)
	{
		// Any name other than these two leaves voicePath as it was.
		if (countryname == "English") 
		{
			voicePath = "Audio/English/";
		} 
		else if (countryname == "ChineseSimplified") 
		{
			voicePath = "Audio/Chinese/";
		}
	}

	public void PlayVoice(string voicename)
	{
		if (Voice.enabled) 
		{
			Voice.clip = Resources.Load<AudioClip> (voicePath + voicename);
			Voice.Play ();
		}
	}

	public void PlayEnglishVoice(string voicename)
	{
		if (Voice.enabled) 
		{
			// Always reads from the English folder, whatever voicePath holds.
			Voice.clip = Resources.Load<AudioClip> ("Audio/English/" + voicename);
			Voice.Play ();
		}
	}

	public void PlayBgMusic()
	{
		// Unlike the effect methods, the music methods do not check Music.enabled before setting
		// the clip and playing.
		Music.clip = Resources.Load<AudioClip> ("Audio/Sound/main_interface_bgm");
		Music.loop = true;
		Music.Play ();
	
	}

	public void PlayNameGameBgMusic()
	{
		Music.clip = Resources.Load<AudioClip> ("Audio/Sound/name_game_bgm");
		Music.loop = true;
		Music.Play ();
	}

	public void PlayPuzzleGameBgMusic()
	{
		Music.clip = Resources.Load<AudioClip> ("Audio/Sound/puzzle_game_bgm");
		Music.loop = true;
		Music.Play ();
	}

	public void PlayDrivegameBGMusic()
	{
		Music.clip = Resources.Load<AudioClip> ("Audio/Sound/drive_game_bgm");
		Music.loop = true;
		Music.Play ();
	}

	public void PlayColorgameBGMusic()
	{
		Music.clip = Resources.Load<AudioClip> ("Audio/Sound/color_game_bgm");
		Music.loop = true;
		Music.Play ();
	}


	public void PlayButtonSound()
	{
		// Here the loop flag is cleared even when Sound is disabled, whereas PlaySound clears it
		// only when enabled.
		if(Sound.loop)
		{
			Sound.loop = false;
		}
		if(Sound.enabled)
		{
			Sound.clip = Resources.Load<AudioClip>("Audio/Sound/game_button_sound");
			Sound.Play();
		}
	}

	public void PlayWrongButton()
	{
		if(Sound.enabled)
		{
			Sound.clip = Resources.Load<AudioClip>("Audio/Sound/wrong");
			Sound.Play();
		}
	}

	/// <summary>
	/// 字母英语单词音效
	/// </summary>
	/// <param name="soundname">Soundname.</param>
	public void PlaywordSound(string soundname)
	{
		if (Sound.enabled) 
		{

			// When the shared source is busy, the word plays on a temporary source instead, so it
			// overlaps the current sound rather than cutting it off.
			if (Sound.isPlaying) {
				StartCoroutine (PlayQuickSound (soundname));
				return;
			} else {
				Sound.clip = Resources.Load<AudioClip> (soundPath + soundname);
				Sound.Play ();
			}

		}




	}

	/// <summary>
	/// Copies the prefab under this object, plays the clip and destroys the copy after 2 seconds
	/// whatever the clip length, so anything longer is cut off. The prefab must carry an
	/// AudioSource.
	/// </summary>
	IEnumerator PlayQuickSound(string name){

		GameObject temp = Instantiate (go);
		temp.transform.SetParent (transform);
		temp.GetComponent<AudioSource> ().clip = Resources.Load<AudioClip> (soundPath + name);
		temp.GetComponent<AudioSource> ().Play ();

		yield return new WaitForSeconds (2);

		Destroy (temp);
	}





	/// <summary>
	/// 工具音效控制
	/// </summary>
	string currentTool = "brush";
	/// <summary>
	/// Holds the last variant number picked by PlayToolSound.
	/// </summary>
	int randomNum = 1;
	public void SetTool(string temp)
	{
		currentTool = temp;
	}

	public void PlayToolSound()
	{
		
		if (Sound.enabled) 
		{
			if (currentTool == "pencil") 
			{
				
				// Skipping while the source is busy stops repeated calls during one stroke from
				// restarting the clip every frame.
				if (!Sound.isPlaying) 
				{
					// The integer Random.Range excludes its maximum, so this yields 1 or 2, which
					// loads for example pencil_1 or pencil_2.
					randomNum = Random.Range (1, 3);
					Sound.clip = Resources.Load<AudioClip> (soundPath + "pencil_" + randomNum.ToString ());
					Sound.Play ();
				}

			} 
			else if (currentTool == "brush") 
			{
				
				if (!Sound.isPlaying) 
				{
					randomNum = Random.Range (1, 3);
					Sound.clip = Resources.Load<AudioClip> (soundPath + "brush_" + randomNum.ToString ());
					Sound.Play ();
				}
			} 
			else if (currentTool == "spray") 
			{
				
				if (!Sound.isPlaying) 
				{
					randomNum = Random.Range (1, 3);
					Sound.clip = Resources.Load<AudioClip> (soundPath + "spray_" + randomNum.ToString ());
					Sound.Play ();
				}
			} 
			else if (currentTool == "texture") 
			{
				
				if (!Sound.isPlaying) 
				{
					randomNum = Random.Range (1, 3);
					Sound.clip = Resources.Load<AudioClip> (soundPath + "texture_" + randomNum.ToString ());
					Sound.Play ();
				}
			}
		}
	}


	/// <summary>
	/// 沙子音效
	/// </summary>
	public void playSand(string soundname)
	{
		if (Sound.enabled) 
		{
			if (!Sound.isPlaying) 
			{
				Sound.clip = Resources.Load<AudioClip> (soundPath + soundname);
				Sound.Play ();
			}

		}
	}



	/// <summary>
	/// Music is paused and muted, but effects are only muted, so a playing effect keeps running
	/// silently.
	/// </summary>
	public void StopBG()
	{
		if (Music.enabled) 
		{
			Music.Pause ();
			Music.volume = 0;
		}
		if (Sound.enabled) 
		{
			Sound.volume = 0;
		}

	}
	public void PlayBG()
	{
		if (Music.enabled) 
		{
			// Restores both volumes to 1, regardless of what they were before StopBG.
			Music.volume = 1;
			Music.Play ();
		}
		if (Sound.enabled) 
		{
			Sound.volume = 1;
		}

	}

	public void StopVoice()
	{
		if (Voice.enabled) 
		{
			Voice.Stop ();
		}
	}

	public void PlayCarSound(string soundname)
	{
		if (Sound.enabled) 
		{
			// A car sound asked for while another effect plays is dropped rather than queued.
			if (Sound.isPlaying) 
			{
				return;
			}
			Sound.clip = Resources.Load<AudioClip> (soundPath + soundname);
			Sound.Play ();
		}
	}

}
