/*
 * Supplies locale-specific help bundles that load WizardHelp text files on demand, and
 * getResourceBundle keeps one HelpBundle per locale. Each bundle resolves a lowercased key to
 * "key.txt" under its locale. It looks first in the environment adaptor's "WizardHelpFiles"
 * resources and then under the optional backup directory, and caches every result, misses
 * included. Keys made of underscore-separated page, browser, version and platform parts fall back
 * to wider "any" variants when the exact file is absent.
 */
using System;
using java.io;
using java.util;
using com.obrotro.wi.util;
using com.obrotro.wing.util;
using com.obrotro.wing;

namespace com.obrotro.wi.clientdetect.util
{
	public class HelpBundleFactory : ResourceBundleFactory, Serializable
	{
		/// <summary>
		/// Leaves the adaptor and language manager null, while HelpBundle.searchHelp dereferences
		/// the adaptor, so loading help needs the two-argument constructor.
		/// </summary>
		public HelpBundleFactory()
		{
			envAdaptor = null;
			langManager = null;
			bundleCache = new HashMap();
			backupLocation = null;
		}

		public HelpBundleFactory(StaticEnvironmentAdaptor envAdaptor, WizardLanguageManager langManager):
			base(true)
		{
			this.envAdaptor = null;
			this.langManager = null;
			bundleCache = new HashMap();
			backupLocation = null;
			if (envAdaptor == null || langManager == null)
			{
				throw new java.lang.IllegalArgumentException("Cannot have null arguments");
			}
			this.envAdaptor = envAdaptor;
			this.langManager = langManager;
		}

		public override ResourceBundle getResourceBundle(Locale locale)
		{
			if (locale == null)
			{
				return null;
			}
			HelpBundle bundle;
			// The check and the insert take the lock separately; the insert checks again, so a
			// bundle that another thread cached meanwhile is the one returned.
			lock (bundleCache)
			{
				if (bundleCache.containsKey(locale))
				{
					return (HelpBundle) bundleCache.get(locale);
				}
			}
			bundle = new HelpBundle(this,locale);
			lock (bundleCache)
			{
				if (bundleCache.containsKey(locale))
				{
					return (HelpBundle) bundleCache.get(locale);
				}
				bundleCache.put(locale,bundle);
			}
			return bundle;
		}

		/// <summary>
		/// Strips one trailing separator so that searchHelp's path join inserts exactly one. For
		/// example, with "/" as the separator, "/help/" becomes "/help".
		/// </summary>
		public virtual void setBackupLocation(String loc)
		{
			if (loc != null && loc.EndsWith(File.separator))
			{
				backupLocation = loc.Substring(0, loc.Length - 1);
			}
			else
			{
				backupLocation = loc;
			}
		}

		private StaticEnvironmentAdaptor envAdaptor;
		private WizardLanguageManager langManager;
		/// <summary>
		/// Maps each locale to its HelpBundle and is guarded by locking on the map itself.
		/// </summary>
		private HashMap bundleCache;
		private String backupLocation;
		private class HelpBundle : ResourceBundle
		{
			private Locale locale;
			/// <summary>
			/// Per-locale cache from lowercased key to WizardHelp, where null records a file that
			/// was not found or could not be read.
			/// </summary>
			private HashMap bundleCache;
			private String ANY;
			private String SEPARATOR;
			private char SEPARATOR_CH;
			private HelpBundleFactory outerThis;
			public HelpBundle(HelpBundleFactory outerThis, Locale locale)
			{
				this.outerThis = outerThis;
				this.locale = null;
				bundleCache = new HashMap();
				ANY = "any";
				SEPARATOR = "_";
				SEPARATOR_CH = '_';
				if (locale == null)
				{
					throw new java.lang.IllegalArgumentException("Cannot have null arguments");
				}
				this.locale = locale;
			}

			public override Object handleGetObject(String key)
			{
				WizardHelp help = null;
				if (key == null)
				{
					return null;
				}
				// Lowercasing makes the lookup ignore case and fixes the case of the file name.
				key = key.ToLower();
				help = searchHelp(key);
				if (help == null)
				{
					String[] parts = Strings.split(key,SEPARATOR_CH);
					// Example: if "login_ie_6_win32" misses, then login_ie_6_any,
					// login_ie_any_win32, login_ie_any_any and login_any_any_any are tried in that
					// order. Parts past the fourth are ignored.
					if (parts.Length >= 4)
					{
						help = searchHelp(parts[Part.pageID], parts[Part.browser], parts[Part.version], ANY);
						if (help == null)
						{
							help = searchHelp(parts[Part.pageID], parts[Part.browser], ANY, parts[Part.platform]);
							if (help == null)
							{
								help = searchHelp(parts[Part.pageID], parts[Part.browser], ANY, ANY);
								if (help == null)
								{
									help = searchHelp(parts[Part.pageID], ANY, ANY, ANY);
								}
							}
						}
					}
				}
				return help;
			}

			private WizardHelp searchHelp(String key)
			{
				WizardHelp help = null;
				lock (bundleCache)
				{
					if (bundleCache.containsKey(key))
					{
						return (WizardHelp) (bundleCache.get(key));
					}
				}
				// Misses are cached as null as well, so this bundle does not see a file that is
				// added later.
				String fileName = key + ".txt";
				InputStream input = null;
				try
				{
					try
					{
						input = outerThis.envAdaptor.getResourceStream("WizardHelpFiles", "/" + locale.ToString() + "/" + fileName);
					}
					catch (IOException e)
					{
					}
					// The backup directory is used only when the resource lookup gave no stream or
					// threw.
					if (input == null && outerThis.backupLocation != null)
					{
						input = IOUtilities.fileInputStream(outerThis.backupLocation + File.separator + locale.ToString() + File.separator + fileName);
					}
					if (input != null)
					{
						try
						{
							help = new WizardHelp(key,locale,input,outerThis.envAdaptor,outerThis.langManager);
						}
						catch (IOException e)
						{
						}
					}
				}
				finally
				{
					// Runs on every path, including when no stream was found or parsing failed.
					IOUtilities.close(input);
				}
				lock (bundleCache)
				{
					bundleCache.put(key, help);
				}
				return help;
			}

			private WizardHelp searchHelp(String pageIDPart, String browserPart, String versionPart, String platformPart)
			{
				String key = pageIDPart + SEPARATOR + browserPart + SEPARATOR + versionPart + SEPARATOR + platformPart;
				return searchHelp(key);
			}

			public override Enumeration getKeys()
			{
				// Lists only keys that have already been loaded with a non-null result, so files
				// never requested do not appear.
				Hashtable clone = new Hashtable();
				lock (bundleCache)
				{
					Iterator i = bundleCache.keySet().iterator();
					while (i.hasNext())
					{
						Object key = i.next();
						Object value = bundleCache.get(key);
						if (value != null)
						{
							clone.put(key, value);
						}
					}
				}
				return clone.keys();
			}

			public class Part
			{
				public const int pageID = 0;
				public const int browser = 1;
				public const int version = 2;
				public const int platform = 3;
				public const int platformVariant = 4;
				private HelpBundle outerThis;
				private Part(HelpBundle outerThis)
				{
					this.outerThis = outerThis;
				}
			}
		}
	}
}
