/*
 * Discovers locale-specific language, help and media packs for the client wizard by scanning
 * per-locale folders, first in the application's private resources and then in configured central
 * directories, and resolves relative paths for localized help and wizard images. The constructor
 * reads the central help and media folders from configuration, obtains the string bundle factory,
 * then calls findResourcePacks for each resource type and location; because a locale already
 * registered is never replaced, private packs take precedence over central ones. getDirsFromPath
 * and getFilesFromPath list folders and files, and getStreamFromResourcePath opens a single file,
 * each choosing its source by location and type tag. The image path methods probe for a file with
 * that stream method and build a relative path from whichever location has it; media probes are
 * cached per url, location and locale.
 */
using System;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.obrotro.wi.localization;
using com.obrotro.wi.util.path;
using StaticEnvironmentAdaptor = com.obrotro.wing.StaticEnvironmentAdaptor;

namespace com.obrotro.wi.clientdetect.util
{
    /// <summary> Finds the available languages and associated messages/resources
    /// for the current locale.
    /// </summary>
    public class WizardLanguageRegistry:LanguageRegistry
    {
        /// <summary>
        /// Lookup is by exact Locale equality on the keys filled by findResourcePacks, so a locale
        /// with no help pack yields null, with no fallback to its language alone.
        /// </summary>
        public virtual LanguagePack getHelpLanguagePack(java.util.Locale locale)
        {
            return (LanguagePack) helpPacks.get(locale);
        }

        /// <summary>
        /// True only when a help folder named for exactly this locale, holding at least one file,
        /// was found in either location during construction.
        /// </summary>
        public virtual bool isHelpLanguageAvailable(java.util.Locale locale)
        {
            return helpPacks.containsKey(locale);
        }

        public virtual LanguagePack[] getHelpLanguagePacks()
        {
            // Copies the values so sorting leaves the map untouched; the sort uses LanguagePack's
            // natural ordering, so packs must be mutually comparable. With no help packs the
            // result is an empty array.
            java.util.ArrayList foundPacks = new java.util.ArrayList(helpPacks.values());
            java.util.Collections.sort(foundPacks);
            // The typed zero-length array makes toArray produce a LanguagePack[], so the cast
            // succeeds.
            return (LanguagePack[]) foundPacks.toArray(new LanguagePack[0]);
        }

        /// <summary>
        /// Media packs are registered only for folders that contain files; the image path methods
        /// below probe files directly and do not consult this map.
        /// </summary>
        public virtual bool isMediaLanguageAvailable(java.util.Locale locale)
        {
            return mediaPacks.containsKey(locale);
        }

        /// <summary>
        /// The folder name is the locale string; a pack pairs the parsed Locale, its display name
        /// and the location it was found in. Each failure throws, and findResourcePacks treats any
        /// thrown RuntimeException as a folder that is not a pack.
        /// </summary>
        private LanguagePack buildLanguagePack(com.obrotro.wi.types.ResourceLocation location, System.String localeStr)
        {
            if (location == null)
            {
                throw new java.lang.IllegalArgumentException("Cannot have null location");
            }

            // A name that Locales.fromString cannot turn into a locale comes back as null and is
            // rejected below with an IllegalArgumentException.
            java.util.Locale locale = com.obrotro.wing.util.Locales.fromString(localeStr);
            if (locale == null)
            {
                throw new java.lang.IllegalArgumentException("Could not create valid locale from file name");
            }

            System.String languageName = locale.getDisplayName();
            if (languageName == null)
            {
                // The exception carries MSG_INVALID_MARKER with the folder name as its only
                // argument.
                throw new LanguagePackException(MSG_INVALID_MARKER, new System.Object[]{localeStr});
            }

            // all is well
            return new LanguagePack(locale, languageName, location);
        }

