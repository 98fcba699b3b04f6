using System;
using java.io;

namespace com.obrotro.wi.util
{
	public class IOUtilities
	{
		/// <summary>
		/// The file's stream, or null when there is no such file.
		/// </summary>
		public static InputStream fileInputStream(String path)
		{
			return System.IO.File.Exists(path) ? new FileInputStream(path) : null;
		}

		/// <summary>
		/// Closes the stream, if any, and swallows an IOException from it.
		/// </summary>
		public static void close(InputStream stream)
		{
			if (stream != null)
			{
				try
				{
					stream.close();
				}
				catch (IOException)
				{
				}
			}
		}
	}
}
