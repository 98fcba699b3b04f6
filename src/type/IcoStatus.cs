/*
 * A fixed set of four named status values, each registered when it is created.
 * getIcoStatusFromString resolves a name back to its instance, and the name also serves as the
 * value's text form.
 */
using System;
using java.util;

namespace com.obrotro.wi.clientdetect.type
{
	public class IcoStatus
	{
		/// <summary>
		/// Declared first so the list exists before the instance initializers add to it.
		/// </summary>
		private static readonly ArrayList ALL_INSTANCES = new ArrayList();
		public static readonly IcoStatus NOT_PRESENT = new IcoStatus("NoICO");
		public static readonly IcoStatus OLD = new IcoStatus("OldICO");
		public static readonly IcoStatus IS_PASSTHROUGH = new IcoStatus("PassthroughICO");
		public static readonly IcoStatus NOT_PASSTHROUGH = new IcoStatus("NotPassthroughICO");
		private readonly String name;
		private IcoStatus(String name)
		{
			this.name = name;
			ALL_INSTANCES.add(this);
		}

		public virtual String getIcoStatusAsString()
		{
			return ToString();
		}

		public override String ToString()
		{
			return name;
		}

		/// <summary>
		/// The match ignores case, so "noico" gives NOT_PRESENT. An unknown or null name gives
		/// null.
		/// </summary>
		public static IcoStatus getIcoStatusFromString(String statusName)
		{
			IcoStatus foundStatus = null;
			Iterator i = ALL_INSTANCES.iterator();
			while (i.hasNext())
			{
				IcoStatus status = (IcoStatus) i.next();
				if (String.Compare(status.name,statusName,true) == 0)
				{
					foundStatus = status;
					break;
				}
			}
			return foundStatus;
		}
	}
}
