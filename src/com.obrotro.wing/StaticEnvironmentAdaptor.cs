using System;
using java.io;

namespace com.obrotro.wing
{
	/// <summary>
	/// What the web host hands the wizard: its resources under named roots (WizardLangFiles,
	/// WizardHelpFiles, WizardMediaFiles), its settings and its diagnostic logger.
	/// </summary>
	public interface StaticEnvironmentAdaptor
	{
		/// <summary>
		/// The resource at path ("/de/a.txt") under the named root, or null when there is none.
		/// </summary>
		InputStream getResourceStream(String rootName, String path);

		/// <summary>
		/// The names of what the folder at path under the named root holds, each folder's name
		/// ending with '/'; null when there is no such folder.
		/// </summary>
		String[] getResourcePaths(String rootName, String path);

		/// <summary>
		/// The setting's value, or null when it is unset.
		/// </summary>
		String getConfigurationValue(String name);

		Logger getDiagnosticLogger();
	}
}
