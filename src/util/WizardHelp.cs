using System;
using java.util;
using java.io;
using com.obrotro.wing;
using com.obrotro.wi.util;
using com.obrotro.wing.util;
using Integer = java.lang.Integer;

namespace com.obrotro.wi.clientdetect.util {
	public partial class WizardHelp {
		/// <summary>Reference to <see cref="com.obrotro.wing.Logger"/></summary>
		private Logger logger;
		/// <summary>Reference to formatter for dynamically formatted error messages</summary>
		private ResourceBundleFactory errorResourceBundleFactory;
		/// <summary>Id of web page this helps supports</summary>
		private String pageID;
		/// <summary>Holds the <see cref="Section"/>s of the help</summary>
		private SortedMap sections;
		/// <summary>Char that separates keys and their modifiers</summary>
		private static char SEPARATOR;
		/// <summary>Field that indicates a Title</summary>
		private static String TITLE;
		/// <summary>Field that indicates the instruction text</summary>
		private static String TEXT;
		/// <summary>Field that indicates the URL of an associated image</summary>
		private static String IMAGE_URL;
		/// <summary>Field that indicates the text of an associated captioni</summary>
		private static String IMAGE_CAPTION;
		/// <summary>Key that mapped to the Invalid Number error when parsing numbers</summary>
		private const String INVALID_NUMBER = "InvalidNumber";
		/// <summary>Key that mapped to the error used when a number is repeated within a Section</summary>
		private const String NUMBER_REPEATED_IN_HELP = "NumberRepeatedInHelp";

		/// <summary>
		/// Sole constructor
		/// </summary>
		/// <param name="pageID">Identifier for the help page we're generating help for</param>
		/// <param name="locale">The Locale the provided data is localized for</param>
		/// <param name="inputStream">Representation of help file data for this help file</param>
		/// <param name="envAdaptor">Environment adaptor to use en creating logger</param>
		/// <param name="langManager"><see cref="WizardLanguageManager"/> to use</param>
		public WizardHelp(String pageID, Locale locale, InputStream inputStream, StaticEnvironmentAdaptor envAdaptor, WizardLanguageManager langManager) {
			this.pageID = null;
			sections = null;
			// All five arguments are required; any null throws before the stream is read, so
			// nothing is parsed or logged.
			if ((pageID == null) || (locale == null) || (inputStream == null) || (envAdaptor == null) || (langManager == null)) {
				throw new java.lang.IllegalArgumentException("Arguments cannot be null");
			}
			this.pageID = pageID;
			sections = new TreeMap();
			logger = envAdaptor.getDiagnosticLogger();
			// The logger and error bundle must be set before buildHelp runs, because a repeated
			// step number found while parsing is reported through logError, which uses both.
			errorResourceBundleFactory = langManager.getResourceBundleFactory("clientwizard_strings");
			// The stream is always decoded as UTF-8 whatever the locale. buildHelp closes the
			// reader it wraps, so the caller's stream is closed by the time the constructor
			// returns.
			this.buildHelp(StreamRWFactory.getInputStreamReader(inputStream, "UTF8"));
		}
		
		/// <summary>
		/// Getter for the title of the specified Section
		/// </summary>
		/// <param name="section">Section to get title for</param>
		/// <returns>Title Text for the specified Section</returns>
		public virtual String getTitle(Integer section) {
			// A null or unknown section yields null rather than an exception. The other section
			// getters follow the same rule.
			if ((section == null) || (this.sections == null)) {
				return null;
			}
			Section secRef = (Section) this.sections.get(section);
			if (secRef == null) {
				return null;
			}
			return secRef.getTitle();
		}
		
		/// <summary>
		/// Getter for the various Sections
		/// </summary>
		/// <returns>An Iterator over Integer representations of section numbers</returns>
		public virtual Iterator getSectionNumbers() {
			// Keys come back in ascending numeric order because sections is a TreeMap of Integer.
			// No null guard is needed here, since the constructor either assigns the map or
			// throws.
			return this.sections.keySet().iterator();
		}
		
		/// <summary>
		/// Getter for the Step numbers of the specified Section
		/// </summary>
		/// <param name="section">The Section to return Step numbers for</param>
		/// <returns>An Iterator over Integer representations of Step numbers</returns>
		public virtual Iterator getStepNumbers(Integer section) {
			if ((section == null) || (this.sections == null)) {
				return null;
			}
			Section secRef = (Section) this.sections.get(section);
			if (secRef == null) {
				return null;
			}
			return secRef.getStepNumbers();
		}
		