        /// <summary>
        /// The base constructor receives the central-language configuration key and the version
        /// number; langBackupLocation, tested below, is not assigned in this constructor, while the
        /// help and media central folders are read here from their own keys.
        /// </summary>
        public WizardLanguageRegistry(StaticEnvironmentAdaptor envAdaptor, WizardLanguageManager langManager)
                : base(envAdaptor, KEY_COMMON_WIZARD_LANG_PATH, com.obrotro.wi.clientdetect.util.Version.getVersionNumber())
        {
            // These must be set before the scans below, because getDirsFromPath and
            // getFilesFromPath read them; a null value means no central folder for that type.
            helpBackupLocation = getConfigurationValueAsTokenizedPath(KEY_COMMON_WIZARD_HELP_PATH, java.io.File.separatorChar);
            mediaBackupLocation = getConfigurationValueAsTokenizedPath(KEY_COMMON_WIZARD_MEDIA_PATH, java.io.File.separatorChar);
            // bundleFactory is obtained from the language manager for the clientwizard_strings
            // bundle name.
            this.bundleFactory = langManager.getResourceBundleFactory("clientwizard_strings");
            // All private scans run before any central scan; since findResourcePacks keeps the
            // first pack per locale, a locale present in both places keeps its private pack.
            findResourcePacks(com.obrotro.wi.types.ResourceLocation.PRIVATE, LANGUAGE_PACK);
            findResourcePacks(com.obrotro.wi.types.ResourceLocation.PRIVATE, HELP_PACK);
            findResourcePacks(com.obrotro.wi.types.ResourceLocation.PRIVATE, MEDIA_PACK);
            
            // try to populate resources from directory on the system
            if (langBackupLocation != null)
            {
                // Central scans are skipped when no backup folder is set; getDirsFromPath would
                // return an empty array in that case anyway.
                findResourcePacks(com.obrotro.wi.types.ResourceLocation.CENTRAL, LANGUAGE_PACK);
            }
            if (helpBackupLocation != null)
            {
                findResourcePacks(com.obrotro.wi.types.ResourceLocation.CENTRAL, HELP_PACK);
            }
            if (mediaBackupLocation != null)
            {
                findResourcePacks(com.obrotro.wi.types.ResourceLocation.CENTRAL, MEDIA_PACK);
            }
        }
        
        /// <summary>
        /// Each folder of the type that holds files becomes a pack under its locale, unless that
        /// locale has one already; a folder whose name is no locale is skipped.
        /// </summary>
        private void findResourcePacks(com.obrotro.wi.types.ResourceLocation location, System.String resourceType)
        {
            // Any type tag other than the help or media tag selects languagePacks.
            java.util.Map packs = resourceType.Equals(HELP_PACK) ? helpPacks : (resourceType.Equals(MEDIA_PACK) ? mediaPacks : languagePacks);
            System.String[] dirs = getDirsFromPath(location, resourceType);
            for (int i = 0; i < dirs.Length; i++)
            {
                // A locale folder with no files passing FILE_FILTER registers nothing, even if its
                // name is a valid locale.
                if (getFilesFromPath(location, dirs[i], resourceType).Length == 0)
                {
                    continue;
                }
                try
                {
                    LanguagePack pack = buildLanguagePack(location, dirs[i]);
                    // First registration wins: a later folder for the same locale, such as a
                    // central copy of a private pack, is dropped.
                    if (!packs.containsKey(pack.getLocale()))
                    {
                        packs.put(pack.getLocale(), pack);
                    }
                }
                catch (java.lang.RuntimeException)
                {
                    // buildLanguagePack rejects a folder that is no language pack
                }
            }
        }

