using System;
using java.util;
using com.obrotro.wi.types;

namespace com.obrotro.wi.localization
{
	/// <summary>
	/// A language found in a resource folder; packs sort by their names.
	/// </summary>
	public class LanguagePack : java.lang.Comparable
	{
		private readonly Locale locale;
		private readonly String name;
		private readonly ResourceLocation location;

		public LanguagePack(Locale locale, String name, ResourceLocation location)
		{
			this.locale = locale;
			this.name = name;
			this.location = location;
		}

		public virtual Locale getLocale()
		{
			return locale;
		}

		public virtual int compareTo(Object o)
		{
			return String.CompareOrdinal(name, ((LanguagePack) o).name);
		}
	}
}
