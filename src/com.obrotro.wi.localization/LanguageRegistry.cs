using System;
using System.IO;
using System.Linq;
using java.util;
using com.obrotro.wing;
using com.obrotro.wing.util;
using com.obrotro.wi.util.path;

namespace com.obrotro.wi.localization
{
	/// <summary>
	/// The languages there are, read from the host's resource roots and from a shared folder on
	/// the server.
	/// </summary>
	public class LanguageRegistry
	{
		/// <summary>
		/// The root of a resource root.
		/// </summary>
		protected static readonly TokenizedPath RESOURCE_FILES_SUB_PATH = new TokenizedPath("", '/');
		protected const String MSG_INVALID_MARKER = "InvalidLanguageMarker";
		private readonly StaticEnvironmentAdaptor envAdaptor;
		/// <summary>
		/// The shared language folder, or null when its setting is unset.
		/// </summary>
		protected TokenizedPath langBackupLocation;
		protected ResourceBundleFactory bundleFactory;
		/// <summary>
		/// The language packs by locale.
		/// </summary>
		protected Map languagePacks = new HashMap();

		public LanguageRegistry(StaticEnvironmentAdaptor envAdaptor, String langPathKey, String version)
		{
			this.envAdaptor = envAdaptor;
			langBackupLocation = getConfigurationValueAsTokenizedPath(langPathKey, java.io.File.separatorChar);
		}

		/// <summary>
		/// The setting as a path, or null when it is unset.
		/// </summary>
		protected TokenizedPath getConfigurationValueAsTokenizedPath(String key, char separator)
		{
			String value = envAdaptor.getConfigurationValue(key);
			return Strings.isEmpty(value) ? null : new TokenizedPath(value, separator);
		}

		/// <summary>
		/// The names of the files or folders, as the filter keeps, at path under the host's root.
		/// </summary>
		protected String[] getContentsFromEnvAdaptor(String rootName, TokenizedPath path, Predicate<String> filter)
		{
			return select(envAdaptor.getResourcePaths(rootName, "/" + path.toString('/')), filter);
		}

		/// <summary>
		/// The names of the files or folders, as the filter keeps, in the folder on disk.
		/// </summary>
		protected String[] getContentsFromFilesystem(TokenizedPath path, Predicate<String> filter)
		{
			return select(listFolder(path.toString(java.io.File.separatorChar)), filter);
		}

		/// <summary>
		/// The names of what the folder on disk holds, each folder's name ending with '/'; null
		/// when there is no such folder.
		/// </summary>
		internal static String[] listFolder(String folder)
		{
			if (!Directory.Exists(folder))
			{
				return null;
			}
			return Directory.GetDirectories(folder).Select(dir => Path.GetFileName(dir) + "/").Concat(Directory.GetFiles(folder).Select(Path.GetFileName)).ToArray();
		}

		protected java.io.InputStream getResourceStream(String rootName, TokenizedPath path)
		{
			return envAdaptor.getResourceStream(rootName, "/" + path.toString('/'));
		}

		private static String[] select(String[] names, Predicate<String> filter)
		{
			return (names == null) ? new String[0] : names.Where(name => filter(name)).Select(name => name.TrimEnd('/')).ToArray();
		}
	}
}
