using System;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.obrotro.wing.util;
using StaticEnvironmentAdaptor = com.obrotro.wing.StaticEnvironmentAdaptor;
using UTF8PropertyResourceBundle = com.obrotro.wi.util.UTF8PropertyResourceBundle;

namespace com.obrotro.wi.clientdetect.util
{
    /// <summary> Implementation of a ResourceBundleFactory for the ClientWizard.
    /// <P>
    /// This class caches locale/bundle combinations.  Also, bundles use
    /// hierarchical lookup to find bundles.
    /// </summary>
    public class WizardResourceBundleFactory:ResourceBundleFactory, java.io.Serializable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="bundleName"> the base name of resource bundles to return;
        /// may not be null
        /// </param>
        /// <param name="envAdaptor"> the environment adaptor for bundle finding;
        /// may not be null
        /// 
        /// </param>
        public WizardResourceBundleFactory(System.String bundleName, StaticEnvironmentAdaptor envAdaptor):base(true)
        {
            if (bundleName == null || envAdaptor == null)
            {
                throw new java.lang.IllegalArgumentException("Cannot have null arguments");
            }
            
            this.bundleName = bundleName;
            this.envAdaptor = envAdaptor;
        }


        public override java.util.ResourceBundle getResourceBundle(java.util.Locale locale)
        {
            if (locale == null)
                return null;

            // Only the lookups and inserts are locked, so two threads missing the cache at once
            // may both build the bundle; the insert checks again and keeps the one cached first.
            lock (bundleCache)
            {
                if (bundleCache.containsKey(locale))
                {
                    return (UTF8PropertyResourceBundle)bundleCache.get(locale);
                }
            }

            //construct search path
            System.String[] searchSuffix =
                new System.String[] {
                    "",
                    locale.getLanguage(),
                    locale.getLanguage() + "_" + locale.getCountry(),
                    locale.getLanguage() + "_" + locale.getCountry() + "_" + locale.getVariant()};
            //construct filename
            System.String filename = bundleName + ".properties";
            UTF8PropertyResourceBundle retVal = null;
            //step through path, adding subordinate bundles
            for (int i = 0; i < searchSuffix.Length; i++)
            {
                java.io.InputStream stream = null;
                System.Boolean hasSuffix = (searchSuffix[i].Length > 0);
                try
                {
                    stream =
                            envAdaptor.getResourceStream(
                                    "WizardLangFiles",
                                    "/" + searchSuffix[i] + ((!hasSuffix) ? "" : "/") +
                                    filename);
                    //check for backup location, when bundle is not available in www/webcontent/nfuse and it is available in localized pack
                    if ((stream == null) && backupLocation != null)
                    {
                        System.String rbLocation =
                                backupLocation + java.io.File.separator +
                                searchSuffix[i] + ((!hasSuffix) ? "" : java.io.File.separator) +
                                filename;
                        stream = com.obrotro.wi.util.IOUtilities.fileInputStream(rbLocation);
                    }

                    //create new UTF8PropertyResourceBundle for current path element
                    if (stream != null)
                    {
                        retVal = new UTF8PropertyResourceBundle(retVal, stream, false);
                    }
                }
                finally
                {
                    com.obrotro.wi.util.IOUtilities.close(stream);
                }

            }

            //throw an IOException if we can't build one
            if (retVal == null)
            {
                throw new java.io.IOException("Resource bundle could not be created");
            }
            
            //cache the bundle for later use
            lock (bundleCache)
            {
                if (bundleCache.containsKey(locale))
                {
                    return (UTF8PropertyResourceBundle)bundleCache.get(locale);
                }
                bundleCache.put(locale, retVal);
            }
            
            return retVal;
        }

        public virtual System.String getBackupLocation()
        {
            return backupLocation;
        }
        
        public virtual void  setBackupLocation(System.String loc)
        {
            // A single trailing separator is stripped because getResourceBundle adds its own
            // separator when building the path; for example "C:\langs\" becomes "C:\langs".
            if (loc != null && loc.EndsWith(java.io.File.separator))
            {
                backupLocation = loc.Substring(0, loc.Length - 1);
            }
            else
            {
                backupLocation = loc;
            }
        }

        private StaticEnvironmentAdaptor envAdaptor = null;
        private java.util.HashMap bundleCache = new java.util.HashMap();
        private System.String backupLocation = null;
        private System.String bundleName = null;
        
        protected WizardResourceBundleFactory()
        {
        }
    }
}
