using System;
using java.util;
using com.obrotro.wing.util;
using com.obrotro.wing;
using com.obrotro.wi.util;
using com.obrotro.wi.localization;

namespace com.obrotro.wi.clientdetect.util {
	public class WizardLanguageManager : LanguageManager {
		/// <summary>Cache for localized files</summary>
		private HashMap factoryCache;
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="envAdaptor">Adaptor to use to get things like diagnostic logger and configuration</param>
		/// <param name="defaultLocale">Locale to fall back to when lookup fails</param>
		public WizardLanguageManager(StaticEnvironmentAdaptor envAdaptor, Locale defaultLocale) {
			// The cache is created before the adaptor is checked, so the field is assigned even on
			// the path that throws.
			this.factoryCache = new HashMap();
			if (envAdaptor == null) {
				throw new java.lang.IllegalArgumentException("Cannot have null adaptor");
			}
			if (defaultLocale != null) {
				this.setDefaultLocale(defaultLocale);
			}
			else {
				// With no locale given, the default falls back to the host's language with an
				// empty country, so the host's country is dropped.
				this.setDefaultLocale(new Locale(Locale.getDefault().getLanguage(), ""));
			}
			// envAdaptor must be assigned before the registry is built, because the registry is
			// handed this manager.
			this.envAdaptor = envAdaptor;
			this.langRegistry = new WizardLanguageRegistry(envAdaptor, this);
		}
		
		/// <summary>
		/// Takes in a full Locale and makes a 'smart' guess at what
		/// the closest matching 'available' locale is for everything
		/// BUT HELP
		/// 
		/// This is important because the locale passed in though say
		/// 'en_UK' will be matched as follows
		/// 1) Look for en_UK
		/// 2) Look for en
		/// 3) Look for Default
		/// </summary>
		/// <param name="locale">Full locale to find a match for</param>
		/// <returns>Best match we can find for this locale</returns>
		public virtual Locale getBestMatchForHelp(Locale locale) {
			if (locale == null) {
				return ResourceManager.defaultLocale;
			}
			
			// First try specific locale
			Locale tmpLocale = locale;
			if (((WizardLanguageRegistry)this.langRegistry).isHelpLanguageAvailable(tmpLocale)) {
				return tmpLocale;
			}
			
			// Next try language and country
			tmpLocale = new Locale(locale.getLanguage(), locale.getCountry());
			if (((WizardLanguageRegistry)this.langRegistry).isHelpLanguageAvailable(tmpLocale)) {
				return tmpLocale;
			}
			
			// Then try language only
			tmpLocale = new Locale(locale.getLanguage(), "");
			if (((WizardLanguageRegistry)this.langRegistry).isHelpLanguageAvailable(tmpLocale)) {
				return tmpLocale;
			}
			
			return ResourceManager.defaultLocale;
		}
		
		/// <summary>
		/// Takes in a full Locale and makes a 'smart' guess at what
		/// the closest matching 'available' locale is
		/// This is used solely for Wizard Media!
		/// 
		/// This is important because the locale passed in though say
		/// 'en_UK' will be matched as follows
		/// 1) Look for en_UK
		/// 2) Look for en
		/// 3) Look for Default
		/// </summary>
		/// <param name="locale">Full locale to find a match for</param>
		/// <returns>Best match we can find for this locale</returns>
		public virtual Locale getBestMatchForWizardMedia(Locale locale) {
			if (locale == null) {
				return ResourceManager.defaultLocale;
			}
			
			// First try specific locale
			if (((WizardLanguageRegistry)this.langRegistry).isMediaLanguageAvailable(locale)) {
				return locale;
			}
			
			// Next try language and country
			Locale tmpLocale = new Locale(locale.getLanguage(), locale.getCountry());
			if (((WizardLanguageRegistry)this.langRegistry).isMediaLanguageAvailable(tmpLocale)) {
				return tmpLocale;
			}
			
			// Then try language only
			tmpLocale = new Locale(locale.getLanguage(), "");
			if (((WizardLanguageRegistry)this.langRegistry).isMediaLanguageAvailable(tmpLocale)) {
				return tmpLocale;
			}
			
			return ResourceManager.defaultLocale;
		}
		
