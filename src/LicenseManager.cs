using System;

namespace Dejumble
{
	/// <summary>
	/// The program's one shared utility object. It holds no licence check.
	/// </summary>
	public class LicenseManager
	{
		static LicenseManager m_oInstance = new LicenseManager();
		//---------------------------------------------------------------------------------------------
		public static LicenseManager GetObject()
		{
			return m_oInstance;
		}
	}
}
