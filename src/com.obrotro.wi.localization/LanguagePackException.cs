using System;

namespace com.obrotro.wi.localization
{
	/// <summary>
	/// A language pack that cannot be built; the message is a message key.
	/// </summary>
	public class LanguagePackException : java.lang.RuntimeException
	{
		public LanguagePackException(String key, Object[] args) : base(key)
		{
		}
	}
}
