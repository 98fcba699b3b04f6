using System;

namespace com.obrotro.wi.types
{
	/// <summary>
	/// Where a resource lies: in the site's own folders, or in the shared folder on the server.
	/// </summary>
	public class ResourceLocation
	{
		public static readonly ResourceLocation PRIVATE = new ResourceLocation("PRIVATE");
		public static readonly ResourceLocation CENTRAL = new ResourceLocation("CENTRAL");
		private readonly String name;
		private ResourceLocation(String name)
		{
			this.name = name;
		}

		public override String ToString()
		{
			return name;
		}
	}
}