		/// <summary>
		/// Getter for the instructions for the specified Section and Step
		/// </summary>
		/// <param name="section">The Section that contains the associated Step</param>
		/// <param name="step">The Step to lookup instructions for</param>
		/// <returns>Instruction text associated with the specified Step in the specified Section</returns>
		public virtual String getStepText(Integer section, Integer step) {
			if ((section == null) || (this.sections == null)) {
				return null;
			}
			Section secRef = (Section)this.sections.get(section);
			if (secRef == null) {
				return null;
			}
			// A missing step and a step whose text was never set both return null, so callers
			// cannot tell the two cases apart.
			return secRef.getText(step);
		}
		
		/// <summary>
		/// Getter for image URL associated with a particular Section/Step
		/// </summary>
		/// <param name="section">Section containing the Step we want the image URL for</param>
		/// <param name="step">The Step we want the image URL of</param>
		/// <returns>String represention of image URL associated with the specified Section and Step</returns>
		public virtual String getStepImage(Integer section, Integer step) {
			if ((section == null) || (this.sections == null)) {
				return null;
			}
			Section secRef = (Section)this.sections.get(section);
			if (secRef == null) {
				return null;
			}
			return secRef.getImageUrl(step);
		}
		
		/// <summary>
		/// Getter for image caption associated with a particular Section/Step
		/// </summary>
		/// <param name="section">Section containing the Step whose image caption we want</param>
		/// <param name="step">The Step whose image caption we want</param>
		/// <returns>String represention of image caption associated with the specified Section and Step</returns>
		public virtual String getStepImageCaption(Integer section, Integer step) {
			if ((section == null) || (this.sections == null)) {
				return null;
			}
			Section secRef = (Section) this.sections.get(section);
			if (secRef == null) {
				return null;
			}
			return secRef.getImageCaption(step);
		}
		
		/// <summary>
		/// Build the help file list
		/// </summary>
		/// <param name="reader"><see cref="Reader"/> to the Help data for the correct Locale</param>
		private void buildHelp(Reader reader) {
			BufferedReader bufReader = new BufferedReader(reader);
			String strLine = null;
			try {
				strLine = bufReader.readLine();
				while (strLine != null) {
					// Lines are trimmed before they are classified, so surrounding whitespace does
					// not matter. A line that matches none of the four kinds (blank, no "=", or an
					// unknown modifier) is skipped without any error.
					strLine = strLine.Trim();
					// The first test that matches wins. A title key has two parts and the other
					// kinds have three, so a title line can never also match a step line.
					if (this.isTitleLine(strLine)) {
						this.parseTitleLine(strLine);
					}
					else if (this.isTextLine(strLine)) {
						this.parseTextLine(strLine);
					}
					else if (this.isImageLine(strLine)) {
						this.parseImageLine(strLine);
					}
					else if (this.isImageCaptionLine(strLine)) {
						this.parseImageCaptionLine(strLine);
					}
					strLine = bufReader.readLine();
				}
			}
			finally {
				// The reader is closed even when parsing throws; the exception still propagates
				// out of the constructor.
				bufReader.close();
			}
		}
		
		/// <summary>
		/// Test if the provided line is a Title
		/// </summary>
		/// <param name="lineString">String representation of the file line to test for being a "Title" line</param>
		/// <returns>true if the line is a Title line; false otherwise</returns>
		private bool isTitleLine(String lineString) {
			bool isTitle = false;
			if (lineString != null) {
				// Only the key before the first "=" is examined, so a value may itself contain
				// "=".
				int equalIndex = lineString.IndexOf("=");
				if (equalIndex != -1) {
					lineString = lineString.Substring(0, equalIndex);
					String[] splitLine = Strings.split(lineString, SEPARATOR);
					// A title key is exactly two SEPARATOR-delimited parts, the second starting
					// with TITLE. The check uses StartsWith, so a longer modifier that begins with
					// TITLE still counts as a title.
					if ((splitLine.Length == 2) && splitLine[1].StartsWith(TITLE)) {
						isTitle = true;
					}
				}
			}
			return isTitle;
		}
		
		/// <summary>
		/// Test if the provided line is a Text line
		/// </summary>
		/// <param name="lineString">String representation of the file line to test for being a "Text" line</param>
		/// <returns>true if the line is a Text line; false otherwise</returns>
		private bool isTextLine(String lineString) {
			bool isText = false;
			if (lineString != null) {
				int equalIndex = lineString.IndexOf("=");
				if (equalIndex != -1) {
					lineString = lineString.Substring(0, equalIndex);
					String[] splitLine = Strings.split(lineString, SEPARATOR);
					// A step key is three parts: section, step and modifier. The modifier is
					// matched with StartsWith in the same way as for titles.
					if ((splitLine.Length == 3) && splitLine[2].StartsWith(TEXT)) {
						isText = true;
					}
				}
			}
			return isText;
		}
		
