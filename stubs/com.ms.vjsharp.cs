// Stand-in for the J# runtime's com.ms.vjsharp support classes: only the members this library
// calls. It is not the J# runtime itself.
using System;
using System.Reflection;

namespace com.ms.vjsharp.cor
{
	/// <summary>
	/// The J# compiler's record of a member's Java modifiers; nothing reads it at run time.
	/// </summary>
	public class JavaFlags : Attribute
	{
		public JavaFlags(int flags)
		{
		}
	}

	/// <summary>
	/// The J# compiler's record of a member's throws clause; nothing reads it at run time.
	/// </summary>
	public class JavaThrownExceptions : Attribute
	{
		public JavaThrownExceptions(String exceptions)
		{
		}
	}
}

namespace com.ms.vjsharp.lang
{
	/// <summary>
	/// java.lang.Object's behaviour for objects that are .NET objects.
	/// </summary>
	public class ObjectImpl
	{
		private static readonly MethodInfo MEMBERWISE_CLONE = typeof(Object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		/// <summary>
		/// A memberwise copy of a Cloneable object; any other object throws
		/// CloneNotSupportedException.
		/// </summary>
		public static Object clone(Object o)
		{
			if (!(o is java.lang.Cloneable))
			{
				throw new java.lang.CloneNotSupportedException(o.GetType().FullName);
			}
			return MEMBERWISE_CLONE.Invoke(o, null);
		}

		/// <summary>
		/// Java's Object.toString: the class name, "@" and the hash code in hex.
		/// </summary>
		public static String jloToString(Object o)
		{
			return o.GetType().FullName + "@" + o.GetHashCode().ToString("x");
		}
	}
}
