using System;

namespace Dejumble
{
	/// <summary>
	/// Reads string values from the system registry.
	/// </summary>
	public class Registry
	{
		public enum RootKey
		{
			LocalMachine
		}
		//---------------------------------------------------------------------------------------------
		/// <summary>
		/// The string value, or null when the key or the value is not there.
		/// </summary>
		public static string GetString(RootKey rootKey, string subKey, string name)
		{
			using(Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subKey))
			{
				if(key == null)
					return null;
				return key.GetValue(name) as string;
			}
		}
	}
}
