// Stand-in for the web host that loads this library: a StaticEnvironmentAdaptor over a site
// folder, with settings from a map its caller gives. It is not the host itself.
using System;
using System.Collections.Generic;
using System.IO;
using java.io;
using com.obrotro.wing;
using com.obrotro.wing.util;
using com.obrotro.wi.localization;
using com.obrotro.wi.util;

namespace webhost
{
	/// <summary>
	/// Serves the roots WizardLangFiles, WizardHelpFiles and WizardMediaFiles from
	/// clientDetection/languages, clientDetection/help and clientDetection/media of the site folder,
	/// and logs each message, in the default locale, as one line to standard error.
	/// </summary>
	public class SiteFolderAdaptor : StaticEnvironmentAdaptor, Logger
	{
		private static readonly Dictionary<String, String> ROOTS = new Dictionary<String, String>
		{
			{ "WizardLangFiles", "clientDetection/languages" },
			{ "WizardHelpFiles", "clientDetection/help" },
			{ "WizardMediaFiles", "clientDetection/media" },
		};
		private readonly String siteFolder;
		private readonly IDictionary<String, String> settings;

		public SiteFolderAdaptor(String siteFolder, IDictionary<String, String> settings)
		{
			this.siteFolder = siteFolder;
			this.settings = settings;
		}

		public InputStream getResourceStream(String rootName, String path)
		{
			return IOUtilities.fileInputStream(resolve(rootName, path));
		}

		public String[] getResourcePaths(String rootName, String path)
		{
			return LanguageRegistry.listFolder(resolve(rootName, path));
		}

		public String getConfigurationValue(String name)
		{
			String value;
			return settings.TryGetValue(name, out value) ? value : null;
		}

		public Logger getDiagnosticLogger()
		{
			return this;
		}

		public void log(MessageType type, LocalizableString message)
		{
			Console.Error.WriteLine(type + ": " + message.toString(ResourceManager.defaultLocale));
		}

		private String resolve(String rootName, String path)
		{
			return Path.Combine(siteFolder, ROOTS[rootName], path.TrimStart('/'));
		}
	}
}
