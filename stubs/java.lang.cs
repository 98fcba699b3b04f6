// Stand-in for the J# runtime's java.lang: only the members this library calls, each delegating
// to the .NET base library. It is not the J# runtime itself.
using System;
using System.Globalization;

namespace java.lang
{
	public class RuntimeException : Exception
	{
		public RuntimeException()
		{
		}

		public RuntimeException(String message) : base(message)
		{
		}
	}

	public class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException()
		{
		}

		public IllegalArgumentException(String message) : base(message)
		{
		}
	}

	public class NumberFormatException : IllegalArgumentException
	{
		public NumberFormatException(String message) : base(message)
		{
		}
	}

	public class CloneNotSupportedException : Exception
	{
		public CloneNotSupportedException(String message) : base(message)
		{
		}
	}

	public interface Cloneable
	{
	}

	public interface Comparable
	{
		int compareTo(Object o);
	}

	public class StringBuffer
	{
		private readonly System.Text.StringBuilder buffer = new System.Text.StringBuilder();

		public virtual StringBuffer append(String str)
		{
			buffer.Append(str);
			return this;
		}

		public virtual StringBuffer append(char c)
		{
			buffer.Append(c);
			return this;
		}

		public virtual StringBuffer append(Object obj)
		{
			buffer.Append(obj);
			return this;
		}

		public override String ToString()
		{
			return buffer.ToString();
		}
	}

	public class Boolean
	{
		private readonly bool value;

		public Boolean(bool value)
		{
			this.value = value;
		}

		public virtual bool booleanValue()
		{
			return value;
		}
	}

	/// <summary>
	/// An int that can key a sorted map: ordered, equal and hashed by its value.
	/// </summary>
	public sealed class Integer : Comparable
	{
		private readonly int value;

		public Integer(int value)
		{
			this.value = value;
		}

		/// <summary>
		/// Decimal digits with an optional sign, as Java reads them; anything else throws
		/// NumberFormatException.
		/// </summary>
		public static Integer valueOf(String s)
		{
			int parsed;
			if (s == null || !int.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out parsed))
			{
				throw new NumberFormatException("For input string: \"" + s + "\"");
			}
			return new Integer(parsed);
		}

		public int compareTo(Object o)
		{
			return value.CompareTo(((Integer) o).value);
		}

		public override bool Equals(Object o)
		{
			return o is Integer && ((Integer) o).value == value;
		}

		public override int GetHashCode()
		{
			return value;
		}

		public override String ToString()
		{
			return value.ToString(CultureInfo.InvariantCulture);
		}
	}
}
