using System;

namespace com.obrotro.wi.clientdetect.util
{
	public class Version
	{
		/// <summary>
		/// The library's version, as the build file sets it, such as "1.0.0".
		/// </summary>
		public static String getVersionNumber()
		{
			return typeof(Version).Assembly.GetName().Version.ToString(3);
		}
	}
}
