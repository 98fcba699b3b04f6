/*
 * Represents a detected client as a client type plus three flags, and converts it to and from a
 * text form such as "RADE=Forced,CanUpgrade". getClientFromString splits the text at the first '='
 * and resolves the type name through ClientType. It then applies the comma-separated flags in
 * order. getClientAsString writes the same form back, so the two round-trip. Parsing returns null
 * instead of throwing for an unknown type, an unknown flag, or IncorrectZone on a type that does
 * not report it.
 */
using System;
using java.util;
using com.obrotro.wing.util;
using com.obrotro.wi.clientdetect.type;
using com.obrotro.wi.types;

namespace com.obrotro.wi.clientdetect
{
	public class Client
	{
		private const char CLIENT_STRING_SEPARATOR = '=';
		private const char FLAG_SEPARATOR = ',';
		/// <summary>
		/// Never null after construction, so the getters that delegate to it need no null check.
		/// </summary>
		private ClientType clientType = null;
		private bool autoDetected = false;
		private bool upgradeable = false;
		private bool incorrectZone = false;
		public Client(ClientType clientType)
		{
			if (clientType == null)
			{
				throw new java.lang.IllegalArgumentException("Can not have null client type");
			}
			this.clientType = clientType;
		}

		/// <summary>
		/// Example: "rade=forced,canupgrade" matches the RADE type ignoring case, clears
		/// autoDetected and sets upgradeable. Flags apply left to right, so "Auto,Forced" ends as
		/// forced.
		/// </summary>
		public static Client getClientFromString(String str)
		{
			if (Strings.isEmpty(str))
			{
				return null;
			}
			Client clientObj = null;
			int separatorIndex = str.IndexOf(CLIENT_STRING_SEPARATOR);
			// A separator at index 0 means an empty type name, which is rejected.
			if (separatorIndex < 0 || separatorIndex - 1 < 0 || separatorIndex + 1 > str.Length)
			{
				return null;
			}
			String typeName = str.Substring(0, separatorIndex);
			String flagsText = str.Substring(separatorIndex + 1);
			ClientType clientType = ClientType.getClientTypeFromString(typeName);
			if (clientType == null)
			{
				// unknown client type
				return null;
			}
			clientObj = new Client(clientType);
			String[] flags = Strings.split(flagsText, FLAG_SEPARATOR);
			for (int index = 0; index < flags.Length; index++)
			{
				String flag = flags[index];
				if (String.Compare(flag,"Auto",true) == 0)
				{
					clientObj.setAutoDetected(true);
				}
				else if (String.Compare(flag,"Forced",true) == 0)
				{
					clientObj.setAutoDetected(false);
				}
				else if (String.Compare(flag,"CanUpgrade",true) == 0)
				{
					clientObj.setUpgradeable(true);
				}
				else if (String.Compare(flag,"IncorrectZone",true) == 0)
				{
					// A client whose type does not report incorrect zones cannot carry this flag,
					// so the whole string is rejected.
					if (clientType.isReportIncorrectZone())
					{
						clientObj.setIncorrectZone(true);
					}
					else
					{
						return null;
					}
				}
				else
				{
					// unknown flag
					return null;
				}
			}
			return clientObj;
		}

		public virtual String getClientAsString()
		{
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			sb.append(clientType.ToString());
			sb.append(CLIENT_STRING_SEPARATOR);
			ArrayList flags = new ArrayList();
			// Exactly one of Auto or Forced is always written first, so parsing the output
			// restores autoDetected.
			if (autoDetected)
			{
				flags.add("Auto");
			}
			else
			{
				flags.add("Forced");
			}
			if (upgradeable)
			{
				flags.add("CanUpgrade");
			}
			// An incorrectZone value set through the setter is dropped here when the type does not
			// report it, which matches what parsing accepts.
			if (clientType.isReportIncorrectZone() && incorrectZone)
			{
				flags.add("IncorrectZone");
			}
			Iterator i = flags.iterator();
			while (i.hasNext())
			{
				sb.append(i.next());
				if (i.hasNext())
				{
					sb.append(FLAG_SEPARATOR);
				}
			}
			return sb.ToString();
		}

		public override String ToString()
		{
			return getClientAsString();
		}

		public virtual ClientType getClientType()
		{
			return clientType;
		}

		public virtual String getName()
		{
			return clientType.ToString();
		}

		public virtual String getPage()
		{
			return clientType.getPage();
		}

		public virtual void setAutoDetected(bool value)
		{
			autoDetected = value;
		}

		public virtual bool isAutoDetected()
		{
			return autoDetected;
		}

		public virtual bool isUpgradeable()
		{
			return upgradeable;
		}

		public virtual void setUpgradeable(bool val)
		{
			upgradeable = val;
		}

		public virtual bool isIncorrectZone()
		{
			return incorrectZone;
		}

		public virtual void setIncorrectZone(bool incorrectZone)
		{
			this.incorrectZone = incorrectZone;
		}

		public virtual bool isEqual(Object o)
		{
			bool equivalent = false;
			if (o is Client)
			{
				Client compareTo = (Client) o;
				// Comparing clientType by reference works because ClientType instances are only
				// created by its own static fields.
				equivalent = clientType == compareTo.clientType && autoDetected == compareTo.autoDetected && upgradeable == compareTo.upgradeable && incorrectZone == compareTo.incorrectZone;
			}
			return equivalent;
		}

		public override bool Equals(Object o)
		{
			return isEqual(o);
		}
	}
}
