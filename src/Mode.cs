/*
 * A fixed set of named modes, each registered in a list when it is created. getModeFromString
 * finds a mode by its exact, case-sensitive name and returns null when nothing matches.
 */
using System;
using java.util;

namespace com.obrotro.wi.clientdetect
{
	public class Mode
	{
		/// <summary>
		/// Declared before the instances so it is initialized first, because each constructor adds
		/// to it.
		/// </summary>
		private static readonly ArrayList ALL_INSTANCES = new ArrayList();
		public static Mode SILENT = new Mode("Silent");
		public static Mode AUTO = new Mode("Auto");
		public static Mode ADVANCED = new Mode("Advanced");
		private readonly String name;
		public static Mode getModeFromString(String modeName)
		{
			Mode foundMode = null;
			Iterator i = ALL_INSTANCES.iterator();
			while (i.hasNext())
			{
				Mode mode = (Mode) i.next();
				if (mode.getName().Equals(modeName))
				{
					foundMode = mode;
					break;
				}
			}
			return foundMode;
		}

		private Mode(String name)
		{
			this.name = name;
			ALL_INSTANCES.add(this);
		}

		public virtual String getName()
		{
			return name;
		}

		public override String ToString()
		{
			return name;
		}
	}
}