		/// <summary>
		/// Rebuilds the <see cref="LanguageRegistry"/>
		/// </summary>
		public override void discoverLanguages() {
			// A new registry picks up languages that have appeared since the last discovery.
			// Cached bundle factories are not rebuilt by this.
			this.langRegistry = new WizardLanguageRegistry(this.envAdaptor, this);
		}
		
		/// <summary>
		/// Accessor method to get the directory path portion of a media file
		/// </summary>
		/// <param name="url">Name of the file we want the directory path for</param>
		/// <param name="locale">Locale we want thea associated pathname for</param>
		/// <returns>Absolute directory path for the specified file/locale</returns>
		public virtual String getHelpImagePath(String url, Locale locale) {
			return ((WizardLanguageRegistry)this.langRegistry).getHelpImagePath(url, locale);
		}
		
		/// <summary>
		/// Accessor method to get the directory path portion of a media file
		/// </summary>
		/// <param name="url">Name of the file we want the directory path for</param>
		/// <param name="locale">Locale we want thea associated pathname for</param>
		/// <returns>Absolute directory path for the specified file/locale</returns>
		public virtual String getWizardImagePath(String url, Locale locale) {
			return ((WizardLanguageRegistry)this.langRegistry).getWizardImagePath(url, locale);
		}
		
		/// <summary>
		/// This is a rather ugly design, but I want it to match that of NIConsole settings and the storeConsole files
		/// 	Since this class has no knowledge of the files the client detect code needs to ream, I chose a weak key into a cache of these files
		/// 	This enables the code to look up the cache using a more arbitrary, yet integral, reference that can be worked around in management code
		/// </summary>
		/// <param name="bundleName">String key into map for the <see cref="ResourceBundleFactory"/> we want</param>
		/// <returns>Reference to a ResourceBundleFactory, looked up by the provided bundle name</returns>
		public virtual ResourceBundleFactory getResourceBundleFactory(String bundleName) {
			if (bundleName == null) {
				throw new java.lang.IllegalArgumentException("Bundle name cannot be null");
			}
			ResourceBundleFactory factory = null;
			// The lock covers only map reads and writes; the factory itself is constructed outside
			// it, so the write checks again and keeps a factory that another thread cached first.
			lock (this.factoryCache) {
				factory = (ResourceBundleFactory) this.factoryCache.get(bundleName);
			}
			if (factory == null) {
				// "help_files" is a reserved name that gets a HelpBundleFactory backed by
				// COMMON_WIZARD_HELP_PATH. Every other name gets a WizardResourceBundleFactory
				// backed by COMMON_WIZARD_LANG_PATH.
				if (bundleName.Equals("help_files")) {
					factory = new HelpBundleFactory(this.envAdaptor, this);
					((HelpBundleFactory)factory).setBackupLocation(this.envAdaptor.getConfigurationValue("COMMON_WIZARD_HELP_PATH"));
				}
				else {
					factory = new WizardResourceBundleFactory(bundleName, this.envAdaptor);
					((WizardResourceBundleFactory)factory).setBackupLocation(this.envAdaptor.getConfigurationValue("COMMON_WIZARD_LANG_PATH"));
				}
				lock (this.factoryCache) {
					if (this.factoryCache.containsKey(bundleName)) {
						factory = (ResourceBundleFactory) this.factoryCache.get(bundleName);
					}
					else {
						this.factoryCache.put(bundleName, factory);
					}
				}
			}
			return factory;
		}
		
		/// <summary>
		/// Discards the cached <see cref="ResourceBundleFactory"/>s
		/// </summary>
		public virtual void clearBundleFactoryCache() {
			// Replacing the map drops every cached factory, so the next request for a bundle
			// builds a fresh one. Callers that already hold a factory keep using it.
			this.factoryCache = new HashMap();
		}
	}
}
