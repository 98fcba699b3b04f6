using System;
using java.util;

namespace com.obrotro.wi.localization
{
	public class ResourceManager
	{
		/// <summary>
		/// The locale that lookups fall back to, as LanguageManager.setDefaultLocale sets it.
		/// </summary>
		public static Locale defaultLocale;

		/// <summary>
		/// Keep the files, or the folders, of a listing in which each folder's name ends with '/'.
		/// </summary>
		public static readonly Predicate<String> FILE_FILTER = name => !name.EndsWith("/");
		public static readonly Predicate<String> DIRECTORY_FILTER = name => name.EndsWith("/");
	}
}
