// Stand-in for the J# runtime's java.io: only the members this library calls, each delegating to
// System.IO. It is not the J# runtime itself.
using System;
using System.IO;
using System.Text;

namespace java.io
{
	public class IOException : Exception
	{
		public IOException()
		{
		}

		public IOException(String message) : base(message)
		{
		}
	}

	public interface Serializable
	{
	}

	public class File
	{
		public static readonly String separator = Path.DirectorySeparatorChar.ToString();
		public static readonly char separatorChar = Path.DirectorySeparatorChar;
	}

	public class InputStream
	{
		internal readonly Stream stream;

		protected InputStream(Stream stream)
		{
			this.stream = stream;
		}

		public virtual void close()
		{
			stream.Dispose();
		}
	}

	public class FileInputStream : InputStream
	{
		public FileInputStream(String name) : base(open(name))
		{
		}

		private static Stream open(String name)
		{
			try
			{
				return System.IO.File.OpenRead(name);
			}
			catch (System.IO.IOException e)
			{
				throw new IOException(e.Message);
			}
		}
	}

	public abstract class Reader
	{
		internal TextReader text;

		public virtual void close()
		{
			text.Dispose();
		}
	}

	public class InputStreamReader : Reader
	{
		/// <summary>
		/// Takes Java's charset names: "UTF8", which .NET does not know, is UTF-8.
		/// </summary>
		public InputStreamReader(InputStream input, String charsetName)
		{
			text = new StreamReader(input.stream, Encoding.GetEncoding(charsetName == "UTF8" ? "UTF-8" : charsetName));
		}
	}

	public class BufferedReader : Reader
	{
		public BufferedReader(Reader reader)
		{
			text = reader.text;
		}

		public virtual String readLine()
		{
			return text.ReadLine();
		}
	}
}
