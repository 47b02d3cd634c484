/*
 * Persistent audio singleton with two sources. The required AudioSource on this object carries the
 * background clip and every one-shot effect. inGameLoopAudioSource plays one in-game effect at a
 * time, and each new effect stops the previous one. Each Play method does nothing when its clip is
 * unassigned. Start chooses the menu or game background clip from isMultipleSounds.
 */
using UnityEngine;

[RequireComponent (typeof(AudioSource))]
public class SoundManager : Singleton<SoundManager>
{
	public	AudioSource		inGameLoopAudioSource;

	public	bool			isMultipleSounds;
	public	bool			isSound = true;
	public	AudioClip		buttonClickSound;
	public	AudioClip 		characterSelectionSound;
	public	AudioClip		tapButtonSound;
	public	AudioClip		cameraSound;
	public	AudioClip		finalSound;
	public	AudioClip		pimplePopSound;
	public	AudioClip		pluckSound;
	public	AudioClip		girlSound;
	public	AudioClip		boySound;
	public	AudioClip		showerSound;
	public	AudioClip		soapSound;
	public	AudioClip		towelSound;
	public	AudioClip		creamSound;
	public	AudioClip		menuBGSound;
	public	AudioClip		gameBGSound;
	public	AudioClip		endGameBGSound;

	
	void Awake()
	{
		DontDestroyOnLoad (gameObject);
	}

	void Start () 
	{
		// isSound is applied only to the main AudioSource; inGameLoopAudioSource is not muted by
		// it.
		if(!isSound)
			GetComponent<AudioSource>().mute = true;
		else
			GetComponent<AudioSource>().mute = false;

		if(isMultipleSounds)
		{
			PlayMenuBackgroundSound();
		}
		else
		{
			PlayBackgroundSound();
		}

		// The background methods only assign a clip; this call is what starts playback, and only
		// when the source is idle.
		if(!GetComponent<AudioSource>().isPlaying) 
		{
			GetComponent<AudioSource>().Play();
		}
	}

	public void PlayShowerSound()
	{
		// Stopping first keeps at most one in-game effect on that source. The stop happens even
		// when the new clip is unassigned.
		StopInGameLoop();

		if(showerSound)
		{
			inGameLoopAudioSource.clip = showerSound;
			inGameLoopAudioSource.Play();
		}
	}

	public void PlayCreemSound()
	{
		StopInGameLoop();
		
		if(creamSound)
		{
			inGameLoopAudioSource.clip = creamSound;
			inGameLoopAudioSource.Play();
		}
	}

	public void PlayTowelSound()
	{
		StopInGameLoop();
		
		if(towelSound)
		{
			inGameLoopAudioSource.clip = towelSound;
			inGameLoopAudioSource.Play();
		}
	}

	public void PlaySoapSound()
	{
		StopInGameLoop();
		
		if(soapSound)
		{
			inGameLoopAudioSource.clip = soapSound;
			inGameLoopAudioSource.Play();
		}
	}

	public void StopInGameLoop()
	{
		inGameLoopAudioSource.Stop();
	}

	public void PlayBackgroundSound()
	{
		if (gameBGSound)
			GetComponent<AudioSource>().clip = gameBGSound;
	}

	public void PlayEndGameSound()
	{
		if (endGameBGSound)
			GetComponent<AudioSource>().clip = endGameBGSound;
	}

	public void PlayMenuBackgroundSound()
	{
		if (menuBGSound)
			GetComponent<AudioSource>().clip = menuBGSound;
	}

	public void PlayButtonClickSound()
	{
		// PlayOneShot mixes over the background clip on the same source without replacing it.
		if (buttonClickSound)
			GetComponent<AudioSource>().PlayOneShot (buttonClickSound);
	}

	public void PlayCharacterSelectionSound()
	{
		if (characterSelectionSound)
			GetComponent<AudioSource>().PlayOneShot (characterSelectionSound);
	}

	public void PlayTapButtonSound()
	{
		if (tapButtonSound)
			GetComponent<AudioSource>().PlayOneShot (tapButtonSound);
	}

	public void PlayCameraSound()
	{
		if (cameraSound)
			GetComponent<AudioSource>().PlayOneShot (cameraSound);
	}

	public void PlayFinalSound()
	{
		if (finalSound)
			GetComponent<AudioSource>().PlayOneShot (finalSound);
	}

	public void PlayPimpleSound()
	{
		if (pimplePopSound)
			GetComponent<AudioSource>().PlayOneShot (pimplePopSound);
	}

	public void PlayPluckSound()
	{
		if (pluckSound)
			GetComponent<AudioSource>().PlayOneShot (pluckSound);
	}

	public void PlayGirlSound()
	{
		if (girlSound)
			GetComponent<AudioSource>().PlayOneShot (girlSound);
	}

	public void PlayBoySound()
	{
		if (boySound)
			GetComponent<AudioSource>().PlayOneShot (boySound);
	}
	
	public void PlayMuteSound()
	{
		// Mutes immediately and records the choice in isSound, which Start reads only once.
		isSound = false;
		GetComponent<AudioSource>().mute = true;
	}

	public void PlayUnMuteSound()
	{
		isSound = true;
		GetComponent<AudioSource>().mute = false;
	}
}
