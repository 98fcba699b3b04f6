using System;
using System.Collections.Generic;
using System.Linq;

namespace com.obrotro.wi.util.path
{
	/// <summary>
	/// A path as its names, written out with any separator; a path that starts with the
	/// separator stays absolute, and the empty path is the root of a resource root.
	/// </summary>
	public class TokenizedPath
	{
		private readonly bool absolute;
		private readonly String[] tokens;

		public TokenizedPath(String path, char separator) : this(path.Length > 0 && path[0] == separator, path.Split(new char[] { separator }, StringSplitOptions.RemoveEmptyEntries))
		{
		}

		public TokenizedPath(TokenizedPath parent, String name) : this(parent.absolute, parent.tokens.Concat(new String[] { name }))
		{
		}

		public TokenizedPath(TokenizedPath parent, TokenizedPath child) : this(parent.absolute, parent.tokens.Concat(child.tokens))
		{
		}

		private TokenizedPath(bool absolute, IEnumerable<String> tokens)
		{
			this.absolute = absolute;
			this.tokens = tokens.ToArray();
		}

		public virtual String toString(char separator)
		{
			return (absolute ? separator.ToString() : "") + String.Join(separator.ToString(), tokens);
		}
	}
}
