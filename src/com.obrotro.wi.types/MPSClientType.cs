using System;

namespace com.obrotro.wi.types
{
	/// <summary>
	/// The client types that the server side knows; each prints as its name, such as "Native".
	/// </summary>
	public class MPSClientType
	{
		public static readonly MPSClientType MPSClientTypeNative = new MPSClientType("Native");
		public static readonly MPSClientType MPSClientTypeJava = new MPSClientType("Java");
		public static readonly MPSClientType MPSClientTypeRdp = new MPSClientType("Rdp");
		private readonly String name;
		private MPSClientType(String name)
		{
			this.name = name;
		}

		public override String ToString()
		{
			return name;
		}
	}
}
