/*
 * A front end for localized strings, help and image paths, all drawn from one
 * WizardLanguageManager. The constructor and reloadLanguages fetch two bundle factories from the
 * manager by name, and every lookup goes through those cached references. Image and help lookups
 * first narrow the requested locale to the manager's best match.
 */
using System;
using java.util;
using com.obrotro.wing.util;

namespace com.obrotro.wi.clientdetect.util
{
	public class MultiLanguage
	{
		public MultiLanguage(WizardLanguageManager langManager)
		{
			if (langManager == null)
			{
				throw new java.lang.IllegalArgumentException("Cannot have null language manager");
			}
			this.langManager = langManager;
			stringBundleFactory = getStringBundleFactory();
			helpBundleFactory = getHelpBundleFactory();
		}

		public virtual WizardLanguageManager getLanguageManager()
		{
			return langManager;
		}

		/// <summary>
		/// Languages are rediscovered and the manager's factory cache is cleared before both
		/// factory fields are fetched again, which replaces the references every lookup uses.
		/// </summary>
		public virtual void reloadLanguages()
		{
			langManager.discoverLanguages();
			langManager.clearBundleFactoryCache();
			stringBundleFactory = getStringBundleFactory();
			helpBundleFactory = getHelpBundleFactory();
		}

		public virtual String getString(String key, Locale locale)
		{
			LocalizableString locStr = new LocalizableString(stringBundleFactory,key);
			return getString(locStr,locale);
		}

		public virtual String getString(String key, Object[] args, Locale locale)
		{
			LocalizableString locStr = new LocalizableString(stringBundleFactory,key,args);
			return getString(locStr,locale);
		}

		/// <summary>
		/// These convenience overloads wrap one or two arguments into an array for the formatting
		/// overload.
		/// </summary>
		public virtual String getString(String key, String arg, Locale locale)
		{
			Object[] args = new Object[] { arg };
			return getString(key, args, locale);
		}

		public virtual String getString(String key, String arg1, String arg2, Locale locale)
		{
			Object[] args = new Object[] { arg1, arg2 };
			return getString(key, args, locale);
		}

		public virtual String getString(LocalizableString str, Locale locale)
		{
			// Returns null for a null string and "" when there is no string factory. A missing key
			// gives the localized "UnknownString" message, and if that is also missing, a fixed
			// English sentence.
			String text = "";
			if (str == null)
			{
				return null;
			}
			if (stringBundleFactory != null)
			{
				try
				{
					text = str.toString(locale);
				}
				catch (MissingResourceException e)
				{
					try
					{
						text = new LocalizableString(stringBundleFactory,"UnknownString").toString(locale);
					}
					catch (MissingResourceException e1)
					{
						text = "The \"UnknownString\" message could not be found in the resource bundle.";
					}
				}
			}
			return text;
		}

		public virtual WizardHelp getHelp(String key, Locale locale)
		{
			WizardHelp help = null;
			if (helpBundleFactory != null)
			{
				// The locale is narrowed first so the bundle is fetched for the manager's chosen
				// help locale. A missing key yields null rather than an exception.
				locale = langManager.getBestMatchForHelp(locale);
				ResourceBundle helpBundle = helpBundleFactory.getResourceBundle(locale);
				if (helpBundle != null)
				{
					try
					{
						help = (WizardHelp) (helpBundle.getObject(key));
					}
					catch (MissingResourceException e)
					{
					}
				}
			}
			return help;
		}

		public virtual String getHelpImageUrl(String url, Locale locale)
		{
			locale = langManager.getBestMatchForHelp(locale);
			return langManager.getHelpImagePath(url, locale);
		}

		public virtual String getWizardImageUrl(String url, Locale locale)
		{
			locale = langManager.getBestMatchForWizardMedia(locale);
			return langManager.getWizardImagePath(url, locale);
		}

		private ResourceBundleFactory getStringBundleFactory()
		{
			return langManager.getResourceBundleFactory("clientwizard_strings");
		}

		private HelpBundleFactory getHelpBundleFactory()
		{
			// The cast throws if the factory registered as "help_files" is not a
			// HelpBundleFactory.
			return (HelpBundleFactory) (langManager.getResourceBundleFactory("help_files"));
		}

		private WizardLanguageManager langManager;
		private ResourceBundleFactory stringBundleFactory;
		private HelpBundleFactory helpBundleFactory;
	}
}
