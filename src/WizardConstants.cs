/*
 * Holds the shared strings for a client-detection wizard: page IDs and page file names, request
 * parameter names, result values, cookie names, resource keys and image file names. Most values
 * are compile-time constants. The page file names, the true/false strings and the RDP class-ID
 * list are static readonly fields that the static constructor fills once. It builds each page file
 * name from its PAGE_ID_ constant. Callers use only the static members, since the constructor is
 * private and no instance state exists.
 */
using com.ms.vjsharp;
using com.obrotro.wi.localization;
namespace com.obrotro.wi.clientdetect
{
	/// <summary>
	/// Only a holder of static values; callers read its members by class name.
	/// </summary>
	public class WizardConstants
	{
		/// <summary>
		/// Unlike the other fields this one is not readonly, but the PAGE_ values are built from it
		/// once, when the type is initialised. Assigning it later changes none of them.
		/// </summary>
		public static string PAGE_EXTENSION;
		/// <summary>
		/// These cannot be const because PAGE_EXTENSION is not const, so each is set at type
		/// initialisation. PAGE_START, for example, becomes "start" + ".jsp" = "start.jsp".
		/// </summary>
		public static readonly string PAGE_START;
		public static readonly string PAGE_RADE;
		public static readonly string PAGE_DOWNLOAD_RADE;
		public static readonly string PAGE_RADE_DOWNLOADED;
		public static readonly string PAGE_NATIVE;
		public static readonly string PAGE_DOWNLOAD_NATIVE;
		public static readonly string PAGE_NATIVE_DOWNLOADED;
		public static readonly string PAGE_NATIVE_POLLING;
		public static readonly string PAGE_JAVA;
		public static readonly string PAGE_RDP;
		public static readonly string PAGE_DOWNLOAD_RDP;
		public static readonly string PAGE_RDP_FRAME;
		public static readonly string PAGE_CHANGE_ZONE_HELP;
		public static readonly string PAGE_POPUP_HELP;
		public static readonly string PAGE_ADVANCED;
		public static readonly string PAGE_ADVANCED_DETECT;
		public static readonly string PAGE_FINISH;
		public static readonly string PAGE_UPGRADE_NATIVE;
		public static readonly string PAGE_UPGRADE_RADE;
		public static readonly string PAGE_JAVA_NOT_AVAILABLE;
		public static readonly string PAGE_ENABLE_ACTIVEX;
		/// <summary>
		/// These IDs are consts, so the compiler copies their values into any code that uses them.
		/// A change here reaches other assemblies only after those are rebuilt.
		/// </summary>
		public const string PAGE_ID_START = "start";
		public const string PAGE_ID_RADE = "radeClientDetection";
		public const string PAGE_ID_DOWNLOAD_RADE = "downloadRade";
		public const string PAGE_ID_RADE_DOWNLOADED = "radeClientDownloaded";
		public const string PAGE_ID_NATIVE = "nativeClientDetection";
		public const string PAGE_ID_DOWNLOAD_NATIVE = "downloadNative";
		public const string PAGE_ID_NATIVE_DOWNLOADED = "nativeClientDownloaded";
		public const string PAGE_ID_NATIVE_POLLING = "pollingNativeClientDetection";
		public const string PAGE_ID_JAVA = "javaClientDetection";
		public const string PAGE_ID_RDP = "rdpClientDetection";
		public const string PAGE_ID_DOWNLOAD_RDP = "downloadRdp";
		public const string PAGE_ID_RDP_FRAME = "rdpFrame";
		public const string PAGE_ID_CHANGE_ZONE_HELP = "changeZoneHelp";
		public const string PAGE_ID_POPUP_HELP = "popuphelp";
		public const string PAGE_ID_ADVANCED = "advanced";
		public const string PAGE_ID_ADVANCED_DETECT = "advancedDetection";
		public const string PAGE_ID_FINISH = "finish";
		public const string PAGE_ID_UPGRADE_NATIVE = "upgradeNative";
		public const string PAGE_ID_UPGRADE_RADE = "upgradeRade";
		public const string PAGE_ID_JAVA_NOT_AVAILABLE = "javaNotAvailable";
		public const string PAGE_ID_ENABLE_ACTIVEX = "enableActiveX";
		/// <summary>
		/// These help IDs follow no single pattern: some end in "center" and some in "Center". A
		/// match that is case-sensitive must use the exact spelling.
		/// </summary>
		public const string POPUP_CENTER_HELP_ID = "popuphelpcenter";
		public const string CHANGE_ZONE_CENTER_HELP_ID = "changeZoneHelpCenter";
		public const string JAVA_NOT_AVAILABLE_CENTER_HELP_ID = "javaNotAvailableCenter";
		public const string DOWNLOAD_RDP_CENTER_HELP_ID = "downloadrdpcenter";
		/// <summary>
		/// Lowercase "true" and "false". An ordinal comparison against "True" or "False" will not
		/// match.
		/// </summary>
		public static readonly string VAL_TRUE;
		public static readonly string VAL_FALSE;
		/// <summary>
		/// SESSION_CSRF_TOKEN_NAME ("sessionToken") and PARAMETER_CSRF_TOKEN ("SessionToken")
		/// differ only in the case of the first letter. An ordinal lookup treats them as two keys,
		/// and a case-insensitive one treats them as one.
		/// </summary>
		public const string SESSION_CSRF_TOKEN_NAME = "sessionToken";
		public const string FORM_CSRF_TOKEN = "SESSION_TOKEN";
		public const string SESSION_CSRF_TOKEN_NAME_PRIVATE = "wizardToken";
		public const string SV_CLIENT_INFO = "CTX_ClientInfo";
		public const string QSTR_TOKENNAME = "CTX_Token";
		/// <summary>
		/// Request parameter names. Their spelling and case must match on both the side that writes
		/// a parameter and the side that reads it.
		/// </summary>
		public const string PARAMETER_REDIRECT_URL = "RedirectUrl";
		public const string PARAMETER_CSRF_TOKEN = "SessionToken";
		public const string PARAMETER_REMOTE_CLIENTS = "RemoteClients";
		public const string PARAMETER_STREAMING_CLIENTS = "StreamingClients";
		public const string PARAMETER_MODE = "Mode";
		public const string PARAMETER_LOCALE = "Locale";
		public const string PARAMETER_PREFERRED_CLIENT = "PreferredClient";
		public const string PARAMETER_ALLOW_LOGOUT = "AllowLogout";
		public const string PARAMETER_MASTER_PAGE = "MasterPage";
		public const string PARAMETER_SHOW_WELCOME_SCREEN = "ShowWelcomeScreen";
		public const string PARAMETER_SHOW_ZONE_PAGE = "ShowZonePage";
		public const string PARAMETER_SHOW_UPGRADE_PAGE = "ShowUpgradePage";
		public const string PARAMETER_ACCESS_GATEWAY_PROXY = "UsingAccessGatewayProxy";
		public const string PARAMETER_PRODUCT_TYPE = "ProductType";
		public const string PARAMETER_JAVA_FALLBACK = "JavaFallback";
		public const string PARAMETER_REMOTE_CLIENT = "RemoteClient";
		public const string PARAMETER_STREAMING_CLIENT = "StreamingClient";
		public const string ALTERNATE_RESULT = "AlternateResult";
		public const string PARAMETER_RDP_CLIENT_CLASS_ID = "RdpClientClassId";
		/// <summary>
		/// This has the same value, "IcoStatus", as ICO_STATUS below. The two compare equal, so a
		/// value written under one name is found under the other.
		/// </summary>
		public const string PARAMETER_ICO_STATUS = "IcoStatus";
		public const string ERROR = "Error";
		public const string SKIPPED = "Skipped";
		public const string LOGOUT = "Logout";
		public const string SESSION_EXPIRED = "SessionExpired";
		/// <summary>
		/// Client-type values. Each pairs a client kind with a mode after the hyphen, as in
		/// "Ica-Local" and "Ica-Java".
		/// </summary>
		public const string NATIVE = "Ica-Local";
		public const string JAVA = "Ica-Java";
		public const string RDP = "Rdp-Embedded";
		public const string RADE = "Rade-Local";
		public const string AUTO = "Auto";
		public const string FORCED = "Forced";
		public const string POPUP_ALLOWED = "PopupAllowed";
		public const string INCORRECT_ZONE_NATIVE = "IncorrectZoneNative";
		public const string CORRECT_ZONE_RADE = "CorrectZoneRade";
		public const string CORRECT_ZONE_RDP = "CorrectZoneRdp";
		public const string INCORRECT_ZONE = "IncorrectZone";
		public const string USER_PREFERRED = "UserPreferred";
		public const string UPGRADEABLE = "CanUpgrade";
		public const string ON = "On";
		public const string OFF = "Off";
		public const string UPGRADE_NOW = "UpgradeNow";
		public const string SHOW_ZONE_PAGE_ONLY = "ShowZonePageOnly";
		public const string ICO_STATUS = "IcoStatus";
		public const string RELOADED = "reloaded";
		public const string INVALID_REDIRECT_URL = "InvalidRedirectUrl";
		public const string NO_CLIENT_TO_DETECT = "NoClientToDetect";
		public const string UNSUPPORTED_OS = "UnsupportedOS";
		public const string VAL_ICO_NOT_PRESENT = "IcoNotDetected";
		/// <summary>
		/// This not-present value is the digit "0", not a word like the other VAL_ICO_ values. A
		/// check for it must compare against "0".
		/// </summary>
		public const string VAL_RCO_NOT_PRESENT = "0";
		public const string VAL_ICO_OLD = "IcoTooOld";
		public const string VAL_ICO_IS_PASS_THROUGH = "IsPassthrough";
		public const string VAL_ICO_NOT_PASS_THROUGH = "IsNotPassthrough";
		public const string VAL_OK = "OK";
		public const string VAL_CANCEL = "Cancel";
		/// <summary>
		/// Cookie names. COOKIE_TEST_COOKIE is paired with COOKIE_TEST_COOKIE_VALUE, the const
		/// string "true", which is separate from the readonly VAL_TRUE.
		/// </summary>
		public const string COOKIE_COOKIE_ENABLED = "cookiesEnabled";
		public const string COOKIE_TEST_COOKIE = "Cookies_On";
		public const string COOKIE_TEST_COOKIE_VALUE = "true";
		public const string COOKIE_CLIENT_INFO = "WIClientInfo";
		public const string COOKIE_WI_USER = "WIUser";
		public const string COOKIE_WIZARD = "Wizard_";
		public const string COOKIE_UPGRADE_LATER = "UpgradeLater";
		public const string COOKIE_RDPCLASSID = "classID";
		public const string COOKIE_RADE_STARTED = "RadeStarted";
		public const string ID_DEFAULT_CLIENT = "defaultClient";
		public const string ID_SUBMIT_MODE = "submitMode";
		public const string HELP_BUNDLE = "help_files";
		public const string WIZARD_STRINGS = "clientwizard_strings";
		public const string WIZARD_LANG_FILES = "WizardLangFiles";
		public const string WIZARD_HELP_FILES = "WizardHelpFiles";
		public const string WIZARD_MEDIA_FILES = "WizardMediaFiles";
		public const string WIZARD_DEFAULT_REDIRECT_URL = "WIZARD_DEFAULT_REDIRECT_URL";
		public const string RESOURCE_ROOT = "RESOURCE-ROOT:";
		public const string ICON_SECURITY_SHIELD = "SecurityShield.png";
		public const string ICON_PRINT = "Printer.png";
		public const string ICON_ARROW_UP = "ArrowUp.png";
		public const string ICON_ARROW_UP_ROLLOVER = "ArrowUpRollOver.png";
		public const string ICON_ARROW_DOWN = "ArrowDown.png";
		public const string ICON_ARROW_DOWN_ROLLOVER = "ArrowDownRollOver.png";
		public const string IMG_CODE_DOWNLOAD_DISABLED = "download_gray.png";
		public const string IMG_CODE_DOWNLOAD_ENABLED = "download_black.png";
		public const string IMG_CODE_DOWNLOAD_ROLLOVER = "download_blue.png";
		public const string IMG_ACTIVEX_XA_NATIVE = "ActiveXXANative.gif";
		public const string IMG_ACTIVEX_XA_RADE = "ActiveXXARade.gif";
		public const string IMG_ACTIVEX_XD = "ActiveXXD.gif";
		/// <summary>
		/// readonly fixes only the array reference. It holds MsRdp and then MsTscAx, in that order,
		/// as set by the static constructor.
		/// </summary>
		public static readonly string[] VALID_RDP_CLASS_ID;
		public const string MsRdp = "MsRdp";
		public const string MsTscAx = "MsTscAx";
		public const string RDP_CLIENT_TYPE = "RdpClientType";
		public const string QSTR_UPGRADE = "Upgrade";
		/// <summary>
		/// The only int constant in the class. Code that reads it gets 5000 copied in at compile
		/// time.
		/// </summary>
		public const int CLIENT_DETECTION_POLLING_PERIOD = 5000;
		/// <summary>
		/// These are plain string keys shaped like fully qualified type names. Code that stores and
		/// reads the attributes must use the same key.
		/// </summary>
		public const string APP_ATTRIBUTE_STATIC_ADAPTOR = "com.obrotro.wi.StaticAdaptor";
		public const string APP_ATTRIBUTE_CONFIGURATION_PROVIDER = "com.obrotro.wi.config.ConfigurationProvider";
		public const string APP_ATTRIBUTE_CLIENT_DEPLOYMENT_CONFIGURATION = "com.obrotro.wi.config.ClientDeploymentConfiguration";
		public const string APP_ATTRIBUTE_MULTI_LANGUAGE = "com.obrotro.wi.clientdetect.util.MultiLanguage";
		public const string APP_ATTRIBUTE_CLIENT_MANAGER = "com.obrotro.wi.localization.ClientManager";
		public const string VIEW_MODEL = "viewModel";
		/// <summary>
		/// Being private, this stops code outside the class from creating instances.
		/// </summary>
		private WizardConstants()
		{
		}
		/// <summary>
		/// Sets the values declared above: each page is its page ID with PAGE_EXTENSION.
		/// </summary>
		static WizardConstants()
		{
			// This must run first. In C#, concatenating a null string adds nothing, so moving it
			// below the PAGE_ lines would make PAGE_START plain "start" instead of "start.jsp".
			PAGE_EXTENSION = ".jsp";
			PAGE_START = PAGE_ID_START + PAGE_EXTENSION;
			PAGE_RADE = PAGE_ID_RADE + PAGE_EXTENSION;
			PAGE_DOWNLOAD_RADE = PAGE_ID_DOWNLOAD_RADE + PAGE_EXTENSION;
			PAGE_RADE_DOWNLOADED = PAGE_ID_RADE_DOWNLOADED + PAGE_EXTENSION;
			PAGE_NATIVE = PAGE_ID_NATIVE + PAGE_EXTENSION;
			PAGE_DOWNLOAD_NATIVE = PAGE_ID_DOWNLOAD_NATIVE + PAGE_EXTENSION;
			PAGE_NATIVE_DOWNLOADED = PAGE_ID_NATIVE_DOWNLOADED + PAGE_EXTENSION;
			PAGE_NATIVE_POLLING = PAGE_ID_NATIVE_POLLING + PAGE_EXTENSION;
			PAGE_JAVA = PAGE_ID_JAVA + PAGE_EXTENSION;
			PAGE_RDP = PAGE_ID_RDP + PAGE_EXTENSION;
			PAGE_DOWNLOAD_RDP = PAGE_ID_DOWNLOAD_RDP + PAGE_EXTENSION;
			PAGE_RDP_FRAME = PAGE_ID_RDP_FRAME + PAGE_EXTENSION;
			PAGE_CHANGE_ZONE_HELP = PAGE_ID_CHANGE_ZONE_HELP + PAGE_EXTENSION;
			PAGE_POPUP_HELP = PAGE_ID_POPUP_HELP + PAGE_EXTENSION;
			PAGE_ADVANCED = PAGE_ID_ADVANCED + PAGE_EXTENSION;
			PAGE_ADVANCED_DETECT = PAGE_ID_ADVANCED_DETECT + PAGE_EXTENSION;
			PAGE_FINISH = PAGE_ID_FINISH + PAGE_EXTENSION;
			PAGE_UPGRADE_NATIVE = PAGE_ID_UPGRADE_NATIVE + PAGE_EXTENSION;
			PAGE_UPGRADE_RADE = PAGE_ID_UPGRADE_RADE + PAGE_EXTENSION;
			PAGE_JAVA_NOT_AVAILABLE = PAGE_ID_JAVA_NOT_AVAILABLE + PAGE_EXTENSION;
			PAGE_ENABLE_ACTIVEX = PAGE_ID_ENABLE_ACTIVEX + PAGE_EXTENSION;
			// Set here rather than as consts, so they are read at run time and not copied into
			// callers.
			VAL_TRUE = "true";
			VAL_FALSE = "false";
			// The array is built from the two const names above, so it can never disagree with
			// them.
			VALID_RDP_CLASS_ID = new string[] { MsRdp, MsTscAx };
		}
		/// <summary>
		/// Hides Object.MemberwiseClone with a public virtual method. The attribute lists
		/// CloneNotSupportedException as the one exception the method may throw.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			// The runtime's clone call comes first. Anything it throws ends the method before the
			// copy below is made.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			// Object.MemberwiseClone makes a shallow copy. The class declares no instance fields,
			// so the copy carries no state of its own.
			return base.MemberwiseClone();
		}
		/// <summary>
		/// Replaces the default ToString with the vjsharp runtime's object-to-string routine.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			// The text comes entirely from ObjectImpl.jloToString. No field of this class adds to
			// it.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
