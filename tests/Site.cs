using System;
using System.Collections.Generic;
using System.IO;
using java.util;
using com.obrotro.wi.clientdetect.util;
using webhost;

namespace ClientDetect.Tests
{
	/// <summary>
	/// A site folder of the test's own, holding the shipped strings file unless told otherwise,
	/// and the wizard built over it as the web host builds it.
	/// </summary>
	internal sealed class Site : IDisposable
	{
		public static readonly Locale EN = new Locale("en", "");
		public readonly String folder = Path.Combine(Path.GetTempPath(), "clientdetect-" + Guid.NewGuid());
		public readonly Dictionary<String, String> settings = new Dictionary<String, String>();

		public Site(bool withStrings = true)
		{
			Directory.CreateDirectory(folder);
			if (withStrings)
			{
				String strings = "clientDetection/languages/clientwizard_strings.properties";
				write(strings, System.IO.File.ReadAllText(Path.Combine(AppContext.BaseDirectory, strings)));
			}
		}

		public void write(String path, String text)
		{
			String file = Path.Combine(folder, path);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			System.IO.File.WriteAllText(file, text);
		}

		/// <summary>
		/// Points the setting at a folder under this site.
		/// </summary>
		public void setting(String key, String path)
		{
			settings[key] = Path.Combine(folder, path);
		}

		public SiteFolderAdaptor adaptor()
		{
			return new SiteFolderAdaptor(folder, settings);
		}

		public MultiLanguage wizard()
		{
			return new MultiLanguage(new WizardLanguageManager(adaptor(), EN));
		}

		public void Dispose()
		{
			Directory.Delete(folder, true);
		}
	}
}