        /// <summary>
        /// Lists the files passing FILE_FILTER inside one locale folder. PRIVATE reads through the
        /// environment adaptor under a named root and RESOURCE_FILES_SUB_PATH; any other location
        /// reads the filesystem under the type's backup folder. An unknown type or an unset backup
        /// folder yields an empty array, which the caller treats as an empty folder.
        /// </summary>
        private System.String[] getFilesFromPath(com.obrotro.wi.types.ResourceLocation location, System.String subDir, System.String resourceType)
        {
            if (location == com.obrotro.wi.types.ResourceLocation.PRIVATE)
            {
                //Search default location within AppDir
                if (resourceType.Equals(LANGUAGE_PACK))
                {
                    return getContentsFromEnvAdaptor("WizardLangFiles", new TokenizedPath(RESOURCE_FILES_SUB_PATH, subDir), com.obrotro.wi.localization.ResourceManager.FILE_FILTER);
                }
                else if (resourceType.Equals(HELP_PACK))
                {
                    return getContentsFromEnvAdaptor("WizardHelpFiles", new TokenizedPath(RESOURCE_FILES_SUB_PATH, subDir), com.obrotro.wi.localization.ResourceManager.FILE_FILTER);
                }
                else if (resourceType.Equals(MEDIA_PACK))
                {
                    return getContentsFromEnvAdaptor("WizardMediaFiles", new TokenizedPath(RESOURCE_FILES_SUB_PATH, subDir), com.obrotro.wi.localization.ResourceManager.FILE_FILTER);
                }
                return new System.String[]{};
                //this point should never be reached
            }
            
            // Search backup location on the server
            if (resourceType.Equals(LANGUAGE_PACK) && langBackupLocation != null)
            {
                return getContentsFromFilesystem(new TokenizedPath(langBackupLocation, subDir), com.obrotro.wi.localization.ResourceManager.FILE_FILTER);
            }
            else if (resourceType.Equals(HELP_PACK) && helpBackupLocation != null)
            {
                return getContentsFromFilesystem(new TokenizedPath(helpBackupLocation, subDir), com.obrotro.wi.localization.ResourceManager.FILE_FILTER);
            }
            else if (resourceType.Equals(MEDIA_PACK) && mediaBackupLocation != null)
            {
                return getContentsFromFilesystem(new TokenizedPath(mediaBackupLocation, subDir), com.obrotro.wi.localization.ResourceManager.FILE_FILTER);
            }
            
            // Unknown location
            return new System.String[]{};
        }
        
        /// <summary>
        /// Same source selection as getFilesFromPath one level up, listing the per-locale
        /// subfolders with DIRECTORY_FILTER; each returned name is later parsed as a locale by
        /// buildLanguagePack.
        /// </summary>
        private System.String[] getDirsFromPath(com.obrotro.wi.types.ResourceLocation location, System.String resourceType)
        {
            if (location == com.obrotro.wi.types.ResourceLocation.PRIVATE)
            {
                //Search default location
                if (resourceType.Equals(LANGUAGE_PACK))
                {
                    return getContentsFromEnvAdaptor("WizardLangFiles", RESOURCE_FILES_SUB_PATH, com.obrotro.wi.localization.ResourceManager.DIRECTORY_FILTER);
                }
                else if (resourceType.Equals(HELP_PACK))
                {
                    return getContentsFromEnvAdaptor("WizardHelpFiles", RESOURCE_FILES_SUB_PATH, com.obrotro.wi.localization.ResourceManager.DIRECTORY_FILTER);
                }
                else if (resourceType.Equals(MEDIA_PACK))
                {
                    return getContentsFromEnvAdaptor("WizardMediaFiles", RESOURCE_FILES_SUB_PATH, com.obrotro.wi.localization.ResourceManager.DIRECTORY_FILTER);
                }
                return new System.String[]{};
                //this point should never be reached
            }
            
            // Search backup location on the server
            if (resourceType.Equals(LANGUAGE_PACK) && langBackupLocation != null)
            {
                return getContentsFromFilesystem(langBackupLocation, com.obrotro.wi.localization.ResourceManager.DIRECTORY_FILTER);
            }
            else if (resourceType.Equals(HELP_PACK) && helpBackupLocation != null)
            {
                return getContentsFromFilesystem(helpBackupLocation, com.obrotro.wi.localization.ResourceManager.DIRECTORY_FILTER);
            }
            else if (resourceType.Equals(MEDIA_PACK) && mediaBackupLocation != null)
            {
                return getContentsFromFilesystem(mediaBackupLocation, com.obrotro.wi.localization.ResourceManager.DIRECTORY_FILTER);
            }
            
            // Unknown location
            return new System.String[]{};
        }