		/// <summary>
		/// Test if the provided line is an Image line
		/// </summary>
		/// <param name="lineString">String representation of the file line to test for being an "Image" line</param>
		/// <returns>true if the line is an Image line; false otherwise</returns>
		private bool isImageLine(String lineString) {
			bool isImage = false;
			if (lineString != null) {
				int equalIndex = lineString.IndexOf("=");
				if (equalIndex != -1) {
					lineString = lineString.Substring(0, equalIndex);
					String[] splitLine = Strings.split(lineString, SEPARATOR);
					if ((splitLine.Length == 3) && splitLine[2].StartsWith(IMAGE_URL)) {
						isImage = true;
					}
				}
			}
			return isImage;
		}
		
		/// <summary>
		/// Test if the provided line is an Image Caption line
		/// </summary>
		/// <param name="lineString">String representation of the file line to test for being an "Image Caption" line</param>
		/// <returns>true if the line is an Image Caption line; false otherwise</returns>
		private bool isImageCaptionLine(String lineString) {
			bool isImageCaption = false;
			if (lineString != null) {
				int equalIndex = lineString.IndexOf("=");
				if (equalIndex != -1) {
					lineString = lineString.Substring(0, equalIndex);
					String[] splitLine = Strings.split(lineString, SEPARATOR);
					if ((splitLine.Length == 3) && splitLine[2].StartsWith(IMAGE_CAPTION)) {
						isImageCaption = true;
					}
				}
			}
			return isImageCaption;
		}
		
		/// <summary>
		/// Convenience method to log an <see cref="Error"/>
		/// </summary>
		/// <param name="errorKey">Key into formatter for error message text</param>
		/// <param name="formatArg1">first arg to supply to MessageFormat</param>
		/// <param name="formatArg2">second arg to supply to MessageFormat</param>
		private void logError(String errorKey, String formatArg1, String formatArg2) {
			LocalizableString locStr = new LocalizableString(errorResourceBundleFactory, errorKey, formatArg1, formatArg2);
			logger.log(MessageType.ERROR, locStr);
		}
		
		/// <summary>
		/// Sets the key fields, as in "1_Title", "1_2_Text", "1_2_ImageUrl" and "1_2_ImageCaption"
		/// </summary>
		static WizardHelp() {
			SEPARATOR = '_';
			TITLE = "Title";
			TEXT = "Text";
			IMAGE_URL = "ImageUrl";
			IMAGE_CAPTION = "ImageCaption";
		}
		
		/// <summary>
		/// Parse a Title line into the title of its Section, making the Section if there is none yet
		/// </summary>
		/// <param name="lineString">A line for which isTitleLine holds</param>
		private void parseTitleLine(String lineString) {
			Integer[] numbers = this.parseNumbers(lineString, 1);
			if (numbers != null) {
				String title = this.parseValue(lineString);
				Section secRef = (Section) this.sections.get(numbers[0]);
				if (secRef == null) {
					this.sections.put(numbers[0], new Section(this, title));
				}
				else {
					secRef.setTitle(title);
				}
			}
		}
		
		/// <summary>
		/// Parse a Text line into the text of its Step
		/// </summary>
		/// <param name="lineString">A line for which isTextLine holds</param>
		private void parseTextLine(String lineString) {
			Integer[] numbers = this.parseNumbers(lineString, 2);
			if (numbers != null) {
				this.getSection(numbers[0]).addText(numbers[1], this.parseValue(lineString));
			}
		}
		
		/// <summary>
		/// Parse an Image line into the image URL of its Step
		/// </summary>
		/// <param name="lineString">A line for which isImageLine holds</param>
		private void parseImageLine(String lineString) {
			Integer[] numbers = this.parseNumbers(lineString, 2);
			if (numbers != null) {
				this.getSection(numbers[0]).addImage(numbers[1], this.parseValue(lineString));
			}
		}
		
		/// <summary>
		/// Parse an Image Caption line into the image caption of its Step
		/// </summary>
		/// <param name="lineString">A line for which isImageCaptionLine holds</param>
		private void parseImageCaptionLine(String lineString) {
			Integer[] numbers = this.parseNumbers(lineString, 2);
			if (numbers != null) {
				this.getSection(numbers[0]).addImageCaption(numbers[1], this.parseValue(lineString));
			}
		}
		
