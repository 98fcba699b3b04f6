// The example: builds the wizard as a web host would, over a site folder, and prints what each
// part gives. Arguments, each optional: the site folder (default: the sample content shipped
// beside this program), the locale (default de_CH) and a client string.
// The common folders are settings, read here from environment variables of the same names.
using System;
using System.Collections.Generic;
using java.util;
using com.obrotro.wing.util;
using com.obrotro.wi.clientdetect;
using com.obrotro.wi.clientdetect.type;
using com.obrotro.wi.clientdetect.util;
using com.obrotro.wi.localization;
using com.obrotro.wi.types;
using webhost;

// SiteFolderAdaptor resolves every resource root under this folder, so the WizardHelpFiles root,
// for example, is read from clientDetection/help beneath it.
String site = args.Length > 0 ? args[0] : AppContext.BaseDirectory;
// Locales.fromString gives null unless the first part is two or three lower-case letters naming a
// known .NET culture, so "DE_CH" yields null while "de_CH" yields language de, country CH.
Locale locale = Locales.fromString(args.Length > 1 ? args[1] : "de_CH");
String clientText = args.Length > 2 ? args[2] : "native=auto,CanUpgrade";
Dictionary<String, String> settings = new Dictionary<String, String>();
// Only variables that are set get copied, so an unset one stays absent and getConfigurationValue
// returns null for it, which LanguageRegistry reads as no shared language folder.
foreach (String key in new String[] { "commonLanguagesPath", "commonHelpLanguagesPath", "commonMediaLanguagesPath", "COMMON_WIZARD_LANG_PATH", "COMMON_WIZARD_HELP_PATH" })
{
	if (Environment.GetEnvironmentVariable(key) != null)
	{
		settings[key] = Environment.GetEnvironmentVariable(key);
	}
}

// The next line checks for null because this string may give no client.
Client client = Client.getClientFromString(clientText);
Console.WriteLine("client " + clientText + " -> " + ((client == null) ? "not a client" : client.getClientAsString()));
Console.WriteLine("client types: java -> " + ClientType.getClientTypeFromString("java") + "; page NativeDetect.jsp -> " + ClientType.getClientNameFromCurrentStep("NativeDetect.jsp")
	+ "; MPS type Rdp -> " + ClientType.getClientTypeFromMPSClientType(MPSClientType.MPSClientTypeRdp) + "; Rdp,bogus,native,RDP -> " + join(ClientType.getClientTypesFromString("Rdp,bogus,native,RDP").iterator()));
Console.WriteLine("mode Advanced -> " + Mode.getModeFromString("Advanced"));
Console.WriteLine("ICO status oldico -> " + IcoStatus.getIcoStatusFromString("oldico"));
Console.WriteLine("WizardConstants.PAGE_START = " + WizardConstants.PAGE_START);

// The adaptor is also its own diagnostic logger: each logged message goes to standard error, read
// in ResourceManager.defaultLocale.
SiteFolderAdaptor adaptor = new SiteFolderAdaptor(site, settings);
WizardLanguageManager manager = new WizardLanguageManager(adaptor, new Locale("en", ""));
MultiLanguage wizard = new MultiLanguage(manager);
// Printing English first and then the requested locale puts the two texts side by side for
// comparison.
foreach (Locale l in new Locale[] { new Locale("en", ""), locale })
{
	Console.WriteLine("InvalidNumber in " + l + ": " + wizard.getString("InvalidNumber", "popuphelp", "x", l));
}
WizardHelp help = wizard.getHelp("popuphelp_roam_7_desk", locale);
Console.WriteLine("help popuphelp_roam_7_desk in " + manager.getBestMatchForHelp(locale) + ((help == null) ? ": none" : ":"));
// With no help, an empty ArrayList iterator makes the loop run zero times, so no help member is
// called on null.
for (Iterator sections = (help == null) ? new ArrayList().iterator() : help.getSectionNumbers(); sections.hasNext(); )
{
	java.lang.Integer section = (java.lang.Integer) sections.next();
	Console.WriteLine("   " + section + " " + help.getTitle(section));
	for (Iterator steps = help.getStepNumbers(section); steps.hasNext(); )
	{
		java.lang.Integer step = (java.lang.Integer) steps.next();
		// The image and its caption are printed only when the step has an image.
		Console.WriteLine("     " + step + ". " + help.getStepText(section, step) + ((help.getStepImage(section, step) == null) ? "" : " [" + help.getStepImage(section, step) + ": " + help.getStepImageCaption(section, step) + "]"));
	}
}
Console.WriteLine("help image settings.gif -> " + wizard.getHelpImageUrl("settings.gif", locale) + "; wizard image logo.gif -> " + wizard.getWizardImageUrl("logo.gif", locale));
Console.WriteLine("help languages: " + helpLanguages() + "; best match for " + locale + ": help " + manager.getBestMatchForHelp(locale) + ", media " + manager.getBestMatchForWizardMedia(locale));
// helpLanguages builds a new registry on each call, so this second listing does not reuse the
// registry from the first.
wizard.reloadLanguages();
Console.WriteLine("after reloadLanguages, help languages: " + helpLanguages());

// Display names come from .NET's CultureInfo, so their wording follows the culture the program
// runs in.
String helpLanguages()
{
	List<String> names = new List<String>();
	foreach (LanguagePack pack in new WizardLanguageRegistry(adaptor, manager).getHelpLanguagePacks())
	{
		names.Add(pack.getLocale() + " (" + pack.getLocale().getDisplayName() + ")");
	}
	return String.Join(", ", names);
}

// The iterator is used up by this walk, and each element is printed through its ToString.
String join(Iterator i)
{
	List<String> names = new List<String>();
	while (i.hasNext())
	{
		names.Add(i.next().ToString());
	}
	return String.Join(",", names);
}
