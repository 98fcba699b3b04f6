using System;
using java.io;

namespace com.obrotro.wing.util
{
	public class StreamRWFactory
	{
		/// <summary>
		/// A Reader decoding the stream in the named charset, such as "UTF8".
		/// </summary>
		public static Reader getInputStreamReader(InputStream input, String charsetName)
		{
			return new InputStreamReader(input, charsetName);
		}
	}
}