		/// <summary>
		/// Parse the leading numbers of a line's key: the Section, then the Step
		/// </summary>
		/// <param name="lineString">The line, holding "="</param>
		/// <param name="count">How many numbers to parse</param>
		/// <returns>The numbers, or null when one does not parse; that one is logged as INVALID_NUMBER</returns>
		private Integer[] parseNumbers(String lineString, int count) {
			String[] splitLine = Strings.split(lineString.Substring(0, lineString.IndexOf("=")), SEPARATOR);
			Integer[] numbers = new Integer[count];
			for (int index = 0; index < count; index++) {
				try {
					numbers[index] = Integer.valueOf(splitLine[index]);
				}
				catch (java.lang.NumberFormatException) {
					this.logError(INVALID_NUMBER, this.pageID, splitLine[index]);
					return null;
				}
			}
			return numbers;
		}
		
		/// <summary>
		/// The value of a line: all that follows its first "="
		/// </summary>
		private String parseValue(String lineString) {
			return lineString.Substring(lineString.IndexOf("=") + 1);
		}
		
		/// <summary>
		/// The Section of the given number, made on first use
		/// </summary>
		private Section getSection(Integer number) {
			Section secRef = (Section) this.sections.get(number);
			if (secRef == null) {
				secRef = new Section(this);
				this.sections.put(number, secRef);
			}
			return secRef;
		}
		
		/// <summary>
		/// Internal class that represents a single set of help instructions
		/// 
		///     This class is used by the Outer class to holdthe contents of the help, arranged by section and step number
		/// </summary>
		private class Section {
			/// <summary>Title for this Section</summary>
			private String title;
			/// <summary>Step instructions composing this Section</summary>
			private SortedMap steps;
			/// <summary>Enclosing help instance</summary>
			private WizardHelp _outer;
			
			/// <summary>
			/// Sole constructor
			/// </summary>
			public Section(WizardHelp parent) {
				_outer = parent;
				title = null;
				steps = new TreeMap();
			}
			
			/// <summary>
			/// Convenience computing constructor
			/// </summary>
			/// <param name="title">Title for this Section</param>
			public Section(WizardHelp parent, String title) {
				// The effect is the same as the one-argument constructor followed by setTitle.
				_outer = parent;
				this.title = null;
				steps = new TreeMap();
				this.title = title;
			}
			
			/// <summary>
			/// Getter for title
			/// </summary>
			/// <returns><see cref="title"/></returns>
			public virtual String getTitle() {
				return title;
			}
			
			/// <summary>
			/// Setter for title
			/// </summary>
			/// <param name="title">New title</param>
			public virtual void setTitle(String title) {
				this.title = title;
			}
			
			/// <summary>
			/// Add a Text value to a specific Step
			/// </summary>
			/// <param name="step">Step to add the Text to</param>
			/// <param name="text">The Text to add</param>
			public virtual void addText(Integer step, String text) {
				// A null step number throws here, whereas the getters return null for one.
				if (step == null) {
					throw new java.lang.IllegalArgumentException();
				}
				// A Step is created by the first field seen for its number, so a step exists once
				// any of its text, image or caption is set. A repeated field is logged with the
				// page id and step number as format arguments, then overwritten, so the last value
				// in the file wins.
				if (this.steps.containsKey(step)) {
					Step stepRef = (Step) this.steps.get(step);
					if (stepRef.getText() != null) {
						this._outer.logError(NUMBER_REPEATED_IN_HELP, this._outer.pageID, step.ToString());
					}
					stepRef.setText(text);
				}
				else {
					Step newStep = new Step(this._outer);
					newStep.setText(text);
					this.steps.put(step, newStep);
				}
			}
			
			/// <summary>
			/// Add an image URL to a specific Step
			/// </summary>
			/// <param name="step">Step to add image URL to</param>
			/// <param name="imageUrl">URL of image to add</param>
			public virtual void addImage(Integer step, String imageUrl) {
				// Same rule as addText: the step is created on first use, and a repeated image is
				// logged and then replaced.
				if (step == null) {
					throw new java.lang.IllegalArgumentException();
				}
				if (this.steps.containsKey(step)) {
					Step stepRef = (Step)this.steps.get(step);
					if (stepRef.getImageUrl() != null) {
						this._outer.logError(NUMBER_REPEATED_IN_HELP, this._outer.pageID, step.ToString());
					}
					stepRef.setImageUrl(imageUrl);
				}
				else {
					Step newStep = new Step(this._outer);
					newStep.setImageUrl(imageUrl);
					this.steps.put(step, newStep);
				}
			}
			
