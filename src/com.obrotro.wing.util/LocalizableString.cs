using System;
using java.io;
using java.util;

namespace com.obrotro.wing.util
{
	/// <summary>
	/// A message key, and the arguments for its {0}, {1}..., to be read in a locale later.
	/// </summary>
	public class LocalizableString
	{
		private readonly ResourceBundleFactory factory;
		private readonly String key;
		private readonly Object[] args;

		public LocalizableString(ResourceBundleFactory factory, String key) : this(factory, key, (Object[]) null)
		{
		}

		public LocalizableString(ResourceBundleFactory factory, String key, String arg1, String arg2) : this(factory, key, new Object[] { arg1, arg2 })
		{
		}

		public LocalizableString(ResourceBundleFactory factory, String key, Object[] args)
		{
			this.factory = factory;
			this.key = key;
			this.args = args;
		}

		/// <summary>
		/// The key's text in the locale's bundle with the arguments put in; throws
		/// MissingResourceException when the key or the locale's bundle is missing.
		/// </summary>
		public virtual String toString(Locale locale)
		{
			ResourceBundle bundle;
			try
			{
				bundle = factory.getResourceBundle(locale);
			}
			catch (IOException e)
			{
				throw new MissingResourceException(e.Message);
			}
			if (bundle == null)
			{
				throw new MissingResourceException("No resource bundle for locale " + locale);
			}
			String text = bundle.getString(key);
			return (args == null) ? text : String.Format(text, args);
		}
	}
}
