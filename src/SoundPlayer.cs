using System;
using System.IO;

namespace Dejumble
{
	/// <summary>
	/// Plays the program's sounds from its folder while the sound flag is on.
	/// </summary>
	public class SoundPlayer
	{
		static bool m_bSoundEnabled = true;
		//---------------------------------------------------------------------------------------------
		public static void setSoundFlag(bool bEnabled)
		{
			m_bSoundEnabled = bEnabled;
		}
		//---------------------------------------------------------------------------------------------
		public static void PlaySound(string fileName)
		{
			if(!m_bSoundEnabled)
				return;
			System.Media.SoundPlayer player = new System.Media.SoundPlayer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName));
			player.Play();
		}
	}
}
