using System;

namespace com.obrotro.wing.util
{
	public class Strings
	{
		public static bool isEmpty(String str)
		{
			return str == null || str.Length == 0;
		}

		/// <summary>
		/// The pieces between separators, empty ones included; empty text gives no pieces.
		/// </summary>
		public static String[] split(String str, char separator)
		{
			return isEmpty(str) ? new String[0] : str.Split(separator);
		}
	}
}
