using GarraTix;
using NAudio.Wave;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;

#nullable enable

partial class AudioCache
{
	/// <summary>
	/// Shell link kept from construction; nothing in this class reads it.
	/// </summary>
	readonly IZennoDor g_link;

	#region Связанно с AudioManager
	readonly object		g_locker = new();
	readonly Dictionary<string, AudioEntry> g_waves = new();
	#endregion

	internal AudioCache(IZennoDor link)
	{
		g_link = link;
	}

	/// <summary>
	/// Stops every cached player, disposes reader and player, then empties the cache, so the next
	/// GetPlayer for any path builds a fresh entry.
	/// </summary>
	internal void ReleaseAll()
	{
		lock (g_locker)
		{
			// освобождаем все занятые звуковые ресурсы
			foreach (KeyValuePair<string, AudioEntry> wav in g_waves)
			{
				wav.Value.Player.Stop();
				wav.Value.Reader.Dispose();
				wav.Value.Player.Dispose();
			}
			g_waves.Clear();
		}
	}
}
#region Выспомагательный класс
sealed class AudioEntry
{
	internal AudioFileReader Reader = null!; // NAudio class
	internal WaveOutEvent Player = null!; // NAudio class
}

#endregion

partial class AudioCache
{
	/// <summary>
	/// Returns null when the file does not exist. A file already playing gets its running player
	/// back without a restart; otherwise the reader is rebuilt from the start and playback begins
	/// again on the same player.
	/// </summary>
	internal WaveOutEvent? GetPlayer(string PathAndFileName)
	{

		if (!File.Exists(PathAndFileName)) return null;

		lock (g_locker)
		{
			if (g_waves.TryGetValue(PathAndFileName, out AudioEntry? wav))
			{

				// Only Playing counts as busy; a stopped or paused player is reused with a fresh
				// reader.
				if(wav.Player.PlaybackState == PlaybackState.Playing)
					return wav.Player; // если на текущий момент проигрывается, то рабочий и возвращаем его

				// иначе освобождаем ресурсы и создаем новый

				wav.Reader.Dispose();

				wav.Reader = new(PathAndFileName);
			}
			else
			{
				g_waves.Add(PathAndFileName, wav = new()
				{
					Player = new(),
					Reader = new(PathAndFileName)
				});
			}

			// Init runs on every non-playing call, including reuse of an existing player, so it
			// always binds to the newly created reader.
			wav.Player.Init(wav.Reader); // для того что бы была возможность его запустить

            wav.Player.Play();

            return wav.Player;

		}

	}
}
partial class AudioCache
{

	/// <summary>
	/// Blocks the calling thread, polling every 100 ms, until the file stops playing. If the file
	/// is already playing, this waits for that playback to finish.
	/// </summary>
	internal void WaitForPlaybackEnd(string PathAndFileName)
	{

		// Получем рабочий проигрыватель файла
		WaveOutEvent? nwave = GetPlayer(PathAndFileName);

		// Если проигрыватель не создался, это значит, что файла по заданному пути несуществует и делать в проигрывателе нечего
		if (nwave == null)
			return;

		while(nwave.PlaybackState == PlaybackState.Playing)
			Thread.Sleep(100);

	}

}
