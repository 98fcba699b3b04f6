/*
 * Xunit tests pinning how client text is parsed and printed, how client types are found by name,
 * detect page and MPS type, how the Mode and IcoStatus lookups treat letter case, and the fixed
 * values of some wizard constants. Every test calls static lookups only, so no test depends on
 * another.
 */
using System;
using java.util;
using Xunit;
using com.obrotro.wi.clientdetect;
using com.obrotro.wi.clientdetect.type;
using com.obrotro.wi.types;

namespace ClientDetect.Tests
{
	public class ClientTests
	{
		[Fact]
		public void ClientTextRoundTrips()
		{
			// Lower-case "native=auto" is accepted here, and the next line expects it printed back
			// with the canonical capitals.
			Client client = Client.getClientFromString("native=auto,CanUpgrade,IncorrectZone");
			Assert.Equal("Native=Auto,CanUpgrade,IncorrectZone", client.getClientAsString());
			// Printing and parsing again must give an equal client. A different mode must make the
			// clients unequal.
			Assert.Equal(client, Client.getClientFromString(client.getClientAsString()));
			Assert.NotEqual(client, Client.getClientFromString("Native=Forced,CanUpgrade,IncorrectZone"));
		}

		[Fact]
		public void EmptyFlagsGiveAForcedClient()
		{
			// An empty flag list after "=" is expected to give Forced mode.
			Client client = Client.getClientFromString("Native=");
			Assert.Same(ClientType.NATIVE, client.getClientType());
			Assert.Equal("Native=Forced", client.getClientAsString());
		}

		/// <summary>
		/// Each case must give null: an unknown flag, an unknown type, a missing type name, a
		/// missing "=" and empty text, among others.
		/// </summary>
		[Theory]
		[InlineData("Java=IncorrectZone")]
		[InlineData("Native=Auto,Fast")]
		[InlineData("Telnet=Auto")]
		[InlineData("=Auto")]
		[InlineData("Native")]
		[InlineData("")]
		public void BadClientTextGivesNull(String text)
		{
			Assert.Null(Client.getClientFromString(text));
		}

		[Fact]
		public void ClientTypesAreFoundByNamePageAndMPSType()
		{
			Assert.Same(ClientType.JAVA, ClientType.getClientTypeFromString("java"));
			Assert.Same(ClientType.NATIVE, ClientType.getClientTypeFromCurrentStep("nativedetect.jsp"));
			Assert.Equal("Rdp", ClientType.getClientNameFromCurrentStep("ActiveXDetect.jsp"));
			Assert.Same(ClientType.RDP, ClientType.getClientTypeFromMPSClientType(MPSClientType.MPSClientTypeRdp));
			// The list parse is expected to skip "bogus", accept any letter case and give RDP only
			// once.
			Iterator types = ClientType.getClientTypesFromString("Rdp,bogus,native,RDP").iterator();
			Assert.Same(ClientType.RDP, types.next());
			Assert.Same(ClientType.NATIVE, types.next());
			Assert.False(types.hasNext());
		}

		[Fact]
		public void MPSLookupThrowsForATypeNoClientTypeWraps()
		{
			// A null MPS type is expected to throw, not to return null.
			Assert.Throws<java.lang.RuntimeException>(() => ClientType.getClientTypeFromMPSClientType(null));
		}

		[Fact]
		public void ModeLookupIsCaseSensitive()
		{
			// "Advanced" matches, but lower case does not.
			Assert.Same(Mode.ADVANCED, Mode.getModeFromString("Advanced"));
			Assert.Null(Mode.getModeFromString("advanced"));
		}

		[Fact]
		public void IcoStatusLookupIsNot()
		{
			// Unlike Mode, a lower-case name still matches, and an unknown name gives null.
			Assert.Same(IcoStatus.IS_PASSTHROUGH, IcoStatus.getIcoStatusFromString("passthroughico"));
			Assert.Null(IcoStatus.getIcoStatusFromString("NoIcoAtAll"));
		}

		[Fact]
		public void WizardConstantsHoldTheirValues()
		{
			Assert.Equal("start.jsp", WizardConstants.PAGE_START);
			Assert.Equal("popuphelp.jsp", WizardConstants.PAGE_POPUP_HELP);
			// Assert.Equal compares these arrays element by element, in order.
			Assert.Equal(new String[] { "MsRdp", "MsTscAx" }, WizardConstants.VALID_RDP_CLASS_ID);
			Assert.Equal("true", WizardConstants.VAL_TRUE);
		}
	}
}
