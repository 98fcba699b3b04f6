/*
 * A fixed registry of client types, each pairing a name with its detection page, an optional
 * MPSClientType and an incorrect-zone flag. Every constructor call registers the instance in
 * ALL_INSTANCES. The static lookups scan that list in declaration order to resolve a type from its
 * name, its detection page or its MPSClientType. getClientTypesFromString builds on the name
 * lookup to parse a comma-separated list.
 */
using System;
using java.util;
using com.obrotro.wing.util;
using com.obrotro.wi.types;

namespace com.obrotro.wi.clientdetect.type
{
	public class ClientType
	{
		/// <summary>
		/// Must stay above the instance fields: static initializers run in textual order, and each
		/// constructor adds to this list.
		/// </summary>
		private static readonly ArrayList ALL_INSTANCES = new ArrayList();
		private const char CLIENT_SEPARATOR = ',';
		public static readonly ClientType NATIVE = new ClientType(MPSClientType.MPSClientTypeNative,"NativeDetect.jsp",true);
		public static readonly ClientType JAVA = new ClientType(MPSClientType.MPSClientTypeJava,"JavaDetect.jsp",false);
		public static readonly ClientType RDP = new ClientType(MPSClientType.MPSClientTypeRdp,"ActiveXDetect.jsp",false);
		public static readonly ClientType RADE = new ClientType("RADE","RadeDetect.jsp",false,true);
		private readonly String name;
		private readonly MPSClientType mpsClientType;
		private readonly String detectionPage;
		private readonly bool remote;
		private readonly bool reportIncorrectZone;
		/// <summary>
		/// Types built from an MPSClientType take their name from its ToString.
		/// </summary>
		private ClientType(MPSClientType mpsClientType, String detectionPage, bool reportIncorrectZone):
			this(mpsClientType.ToString(),mpsClientType,detectionPage,true,reportIncorrectZone)
		{
		}
		private ClientType(String name, String detectionPage, bool remote, bool reportIncorrectZone):
			this(name,null,detectionPage,false,reportIncorrectZone)
		{
		}
		private ClientType(String name, MPSClientType mpsClientType, String detectionPage, bool remote, bool reportIncorrectZone)
		{
			this.name = name;
			this.mpsClientType = mpsClientType;
			this.detectionPage = detectionPage;
			this.remote = remote;
			this.reportIncorrectZone = reportIncorrectZone;
			ALL_INSTANCES.add(this);
		}

		public override String ToString()
		{
			return name;
		}

		public virtual MPSClientType getMPSClientType()
		{
			return mpsClientType;
		}

		public virtual String getName()
		{
			return name;
		}

		public virtual String getPage()
		{
			return detectionPage;
		}

		public virtual bool isRemote()
		{
			return remote;
		}

		public virtual bool isStreaming()
		{
			return !remote;
		}

		public virtual bool isReportIncorrectZone()
		{
			return reportIncorrectZone;
		}

		/// <summary>
		/// The name match ignores case. An unknown name gives null, which
		/// Client.getClientFromString treats as a rejection.
		/// </summary>
		public static ClientType getClientTypeFromString(String clientType)
		{
			ClientType foundClient = null;
			Iterator i = ALL_INSTANCES.iterator();
			while (i.hasNext())
			{
				ClientType type = (ClientType) i.next();
				if (String.Compare(type.getName(),clientType,true) == 0)
				{
					foundClient = type;
					break;
				}
			}
			return foundClient;
		}

		/// <summary>
		/// Maps a detection page such as "JavaDetect.jsp" back to its type, ignoring case, and
		/// returns null when no page matches.
		/// </summary>
		public static ClientType getClientTypeFromCurrentStep(String currentStep)
		{
			ClientType foundClient = null;
			Iterator i = ALL_INSTANCES.iterator();
			while (i.hasNext())
			{
				ClientType type = (ClientType) i.next();
				if (String.Compare(type.getPage(),currentStep,true) == 0)
				{
					foundClient = type;
					break;
				}
			}
			return foundClient;
		}

		public static String getClientNameFromCurrentStep(String currentStep)
		{
			ClientType foundClient = getClientTypeFromCurrentStep(currentStep);
			String name = null;
			if (foundClient != null)
			{
				name = foundClient.getName();
			}
			return name;
		}

		/// <summary>
		/// Unlike the other lookups, this one throws instead of returning null. Types without an
		/// MPSClientType, such as RADE, are skipped.
		/// </summary>
		public static ClientType getClientTypeFromMPSClientType(MPSClientType mpsClientType)
		{
			Iterator i = ALL_INSTANCES.iterator();
			while (i.hasNext())
			{
				ClientType type = (ClientType) i.next();
				if (type.mpsClientType != null && (type.mpsClientType).Equals(mpsClientType))
				{
					return type;
				}
			}
			throw new java.lang.RuntimeException("Unexpected MPSClientType in call to getClientTypeFromMPSClientType");
		}

		/// <summary>
		/// Null input yields an empty collection. Unknown names are dropped and duplicates are kept
		/// once, in first-seen order, so "RADE,rade,bogus" gives just RADE.
		/// </summary>
		public static Collection getClientTypesFromString(String clients)
		{
			Collection types = new LinkedList();
			if (clients != null)
			{
				String[] strings = Strings.split(clients,CLIENT_SEPARATOR);
				ClientType definedClientType = null;
				for (int index = 0; index < strings.Length; index++)
				{
					definedClientType = getClientTypeFromString(strings[index]);
					if (definedClientType != null && !types.contains(definedClientType))
					{
						types.add(definedClientType);
					}
				}
			}
			return types;
		}
	}
}
