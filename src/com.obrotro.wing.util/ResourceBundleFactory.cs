using java.util;

namespace com.obrotro.wing.util
{
	/// <summary>
	/// Gives the resource bundle of a locale.
	/// </summary>
	public abstract class ResourceBundleFactory
	{
		protected ResourceBundleFactory()
		{
		}

		/// <param name="cached">whether the subclass keeps the bundles it builds</param>
		protected ResourceBundleFactory(bool cached)
		{
		}

		public abstract ResourceBundle getResourceBundle(Locale locale);
	}
}
