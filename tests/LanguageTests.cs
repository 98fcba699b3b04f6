/*
 * Xunit tests that run MultiLanguage, WizardLanguageManager and WizardLanguageRegistry over a
 * temporary Site folder. Each test writes properties, help or image files into the folder and then
 * checks the results. The checks cover string lookup with fallback from specific locale folders to
 * general ones, parsing of help files into sections and steps, best-match locale choice, help pack
 * ordering, image URL building and reloading. Each test opens its own Site in a using block, so
 * its folder is deleted afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using java.util;
using Xunit;
using com.obrotro.wi.clientdetect.util;
using Integer = java.lang.Integer;

namespace ClientDetect.Tests
{
	public class LanguageTests
	{
		/// <summary>
		/// The same locale Site passes to WizardLanguageManager as its default, so fallbacks are
		/// expected to land on it.
		/// </summary>
		private static readonly Locale EN = Site.EN;
		private static readonly Locale DE = new Locale("de", "");
		private static readonly Locale DE_CH = new Locale("de", "CH");
		private static readonly Locale FR = new Locale("fr", "");
		/// <summary>
		/// WizardHelp takes section and step numbers as Java Integers, so these are boxed once
		/// here.
		/// </summary>
		private static readonly Integer ONE = Integer.valueOf("1");
		private static readonly Integer TWO = Integer.valueOf("2");

		/// <summary>
		/// Drains a Java iterator into a string array, calling ToString on each item, so that xUnit
		/// can compare the items in order.
		/// </summary>
		private static String[] all(Iterator i)
		{
			List<String> items = new List<String>();
			while (i.hasNext())
			{
				items.Add(i.next().ToString());
			}
			return items.ToArray();
		}

		[Fact]
		public void StringsComeFromTheShippedFileWithArgsFilledIn()
		{
			// The shipped strings file is copied in by Site, and the two arguments fill {0} and
			// {1} in the shipped text.
			using (Site site = new Site())
			{
				Assert.Equal("Help page p: \"x\" is not a valid number.", site.wizard().getString("InvalidNumber", "p", "x", EN));
			}
		}

		[Fact]
		public void TheMoreSpecificFileWinsKeyByKey()
		{
			using (Site site = new Site())
			{
				// For DE_CH, de_CH supplies InvalidNumber. UnknownString is only in de, and
				// NumberRepeatedInHelp comes from the root shipped file, so fallback works key by
				// key.
				site.write("clientDetection/languages/de/clientwizard_strings.properties", "UnknownString=Unbekannt\nInvalidNumber=de {0}\n");
				// The "#" line is a comment, and the spaces around "=" are expected to be dropped
				// from key and value.
				site.write("clientDetection/languages/de_CH/clientwizard_strings.properties", "# Schweiz\nInvalidNumber = ch {0} {1}\n");
				MultiLanguage wizard = site.wizard();
				Assert.Equal("ch p x", wizard.getString("InvalidNumber", new Object[] { "p", "x" }, DE_CH));
				Assert.Equal("Unbekannt", wizard.getString("UnknownString", DE_CH));
				Assert.Equal("Help page p: number 2 is repeated.", wizard.getString("NumberRepeatedInHelp", "p", "2", DE_CH));
			}
		}

		[Fact]
		public void AFileOnlyInTheCommonLanguageFolderIsUsed()
		{
			// Without the shipped file, Greeting can only come from the folder that
			// COMMON_WIZARD_LANG_PATH points at.
			using (Site site = new Site(false))
			{
				site.write("common/clientwizard_strings.properties", "Greeting=Hello {0}\n");
				site.setting("COMMON_WIZARD_LANG_PATH", "common/");
				Assert.Equal("Hello you", site.wizard().getString("Greeting", "you", EN));
			}
		}

		[Fact]
		public void AMissingKeyGivesUnknownStringThenFixedText()
		{
			// With the shipped file, a missing key gives the text of its UnknownString entry.
			using (Site site = new Site())
			{
				Assert.Equal("The requested text could not be found.", site.wizard().getString("NoSuchKey", EN));
			}
			// Without the shipped file, UnknownString is missing too, so a fixed message is
			// returned instead.
			using (Site site = new Site(false))
			{
				Assert.Equal("The \"UnknownString\" message could not be found in the resource bundle.", site.wizard().getString("NoSuchKey", EN));
			}
		}

		[Fact]
		public void HelpIsReadInSectionsAndSteps()
		{
			using (Site site = new Site())
			{
				// Keys are section_Title or section_step_field. The lines are out of order, yet
				// the sections come back sorted.
				site.write("clientDetection/help/en/popuphelp_roam_7_desk.txt", "2_Title=Allow pop-ups\n2_1_Text=Click Allow\n1_Title=Open\n1_1_Text=Open the settings\n1_1_ImageUrl=settings.gif\n1_1_ImageCaption=The settings menu\n");
				// The mixed-case name is expected to find the lower-case file.
				WizardHelp help = site.wizard().getHelp("PopupHelp_Roam_7_Desk", EN);
				Assert.Equal(new String[] { "1", "2" }, all(help.getSectionNumbers()));
				Assert.Equal("Open", help.getTitle(ONE));
				Assert.Equal("Open the settings", help.getStepText(ONE, ONE));
				Assert.Equal("settings.gif", help.getStepImage(ONE, ONE));
				Assert.Equal("The settings menu", help.getStepImageCaption(ONE, ONE));
				Assert.Equal("Click Allow", help.getStepText(TWO, ONE));
			}
		}

		[Fact]
		public void HelpWidensToALessSpecificFileOrGivesNull()
		{
			using (Site site = new Site())
			{
				// No de_CH folder exists, so DE_CH uses de. roam_7_desk widens to roam_any_any,
				// and glide_3_pad widens to any_any_any.
				site.write("clientDetection/help/de/popuphelp_roam_any_any.txt", "1_Title=Roam\n");
				site.write("clientDetection/help/de/popuphelp_any_any_any.txt", "1_Title=Any\n");
				MultiLanguage wizard = site.wizard();
				Assert.Equal("Roam", wizard.getHelp("popuphelp_roam_7_desk", DE_CH).getTitle(ONE));
				Assert.Equal("Any", wizard.getHelp("popuphelp_glide_3_pad", DE_CH).getTitle(ONE));
				Assert.Null(wizard.getHelp("nohelp", DE_CH));
			}
		}

		[Fact]
		public void HelpLinesFollowTheirRules()
		{
			using (Site site = new Site())
			{
				// The file mixes rule cases. A step comes before its title, non-numeric section
				// and step numbers are dropped, a repeated key keeps its last value, and a lone
				// caption still creates section 3.
				site.write("clientDetection/help/en/rules.txt", "1_1_Text=Step before title\n1_Title=Title\nx_Title=Bad section\n1_y_Text=Bad step\n1_2_Text=First\n1_2_Text=Last\n3_1_ImageCaption=Caption alone\n");
				WizardHelp help = site.wizard().getHelp("rules", EN);
				Assert.Equal(new String[] { "1", "3" }, all(help.getSectionNumbers()));
				Assert.Equal(new String[] { "1", "2" }, all(help.getStepNumbers(ONE)));
				Assert.Equal("Title", help.getTitle(ONE));
				Assert.Equal("Step before title", help.getStepText(ONE, ONE));
				Assert.Equal("Last", help.getStepText(ONE, TWO));
			}
		}

		[Fact]
		public void LanguagesAreFoundAndBestMatched()
		{
			using (Site site = new Site())
			{
				// de, de_CH and de_CH_x exist for help only, and fr exists for media only.
				foreach (String folder in new String[] { "de", "de_CH", "de_CH_x" })
				{
					site.write("clientDetection/help/" + folder + "/a.txt", "1_Title=A\n");
				}
				site.write("clientDetection/media/fr/logo.gif", "GIF");
				WizardLanguageManager manager = site.wizard().getLanguageManager();
				// de_CH_x matches exactly, de_CH_y trims to de_CH, and de_AT trims to de. fr has
				// no help folder, so it falls back to EN.
				Assert.Equal(new Locale("de", "CH", "x"), manager.getBestMatchForHelp(new Locale("de", "CH", "x")));
				Assert.Equal(DE_CH, manager.getBestMatchForHelp(new Locale("de", "CH", "y")));
				Assert.Equal(DE, manager.getBestMatchForHelp(new Locale("de", "AT")));
				Assert.Equal(EN, manager.getBestMatchForHelp(FR));
				// fr_FR trims to the fr media folder. de has no media folder, so it falls back to
				// EN.
				Assert.Equal(FR, manager.getBestMatchForWizardMedia(new Locale("fr", "FR")));
				Assert.Equal(EN, manager.getBestMatchForWizardMedia(DE));
			}
		}

		[Fact]
		public void HelpPacksAreSortedOneALocaleAndOnlyForLocaleFolders()
		{
			using (Site site = new Site())
			{
				// "images" and "CVS" are not locales, so they give no pack. de exists in both
				// roots but must give one pack only.
				foreach (String folder in new String[] { "fr", "de", "en", "images", "CVS" })
				{
					site.write("clientDetection/help/" + folder + "/a.txt", "1_Title=A\n");
				}
				site.write("common/help/de/a.txt", "1_Title=A\n");
				site.write("common/help/it/a.txt", "1_Title=A\n");
				site.setting("commonHelpLanguagesPath", "common/help");
				// The registry is built over the same adaptor and manager that the wizard uses.
				WizardLanguageRegistry registry = new WizardLanguageRegistry(site.adaptor(), site.wizard().getLanguageManager());
				String[] locales = registry.getHelpLanguagePacks().Select(pack => pack.getLocale().ToString()).ToArray();
				// English, French, German, Italian
				Assert.Equal(new String[] { "en", "fr", "de", "it" }, locales);
			}
		}

		[Fact]
		public void ImageUrlsPointAtTheFolderThatHoldsTheImage()
		{
			using (Site site = new Site())
			{
				// Each image exists in one place only. Private folders give "../" plus the
				// site-relative path, and common folders map to the wizardhelp_common or
				// wizardmedia_common prefix.
				site.write("clientDetection/help/de/private.gif", "GIF");
				site.write("common/help/de/common.gif", "GIF");
				site.write("clientDetection/media/en/logo.gif", "GIF");
				site.write("common/media/fr/shared.gif", "GIF");
				site.setting("commonHelpLanguagesPath", "common/help");
				site.setting("commonMediaLanguagesPath", "common/media");
				MultiLanguage wizard = site.wizard();
				Assert.Equal("../clientDetection/help/de/private.gif", wizard.getHelpImageUrl("private.gif", DE_CH));
				Assert.Equal("../wizardhelp_common/de/common.gif", wizard.getHelpImageUrl("common.gif", DE_CH));
				// An image found nowhere comes back as the bare name.
				Assert.Equal("none.gif", wizard.getHelpImageUrl("none.gif", DE_CH));
				Assert.Equal("../wizardmedia_common/fr/shared.gif", wizard.getWizardImageUrl("shared.gif", FR));
				// logo.gif exists only under media/en, so fr_FR gets the en URL.
				Assert.Equal("../clientDetection/media/en/logo.gif", wizard.getWizardImageUrl("logo.gif", new Locale("fr", "FR")));
			}
		}

		[Fact]
		public void ReloadSeesALanguageAddedAfterStart()
		{
			using (Site site = new Site())
			{
				site.write("clientDetection/help/en/a.txt", "1_Title=English\n");
				MultiLanguage wizard = site.wizard();
				// Before fr exists, FR falls back to the English file.
				Assert.Equal("English", wizard.getHelp("a", FR).getTitle(ONE));
				site.write("clientDetection/help/fr/a.txt", "1_Title=Fran\u00e7ais\n");
				// reloadLanguages rescans the folders, so the fr folder written after the first
				// lookup becomes the best match.
				wizard.reloadLanguages();
				Assert.Equal(FR, wizard.getLanguageManager().getBestMatchForHelp(FR));
				Assert.Equal("Fran\u00e7ais", wizard.getHelp("a", FR).getTitle(ONE));
			}
		}
	}
}
