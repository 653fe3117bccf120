using System;
using System.Drawing;
using System.IO;

namespace Dejumble
{
	/// <summary>
	/// Loads the program's pictures from its folder.
	/// </summary>
	public class ImageLoader
	{
		public static Bitmap LoadBitmap(string fileName)
		{
			return new Bitmap(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName));
		}
	}
}
