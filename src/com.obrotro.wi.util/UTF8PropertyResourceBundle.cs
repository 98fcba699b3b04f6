using System;
using java.io;
using java.util;
using com.obrotro.wing.util;

namespace com.obrotro.wi.util
{
	/// <summary>
	/// A bundle read from a UTF-8 .properties stream of key=value lines, where lines starting
	/// with '#' or '!' are comments; keys it lacks are asked of its parent.
	/// </summary>
	public class UTF8PropertyResourceBundle : ResourceBundle
	{
		private readonly Hashtable lookup = new Hashtable();

		/// <param name="closeStream">whether to close the stream once it is read</param>
		public UTF8PropertyResourceBundle(UTF8PropertyResourceBundle parent, InputStream stream, bool closeStream)
		{
			this.parent = parent;
			BufferedReader reader = new BufferedReader(StreamRWFactory.getInputStreamReader(stream, "UTF8"));
			for (String line = reader.readLine(); line != null; line = reader.readLine())
			{
				line = line.TrimStart();
				int equalIndex = line.IndexOf('=');
				if (equalIndex > 0 && line[0] != '#' && line[0] != '!')
				{
					lookup.put(line.Substring(0, equalIndex).Trim(), line.Substring(equalIndex + 1).TrimStart());
				}
			}
			if (closeStream)
			{
				reader.close();
			}
		}

		public override Object handleGetObject(String key)
		{
			return lookup.get(key);
		}

		public override Enumeration getKeys()
		{
			return lookup.keys();
		}
	}
}
