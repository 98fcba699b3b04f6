using System;
using System.Globalization;
using System.Text.RegularExpressions;
using java.util;

namespace com.obrotro.wing.util
{
	public class Locales
	{
		/// <summary>
		/// "de", "en_US" or "en_US_x" as a Locale; null for a name whose first part is no known
		/// language code ("images", "CVS").
		/// </summary>
		public static Locale fromString(String str)
		{
			String[] parts = (str == null) ? new String[0] : str.Split(new char[] { '_' }, 3);
			if (!Regex.IsMatch(parts.Length > 0 ? parts[0] : "", "^[a-z]{2,3}$"))
			{
				return null;
			}
			try
			{
				CultureInfo.GetCultureInfo(parts[0], true);
			}
			catch (CultureNotFoundException)
			{
				return null;
			}
			return new Locale(parts[0], parts.Length > 1 ? parts[1] : "", parts.Length > 2 ? parts[2] : "");
		}
	}
}
