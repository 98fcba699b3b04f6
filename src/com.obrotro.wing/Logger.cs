/*
 * Receives diagnostic messages as keys that are read in a locale later.
 */
using System;
using com.obrotro.wing.util;

namespace com.obrotro.wing
{
	public interface Logger
	{
		void log(MessageType type, LocalizableString message);
	}
}