        /// <summary>
        /// Opens one file inside a locale folder, where locDir is a locale string. Any IOException,
        /// including those raised below for an unknown type or an unset backup folder, closes what
        /// was opened and returns null, so callers read null as not found.
        /// </summary>
        private java.io.InputStream getStreamFromResourcePath(com.obrotro.wi.types.ResourceLocation location, System.String locDir, System.String fileName, System.String resourceType)
        {
            // locDir is split on the platform separator character before the file name is appended
            // to it.
            TokenizedPath localeResourcePath = new TokenizedPath(locDir, java.io.File.separatorChar);

            java.io.InputStream stream = null;
            try
            {
                if (location == com.obrotro.wi.types.ResourceLocation.PRIVATE)
                {
                    if (resourceType.Equals(LANGUAGE_PACK))
                    {
                        stream = getResourceStream("WizardLangFiles", new TokenizedPath(localeResourcePath, fileName));
                    }
                    else if (resourceType.Equals(HELP_PACK))
                    {
                        stream = getResourceStream("WizardHelpFiles", new TokenizedPath(localeResourcePath, fileName));
                    }
                    else if (resourceType.EndsWith(MEDIA_PACK))
                    {
                        stream = getResourceStream("WizardMediaFiles", new TokenizedPath(localeResourcePath, fileName));
                    }
                    else
                    {
                        throw new java.io.IOException();
                    }
                }
                else if (resourceType.Equals(LANGUAGE_PACK) && langBackupLocation != null)
                {
                    TokenizedPath baseDirPath = new TokenizedPath(langBackupLocation, localeResourcePath);
                    // A central file path joins backup folder, locale folder and file name with
                    // the platform separator before opening.
                    stream = com.obrotro.wi.util.IOUtilities.fileInputStream(new TokenizedPath(baseDirPath, fileName).toString(java.io.File.separatorChar));
                }
                else if (resourceType.Equals(HELP_PACK) && helpBackupLocation != null)
                {
                    TokenizedPath baseDirPath = new TokenizedPath(helpBackupLocation, localeResourcePath);
                    stream = com.obrotro.wi.util.IOUtilities.fileInputStream(new TokenizedPath(baseDirPath, fileName).toString(java.io.File.separatorChar));
                }
                else if (resourceType.Equals(MEDIA_PACK) && mediaBackupLocation != null)
                {
                    TokenizedPath baseDirPath = new TokenizedPath(mediaBackupLocation, localeResourcePath);
                    stream = com.obrotro.wi.util.IOUtilities.fileInputStream(new TokenizedPath(baseDirPath, fileName).toString(java.io.File.separatorChar));
                }
                else
                {
                    throw new java.io.IOException();
                }
            }
            catch (java.io.IOException)
            {
                // Releases a stream if one was opened before the failure.
                com.obrotro.wi.util.IOUtilities.close(stream);
                stream = null;
            }
            return stream;
        }
        
        /// <summary>
        /// Returns a page-relative path, preferring the private help copy, then the central copy,
        /// otherwise the url unchanged; a null url gives null. For a locale whose string form is
        /// en_US and url a.gif found privately, the result is ../clientDetection/help/en_US/a.gif.
        /// </summary>
        public virtual System.String getHelpImagePath(System.String url, java.util.Locale locale)
        {
            if (url == null)
            {
                return null;
            }
            
            System.String finalPath = url;
            
            if (helpResourceExists(com.obrotro.wi.types.ResourceLocation.PRIVATE, locale, url))
            {
                finalPath = "../" + DIR_PRIVATE_HELP + "/" + locale.ToString() + "/" + url;
            }
            else if (helpResourceExists(com.obrotro.wi.types.ResourceLocation.CENTRAL, locale, url))
            {
                finalPath = "../" + DIR_COMMON_HELP + "/" + locale.ToString() + "/" + url;
            }
            
            return finalPath;
        }
        
        /// <summary>
        /// Opens the file only to test for it and closes it in finally; unlike the media check the
        /// result is not cached, so each call reaches the source again.
        /// </summary>
        private bool helpResourceExists(com.obrotro.wi.types.ResourceLocation location, java.util.Locale locale, System.String url)
        {
            bool exists = false;

            java.io.InputStream stream = null;
            try
            {
                stream = getStreamFromResourcePath(location, locale.ToString(), url, HELP_PACK);
                exists = (stream != null);
            }
            catch (java.io.IOException)
            {
            }
            finally
            {
                com.obrotro.wi.util.IOUtilities.close(stream);
            }
            
            return exists;
        }
        
