/*
 * Kinds of diagnostic message; SiteFolderAdaptor prints each by its name.
 */
namespace com.obrotro.wing.util
{
	public enum MessageType
	{
		ERROR
	}
}
