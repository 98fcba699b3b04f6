using java.util;
using com.obrotro.wing;

namespace com.obrotro.wi.localization
{
	public abstract class LanguageManager
	{
		protected StaticEnvironmentAdaptor envAdaptor;
		protected LanguageRegistry langRegistry;

		public virtual void setDefaultLocale(Locale locale)
		{
			ResourceManager.defaultLocale = locale;
		}

		/// <summary>
		/// Finds the languages that are there now.
		/// </summary>
		public abstract void discoverLanguages();
	}
}