        /// <summary>
        /// Like getHelpImagePath for media, with one more step: if neither location has the file
        /// for this locale, it retries with ResourceManager.defaultLocale. The retry passes the
        /// default locale itself, so its fallback branch is false and recursion stops after one
        /// level; if the default also lacks the file, the url comes back unchanged.
        /// </summary>
        public virtual System.String getWizardImagePath(System.String url, java.util.Locale locale)
        {
            if (url == null)
            {
                return null;
            }

            System.String finalPath = url;

            if (mediaResourceExists(com.obrotro.wi.types.ResourceLocation.PRIVATE, locale, url))
            {
                finalPath = "../" + DIR_PRIVATE_MEDIA + "/" + locale.ToString() + "/" + url;
            }
            else if (mediaResourceExists(com.obrotro.wi.types.ResourceLocation.CENTRAL, locale, url))
            {
                finalPath = "../" + DIR_COMMON_MEDIA + "/" + locale.ToString() + "/" + url;
            }
            else if ((com.obrotro.wi.localization.ResourceManager.defaultLocale != null) && !com.obrotro.wi.localization.ResourceManager.defaultLocale.Equals(locale))
            {
                finalPath = getWizardImagePath(url, com.obrotro.wi.localization.ResourceManager.defaultLocale);
            }

            return finalPath;
        }
        
        private bool mediaResourceExists(com.obrotro.wi.types.ResourceLocation location, java.util.Locale locale, System.String url)
        {
            bool exists = false;
            // The key concatenates url, location string and locale string; for url a.gif and
            // locale en_US it is a.gif, then the location's string form, then en_US.
            System.String cacheKey = url + location.ToString() + locale.ToString();
            object cachedExists = mediaImageExists.get(cacheKey);
            if (cachedExists != null)
            {
                exists = ((java.lang.Boolean)cachedExists).booleanValue();
            }
            else
            {
                java.io.InputStream stream = null;
                try
                {
                    stream = getStreamFromResourcePath(location, locale.ToString(), url, MEDIA_PACK);
                    exists = stream != null;
                    // Found and not-found results are both stored, so each key is probed at most
                    // once for the life of this registry.
                    mediaImageExists.put(cacheKey, new java.lang.Boolean(exists));
                }
                catch (java.io.IOException)
                {
                }
                finally
                {
                    com.obrotro.wi.util.IOUtilities.close(stream);
                }
            }
            return exists;
        }
        /// <summary>
        /// helpPacks and mediaPacks map Locale to LanguagePack and are filled only by
        /// findResourcePacks during construction.
        /// </summary>
        private java.util.Map helpPacks = new java.util.HashMap();
        private java.util.Map mediaPacks = new java.util.HashMap();
        /// <summary>
        /// Maps the key built in mediaResourceExists to a Boolean; entries are only ever added.
        /// </summary>
        private java.util.Map mediaImageExists = new java.util.HashMap();
        /// <summary>
        /// Null when no central folder is configured; every central branch checks them before use.
        /// </summary>
        private TokenizedPath helpBackupLocation = null;
        private TokenizedPath mediaBackupLocation = null;
        
        private static System.String KEY_COMMON_WIZARD_LANG_PATH = "commonLanguagesPath";
        private static System.String KEY_COMMON_WIZARD_HELP_PATH = "commonHelpLanguagesPath";
        private static System.String KEY_COMMON_WIZARD_MEDIA_PATH = "commonMediaLanguagesPath";
        
        /// <summary>
        /// These folder names start the relative paths returned by the image path methods; the
        /// private ones nest under clientDetection.
        /// </summary>
        private const System.String DIR_COMMON_HELP = "wizardhelp_common";
        private const System.String DIR_PRIVATE_HELP = "clientDetection/help";
        private const System.String DIR_COMMON_MEDIA = "wizardmedia_common";
        private const System.String DIR_PRIVATE_MEDIA = "clientDetection/media";
        
        /// <summary>
        /// Type tags compared with Equals to pick the pack map, the named resource root and the
        /// backup folder.
        /// </summary>
        private static System.String LANGUAGE_PACK = "languagePack";
        private static System.String HELP_PACK = "helpPack";
        private static System.String MEDIA_PACK = "mediaPack";
    }
}
