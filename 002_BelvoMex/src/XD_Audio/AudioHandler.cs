/*
 * Wraps an XACT audio engine, wave bank and sound bank as static state: one background song cue
 * plus a table of named game-sound cues addressed by index. InitAudioHandler must run first. If
 * loading fails, soundEnabled stays false and every other method returns without touching audio.
 * Callers register each effect name once with SetGameSound, keep the index it returns and pass
 * that index to PlayGameSound. Update must be called each frame to pump the engine.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace BelvoMex
{
	public class AudioHandler
	{
		private static AudioEngine audioEngine;
		private static WaveBank waveBank;
		private static SoundBank soundBank;
		private static AudioCategory category_Music;
		private static AudioCategory category_Default;
		private static Cue backsong;
		private static Cue[] gameSound;
		private static string backSongName;
		private static string[] gameSoundName;
		private static int defaultMaxGameSounds;
		private static int maxGameSounds;
		/// <summary>
		/// Number of filled slots in gameSound and gameSoundName; the next new name goes at this
		/// index.
		/// </summary>
		private static int gameSounds;
		public static bool soundEnabled;
		public static bool defaultDisabled;
		public static bool musicDisabled;
		public static float musicVolume;
		public static float defaultVolume;

		public static void InitAudioHandler()
		{
			AudioHandler.soundEnabled = true;
			AudioHandler.musicVolume = 1f;
			AudioHandler.defaultVolume = 1f;
			// Any failure while loading the engine, either bank or the two categories disables
			// sound for the whole session.
			try
			{
				AudioHandler.audioEngine = new AudioEngine("Content\\gameSounds.xgs");
				AudioHandler.waveBank = new WaveBank(AudioHandler.audioEngine, "Content\\waveBank.xwb");
				AudioHandler.soundBank = new SoundBank(AudioHandler.audioEngine, "Content\\soundBank.xsb");
				AudioHandler.category_Music = AudioHandler.audioEngine.GetCategory("Music");
				AudioHandler.category_Default = AudioHandler.audioEngine.GetCategory("Default");
			}
			catch
			{
				AudioHandler.soundEnabled = false;
			}
			finally
			{
				// Runs whether loading succeeded or not, but the slot table is allocated only when
				// sound is enabled.
				bool soundEnabled = AudioHandler.soundEnabled;
				if (soundEnabled)
				{
					AudioHandler.defaultMaxGameSounds = 50;
					AudioHandler.ClearGameSounds();
					AudioHandler.gameSounds = 0;
				}
			}
		}

		public static void Update(GameTime gameTime)
		{
			bool soundEnabled = AudioHandler.soundEnabled;
			if (soundEnabled)
			{
				AudioHandler.audioEngine.Update();
			}
		}

		/// <summary>
		/// The settings are stored even when sound is disabled. A disabled flag mutes its category
		/// by sending volume 0, while the stored level is kept.
		/// </summary>
		public static void SetVolumeToUserLevels(bool musicDisabled, bool defaultDisabled, float musicVolume, float defaultVolume)
		{
			AudioHandler.musicDisabled = musicDisabled;
			AudioHandler.defaultDisabled = defaultDisabled;
			AudioHandler.musicVolume = musicVolume;
			AudioHandler.defaultVolume = defaultVolume;
			float volume = musicDisabled ? 0f : musicVolume;
			float volume2 = defaultDisabled ? 0f : defaultVolume;
			bool soundEnabled = AudioHandler.soundEnabled;
			if (soundEnabled)
			{
				AudioHandler.category_Music.SetVolume(volume);
				AudioHandler.category_Default.SetVolume(volume2);
			}
		}

		public static void SetAndStartBackSong(string name)
		{
			bool soundEnabled = AudioHandler.soundEnabled;
			if (soundEnabled)
			{
				// Only a playing song is stopped; a paused one is replaced without a stop.
				bool flag = AudioHandler.backsong != null && AudioHandler.backsong.IsPlaying;
				if (flag)
				{
					AudioHandler.Silence();
				}
				AudioHandler.backSongName = name;
				AudioHandler.backsong = AudioHandler.soundBank.GetCue(name);
				AudioHandler.backsong.Play();
			}
		}

		public static void SetOrResumeBackSong(string name)
		{
			bool soundEnabled = AudioHandler.soundEnabled;
			if (soundEnabled)
			{
				// For the same name, a paused song resumes, and Play is called only when the cue
				// is not playing. Any other name starts fresh through SetAndStartBackSong.
				bool flag = AudioHandler.backSongName == name;
				if (flag)
				{
					bool isPaused = AudioHandler.backsong.IsPaused;
					if (isPaused)
					{
						AudioHandler.backsong.Resume();
					}
					else
					{
						bool flag2 = !AudioHandler.backsong.IsPlaying;
						if (flag2)
						{
							AudioHandler.backsong.Play();
						}
					}
				}
				else
				{
					AudioHandler.SetAndStartBackSong(name);
				}
			}
		}

		public static void Silence()
		{
			bool soundEnabled = AudioHandler.soundEnabled;
			if (soundEnabled)
			{
				bool flag = AudioHandler.backsong != null && AudioHandler.backsong.IsPlaying;
				if (flag)
				{
					AudioHandler.backsong.Stop(AudioStopOptions.Immediate);
				}
			}
		}

		public static void ClearGameSounds()
		{
			bool soundEnabled = AudioHandler.soundEnabled;
			if (soundEnabled)
			{
				AudioHandler.ClearGameSounds(AudioHandler.defaultMaxGameSounds);
			}
		}

		/// <summary>
		/// Drops all registered names and cues and sets a new capacity, so indexes handed out
		/// earlier no longer refer to their sounds.
		/// </summary>
		public static void ClearGameSounds(int maxGameSounds)
		{
			bool soundEnabled = AudioHandler.soundEnabled;
			if (soundEnabled)
			{
				AudioHandler.maxGameSounds = maxGameSounds;
				AudioHandler.gameSound = new Cue[maxGameSounds];
				AudioHandler.gameSoundName = new string[maxGameSounds];
				AudioHandler.gameSounds = 0;
			}
		}

		/// <summary>
		/// Returns the slot for name, reusing the entry when the name is already registered and
		/// otherwise taking the next free slot. Returns -1 when sound is disabled or all
		/// maxGameSounds slots are taken. Example: with "a" and "b" registered, SetGameSound("b")
		/// gives 1 and SetGameSound("c") gives 2.
		/// </summary>
		public static int SetGameSound(string name)
		{
			int result = -1;
			bool soundEnabled = AudioHandler.soundEnabled;
			if (soundEnabled)
			{
				for (int i = 0; i < AudioHandler.gameSounds; i++)
				{
					bool flag = name == AudioHandler.gameSoundName[i];
					if (flag)
					{
						result = i;
					}
				}
				bool flag2 = result == -1 && AudioHandler.gameSounds < AudioHandler.maxGameSounds;
				if (flag2)
				{
					AudioHandler.gameSoundName[AudioHandler.gameSounds] = name;
					AudioHandler.gameSound[AudioHandler.gameSounds] = AudioHandler.soundBank.GetCue(AudioHandler.gameSoundName[AudioHandler.gameSounds]);
					result = AudioHandler.gameSounds;
					AudioHandler.gameSounds++;
				}
			}
			return result;
		}

		/// <summary>
		/// Negative indexes, such as the -1 from a failed SetGameSound, are ignored. Each play
		/// fetches a new cue by name, so a sound never overlaps itself: a still-playing instance is
		/// stopped immediately and disposed first.
		/// </summary>
		public static void PlayGameSound(int cueNum)
		{
			bool flag = AudioHandler.soundEnabled && cueNum > -1;
			if (flag)
			{
				bool isPlaying = AudioHandler.gameSound[cueNum].IsPlaying;
				if (isPlaying)
				{
					AudioHandler.gameSound[cueNum].Stop(AudioStopOptions.Immediate);
					AudioHandler.gameSound[cueNum].Dispose();
				}
				AudioHandler.gameSound[cueNum] = AudioHandler.soundBank.GetCue(AudioHandler.gameSoundName[cueNum]);
				AudioHandler.gameSound[cueNum].Play();
			}
		}
	}
}