			/// <summary>
			/// Add an image caption to a specific Step
			/// </summary>
			/// <param name="step">Step to add image caption to</param>
			/// <param name="imageCaption">Image caption to add</param>
			public virtual void addImageCaption(Integer step, String imageCaption) {
				// Same rule as addText: the step is created on first use, and a repeated caption
				// is logged and then replaced.
				if (step == null) {
					throw new java.lang.IllegalArgumentException();
				}
				if (this.steps.containsKey(step)) {
					Step stepRef = (Step)this.steps.get(step);
					if (stepRef.getImageCaption() != null) {
						this._outer.logError(NUMBER_REPEATED_IN_HELP, this._outer.pageID, step.ToString());
					}
					stepRef.setImageCaption(imageCaption);
				}
				else {
					Step newStep = new Step(this._outer);
					newStep.setImageCaption(imageCaption);
					this.steps.put(step, newStep);
				}
			}
			
			/// <summary>
			/// Getter for the numbers of the steps in this Section
			/// </summary>
			/// <returns>Iterator of Integers representing the step number</returns>
			public virtual Iterator getStepNumbers() {
				// Step numbers are returned in ascending order because steps is a TreeMap.
				return this.steps.keySet().iterator();
			}
			
			/// <summary>
			/// Getter for text of a particular Step
			/// </summary>
			/// <param name="number">Step number of the step to return</param>
			/// <returns>String represetnation of Step text</returns>
			public virtual String getText(Integer number) {
				if (number == null) {
					return null;
				}
				String text = null;
				Step currStep = (Step)this.steps.get(number);
				if (currStep != null) {
					text = currStep.getText();
				}
				return text;
			}
			
			/// <summary>
			/// Getter for image URL of a particular Step
			/// </summary>
			/// <param name="number">Step number of the Step to return</param>
			/// <returns>String representation of URL</returns>
			public virtual String getImageUrl(Integer number) {
				if (number == null) {
					return null;
				}
				String imageUrl = null;
				Step currStep = (Step)this.steps.get(number);
				if (currStep != null) {
					imageUrl = currStep.getImageUrl();
				}
				return imageUrl;
			}
			
			/// <summary>
			/// Getter for image caption of a particular Step
			/// </summary>
			/// <param name="number">Step number of the Step to return</param>
			/// <returns>String representation of caption</returns>
			public virtual String getImageCaption(Integer number) {
				if (number == null) {
					return null;
				}
				String imageCaption = null;
				Step currStep = (Step)this.steps.get(number);
				if (currStep != null) {
					imageCaption = currStep.getImageCaption();
				}
				return imageCaption;
			}
		}
		
		/// <summary>
		/// Internal class to represent a single step in the set of instructions
		/// </summary>
		private class Step {
			/// <summary>Instruction Text</summary>
			private String text;
			/// <summary>Associated image URL, if any</summary>
			private String image;
			/// <summary>Associated image caption, if any</summary>
			private String imageCaption;
			/// <summary>Enclosing help instance</summary>
			private WizardHelp _outer;
			
			/// <summary>
			/// Sole contructor
			/// </summary>
			public Step(WizardHelp parent) {
				// Every field starts as null. Section treats null as "not yet set" when detecting
				// repeats, so a field explicitly set to null is not reported as a repeat later.
				_outer = parent;
				text = null;
				image = null;
				imageCaption = null;
			}
			
			/// <summary>
			/// Getter for Step text
			/// </summary>
			/// <returns><see cref="text"/></returns>
			public virtual String getText() {
				return text;
			}
			
			/// <summary>
			/// Setter for Step text
			/// </summary>
			/// <param name="text">New Step text</param>
			public virtual void setText(String text) {
				this.text = text;
			}
			
			/// <summary>
			/// Getter for image URL
			/// </summary>
			/// <returns><see cref="image"/></returns>
			public virtual String getImageUrl() {
				return image;
			}
			
			/// <summary>
			/// Setter for image URL
			/// </summary>
			/// <param name="image">New image URL</param>
			public virtual void setImageUrl(String image) {
				this.image = image;
			}
			
			/// <summary>
			/// Getter for image caption
			/// </summary>
			/// <returns><see cref="imageCaption"/></returns>
			public virtual String getImageCaption() {
				return imageCaption;
			}
			
			/// <summary>
			/// Setter for image caption
			/// </summary>
			/// <param name="caption">New image caption</param>
			public virtual void setImageCaption(String caption) {
				imageCaption = caption;
			}
		}
	}
}
