using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays the game's music and sound effects. The music (BackgroundSoundSource) and the effect
/// sources are muted apart, as the sound and music settings are. Clips are loaded by name from
/// Resources/Sounds.
/// </summary>
public class SoundManager : SingeltonBase<SoundManager>
{
	// Music: the menu or the gameplay track, looping.
	public AudioSource BackgroundSoundSource;

	// Effect sources: state sounds (clicks, level end), the player's run, the player's other
	// sounds, everything else, and the traffic loop of a level.
	AudioSource effectSource;
	AudioSource runSource;
	AudioSource playerSource;
	AudioSource otherSource;
	AudioSource carSource;

	// The play...Sound families, by index.
	string[] playerSounds = { "Footstep", "Roar" };
	string[] otherSounds = { "Swing", "Punch", "GunShot", "FenceFall", "Glass", "Explosion", "RocketHit",
		"Whoosh", "Thud", "MetalHit", "Siren", "Roar", "Horn", "Laugh" };
	string[] npcSounds = { "ShooterDeath" };
	string[] humanSounds = { "Scream", "Punch" };
	string[] breakableSounds = { "Break" };

	Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

	void Awake()
	{
		BackgroundSoundSource = AddSource(true);
		effectSource = AddSource(false);
		runSource = AddSource(false);
		playerSource = AddSource(false);
		otherSource = AddSource(false);
		carSource = AddSource(true);
		carSource.clip = GetClip("Traffic");

		// The saved settings are in force before anything plays.
		if (UserPrefs.isSound)
			UnMuteSound();
		else
			MuteSound();
		if (UserPrefs.isMusic)
			UnMuteMusic();
		else
			MuteMusic();
	}

	AudioSource AddSource(bool loop)
	{
		AudioSource source = gameObject.AddComponent<AudioSource>();
		source.loop = loop;
		return source;
	}

	AudioClip GetClip(string clipName)
	{
		AudioClip clip;
		if (!clips.TryGetValue(clipName, out clip))
		{
			clip = Resources.Load<AudioClip>("Sounds/" + clipName);
			clips[clipName] = clip;
		}
		return clip;
	}

	void PlayFrom(string[] family, int index, AudioSource source)
	{
		source.PlayOneShot(GetClip(family[index]));
	}

	/// <summary>
	/// Switches the music between the menu and the gameplay track; the traffic loop plays with the
	/// gameplay track only.
	/// </summary>
	public void setGameLevelSounds(GameManager.SoundState levelSound)
	{
		AudioClip music = GetClip(levelSound == GameManager.SoundState.GAMEPLAYSOUND ? "GameplayMusic" : "MenuMusic");
		BackgroundSoundSource.volume = 1f;
		if (BackgroundSoundSource.clip != music || !BackgroundSoundSource.isPlaying)
		{
			BackgroundSoundSource.clip = music;
			BackgroundSoundSource.Play();
		}
		CarSoundHandling(levelSound == GameManager.SoundState.GAMEPLAYSOUND);
	}

	/// <summary>
	/// The sound of a GameManager sound state: NONE plays nothing, the rest play their clip once
	/// on the effect source.
	/// </summary>
	public void playStateSound(GameManager.SoundState soundState)
	{
		switch (soundState)
		{
			case GameManager.SoundState.NONE:
				break;
			default:
				effectSource.PlayOneShot(GetClip(soundState.ToString()));
				break;
		}
	}

	public void playPlayerSound(int index)
	{
		// The footstep is the run sound, which stopRunSound cuts off.
		if (index == 0)
		{
			runSource.clip = GetClip(playerSounds[0]);
			runSource.Play();
		}
		else
			PlayFrom(playerSounds, index, playerSource);
	}

	public void playOtherSound(int index)
	{
		PlayFrom(otherSounds, index, otherSource);
	}

	public void playNPCSound(int index)
	{
		PlayFrom(npcSounds, index, otherSource);
	}

	public void playHumanSound(int index)
	{
		PlayFrom(humanSounds, index, otherSource);
	}

	public void playBreakableSound(int index)
	{
		PlayFrom(breakableSounds, index, otherSource);
	}

	/// <summary>
	/// The death cry of a human: "female" or "male".
	/// </summary>
	public void DeathSounds(string gender)
	{
		otherSource.PlayOneShot(GetClip(gender == "female" ? "FemaleDeath" : "MaleDeath"));
	}

	public void BulletImpactSound()
	{
		otherSource.PlayOneShot(GetClip("BulletImpact"));
	}

	public void stopRunSound()
	{
		runSource.Stop();
	}

	/// <summary>
	/// Stops the traffic loop, or starts it again while the gameplay music is on.
	/// </summary>
	public void CarSoundHandling(bool isOn)
	{
		if (!isOn)
			carSource.Stop();
		else if (!carSource.isPlaying && BackgroundSoundSource.clip == GetClip("GameplayMusic"))
			carSource.Play();
	}

	public void MuteSound()
	{
		SetEffectsMute(true);
	}

	public void UnMuteSound()
	{
		SetEffectsMute(false);
	}

	public void MuteMusic()
	{
		BackgroundSoundSource.mute = true;
	}

	public void UnMuteMusic()
	{
		BackgroundSoundSource.mute = false;
	}

	/// <summary>
	/// Silences the music and every effect but the effect source, so a level end sound is heard
	/// alone.
	/// </summary>
	public void muteMusicExceptEffectSource()
	{
		MuteMusic();
		SetEffectsMute(true);
		effectSource.mute = false;
	}

	void SetEffectsMute(bool mute)
	{
		effectSource.mute = mute;
		runSource.mute = mute;
		playerSource.mute = mute;
		otherSource.mute = mute;
		carSource.mute = mute;
	}
}
