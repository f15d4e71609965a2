using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using BRINENOR.Tools.OrmProfiler.Shared;
namespace BRINENOR.Tools.OrmProfiler.Client.Core
{
	/// <summary>
	/// Class which holds the user preferences for the editor.
	/// </summary>
	public class UserPreferences
	{
		#region Class Member Declarations
		private Font _textFont;
		private Color _identifierColor;
		private Color _symbolColor;
		private int _intervalLength;
		private int _realTimeAnalysisSnapshotRangeDelta;
		private string _realTimeAnalysisSnapshotFolder;
		#endregion
		
		/// <summary>
		/// Initializes a new instance of the <see cref="UserPreferences"/> class.
		/// </summary>
		public UserPreferences()
		{
			OpenCodeFilesInVSNet = true;
			TextFont = new Font("Courier New", 9.0f);
			IdentifierColor = Color.FromArgb(0,0,0);
			SymbolColor = Color.FromArgb(0, 128, 0);
			WordWrap = false;
			// The interval is set through the field so the setter's minimum check is not involved;
			// the default is above the 10 second floor.
			_intervalLength = ApplicationConstants.DefaultRealTimeIntervalLengthInSeconds;
			ScrollViewToLastNode = false;
			AutoCleanUpData = true;
			OpenRealTimeViewerAtStartup = true;
			RealTimeAnalysisSnapshotRangeDelta = ApplicationConstants.DefaultRealTimeAnalysisSnapshotRangeDelta;
			// An empty or null folder always falls back to the temp-folder default, so the
			// instance never holds an empty folder path.
			SetRealTimeAnalysisSnapshotFolder();
		}


		/// <summary>
		/// Serializes this instance to the passed in writer
		/// </summary>
		/// <param name="writer">XmlWriter to write settings to.</param>
		public void SerializeToWriter(XmlWriter writer)
		{
			writer.WriteStartElement("Preferences");
			// Known colors are stored by name, others as a signed ARGB integer; for example the
			// default green 0,128,0 is written as -16744448 because the alpha byte 255 sets the
			// sign bit.
			WriteXmlElement(writer, "IdentifierColor", this.IdentifierColor.IsKnownColor ? this.IdentifierColor.Name : this.IdentifierColor.ToArgb().ToString());
			WriteXmlElement(writer, "OpenCodeFilesInVSNet", XmlConvert.ToString(this.OpenCodeFilesInVSNet));
			WriteXmlElement(writer, "SymbolColor", this.SymbolColor.IsKnownColor ? this.SymbolColor.Name : this.SymbolColor.ToArgb().ToString());
			// The font is stored through its type converter so the same converter can parse it
			// back in DeserializeFromReader.
			WriteXmlElement(writer, "TextFont", TypeDescriptor.GetConverter(typeof(Font)).ConvertToString(this.TextFont));
			WriteXmlElement(writer, "WordWrap", XmlConvert.ToString(this.WordWrap));
			WriteXmlElement(writer, "IntervalLengthInSeconds", XmlConvert.ToString(_intervalLength));
			WriteXmlElement(writer, "ScrollViewToLastNode", XmlConvert.ToString(this.ScrollViewToLastNode));
			WriteXmlElement(writer, "AutoCleanUpData", XmlConvert.ToString(this.AutoCleanUpData));
			WriteXmlElement(writer, "RealTimeAnalysisSnapshotRangeDelta", XmlConvert.ToString(this.RealTimeAnalysisSnapshotRangeDelta));
			WriteXmlElement(writer, "RealTimeAnalysisSnapshotFolder", this.RealTimeAnalysisSnapshotFolder);
			WriteXmlElement(writer, "OpenRealTimeViewerAtStartup", XmlConvert.ToString(this.OpenRealTimeViewerAtStartup));

			// Close Preferences.
			writer.WriteEndElement();
		}


		/// <summary>
		/// Deserializes from the reader.
		/// </summary>
		/// <param name="reader">XmlReader to read settings from.</param>
		public void DeserializeFromReader(XmlReader reader)
		{
			if(reader == null)
			{
				return;
			}
			
			// The reader is scanned flat: every node whose name matches a setting is read, at any
			// depth and whatever its parent, and unknown names are ignored.
			while(reader.Read())
			{
				switch(reader.Name)
				{
					case "IdentifierColor":
						this.IdentifierColor = XmlColorValueToRealColor(reader.GetAttribute("Value"));
						break;
					case "OpenCodeFilesInVSNet":
						// XmlConvert.ToBoolean throws on a missing or unrecognised Value, so one
						// bad element aborts the rest of the read with earlier settings already
						// applied.
						this.OpenCodeFilesInVSNet = XmlConvert.ToBoolean(reader.GetAttribute("Value"));
						break;
					case "SymbolColor":
						this.SymbolColor = XmlColorValueToRealColor(reader.GetAttribute("Value"));
						break;
					case "TextFont":
						this.TextFont = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromString(reader.GetAttribute("Value"));
						break;
					case "WordWrap":
						this.WordWrap = XmlConvert.ToBoolean(reader.GetAttribute("Value"));
						break;
					case "IntervalLengthInSeconds":
						// The field is written directly so a stored value below 10 is replaced by
						// the default instead of throwing as the property setter would.
						_intervalLength = XmlConvert.ToInt32(reader.GetAttribute("Value"));
						if(_intervalLength<10)
						{
							_intervalLength = ApplicationConstants.DefaultRealTimeIntervalLengthInSeconds;
						}
						break;
					case "ScrollViewToLastNode":
						this.ScrollViewToLastNode = XmlConvert.ToBoolean(reader.GetAttribute("Value"));
						break;
					case "AutoCleanUpData":
						this.AutoCleanUpData = XmlConvert.ToBoolean(reader.GetAttribute("Value"));
						break;
					case "RealTimeAnalysisSnapshotRangeDelta":
						// This goes through the setter, so a stored value below 2 throws
						// ArgumentOutOfRangeException and stops the read.
						this.RealTimeAnalysisSnapshotRangeDelta = XmlConvert.ToInt32(reader.GetAttribute("Value"));
						break;
					case "RealTimeAnalysisSnapshotFolder":
						// A missing attribute gives null, which the setter turns back into the
						// temp-folder default.
						this.RealTimeAnalysisSnapshotFolder = reader.GetAttribute("Value");
						break;
					case "OpenRealTimeViewerAtStartup":
						this.OpenRealTimeViewerAtStartup = XmlConvert.ToBoolean(reader.GetAttribute("Value"));
						break;
				}
			}
		}


		/// <summary>
		/// Clones this instance, creating a deep copy.
		/// </summary>
		/// <returns>a new UserPreferences instance, containing the same dat as this instance.</returns>
		public UserPreferences Clone()
		{
			// The Font instance is shared, not copied, between the clone and this instance; colors
			// and ints are value types.
			return new UserPreferences()
							{
								IdentifierColor = this.IdentifierColor,
								OpenCodeFilesInVSNet = this.OpenCodeFilesInVSNet,
								SymbolColor = this.SymbolColor,
								TextFont = this.TextFont,
								WordWrap = this.WordWrap,
								IntervalLengthInSeconds = this.IntervalLengthInSeconds,
								ScrollViewToLastNode = this.ScrollViewToLastNode,
								AutoCleanUpData = this.AutoCleanUpData,
								RealTimeAnalysisSnapshotFolder = this.RealTimeAnalysisSnapshotFolder,
								RealTimeAnalysisSnapshotRangeDelta = this.RealTimeAnalysisSnapshotRangeDelta,
								OpenRealTimeViewerAtStartup = this.OpenRealTimeViewerAtStartup
							};
		}


		/// <summary>
		/// Updates this instance with the values of the other one passed in.
		/// </summary>
		/// <param name="newValues">values to update this instance with</param>
		public void Update(UserPreferences newValues)
		{
			// Assignments go through the setters, so the same range checks and defaults apply as
			// on normal assignment.
			this.IdentifierColor = newValues.IdentifierColor;
			this.OpenCodeFilesInVSNet  = newValues.OpenCodeFilesInVSNet;
			this.SymbolColor = newValues.SymbolColor;
			this.TextFont = newValues.TextFont;
			this.WordWrap = newValues.WordWrap;
			this.IntervalLengthInSeconds = newValues.IntervalLengthInSeconds;
			this.ScrollViewToLastNode = newValues.ScrollViewToLastNode;
			this.AutoCleanUpData = newValues.AutoCleanUpData;
			this.RealTimeAnalysisSnapshotFolder = newValues.RealTimeAnalysisSnapshotFolder;
			this.RealTimeAnalysisSnapshotRangeDelta = newValues.RealTimeAnalysisSnapshotRangeDelta;
			this.OpenRealTimeViewerAtStartup = newValues.OpenRealTimeViewerAtStartup;
		}


		/// <summary>
		/// Sets the real time analysis snapshot folder to the user's temp folder concatenated with 'RealTimeSnapshots'
		/// </summary>
		private void SetRealTimeAnalysisSnapshotFolder()
		{
			_realTimeAnalysisSnapshotFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), ApplicationConstants.DefaultRealTimeSnapshotFolder);
		}


		/// <summary>
		/// Writes a to the passed in xmlwriter a xml element with 'elementName' as the element name, and 'attributeValue' as the attribute value, together with Value attribute.
		/// </summary>
		/// <param name="writer">Writer to write to.</param>
		/// <param name="elementName">Name of element.</param>
		/// <param name="attributeValue">value of Attribute to write.</param>
		private static void WriteXmlElement(XmlWriter writer, string elementName, string attributeValue)
		{
			// A null writer makes every element write a no-op.
			if(writer == null)
			{
				return;
			}
			writer.WriteStartElement(elementName);
			writer.WriteAttributeString("Value", attributeValue);
			writer.WriteEndElement();
		}


		/// <summary>
		/// Converts a XML string value (named color or KnownColor.ToArgb() string) to a Color.
		/// </summary>
		/// <param name="fromXml">string from xml file to convert to the value</param>
		/// <returns>Color instance created from string</returns>
		private Color XmlColorValueToRealColor(string fromXml)
		{
			// A numeric string like "-16744448" is not a known color name, so it falls through to
			// the integer parse below.
			Color toReturn = Color.FromName(fromXml);
			if(!toReturn.IsKnownColor)
			{
				try
				{
					toReturn = Color.FromArgb(Convert.ToInt32(fromXml));
				}
				catch
				{
					// Any unparsable or null value becomes the system window color rather than
					// failing the whole read.
					toReturn = SystemColors.Window;
				}
			}
			return toReturn;
		}


		#region Class Property Definitions
		/// <summary>
		/// Gets or sets a bool indicating whether or not code files are opened in VS.NET when double clicked on in the
		/// Command Inspector.
		/// </summary>
		[Category("General")]
		[Description("When set to true, a code file opened in the editor through the profiler interface is opened in the VS.NET instance with the highest version number. " + 
					 "When set to false, the file is opened in the editor associated with the file extension. When opened in VS.NET, the VS.NET instance which " + 
					 "already has the file open is chosen.")]
		[DefaultValue(true)]
		public bool OpenCodeFilesInVSNet
		{
			get; set;
		}


		/// <summary>
		/// Gets or sets a value indicating whether or not the real-time viewer should be opened at startup of the profiler client application.
		/// </summary>
		[Category("General")]
		[Description("When set to true(default), the Real Time Viewer will be opened when the client is started.")]
		[DefaultValue(true)]
		public bool OpenRealTimeViewerAtStartup
		{
			get; set;
		}


		/// <summary>
		/// Gets or sets value holding text font for SqlViewer
		/// </summary>
		[Category("SQL Viewer")]
		[Description("The font to use in the SQL viewer part of the command viewer.")]
		[DefaultValue(typeof(Font), "Courier New, 9pt")]
		public Font TextFont
		{
			get
			{
				return _textFont;
			}
			set
			{
				// Null is replaced by a fresh Courier New 9pt font, so TextFont is never null.
				_textFont = value == null ? new Font("Courier New", 9.0f) : value;
			}
		}


		/// <summary>
		/// Gets or sets the color of identifier tokens.
		/// </summary>
		[Category("SQL Viewer")]
		[Description("The fore color of an identifier in the SQL viewer part of the command viewer")]
		[DefaultValue(typeof(Color), "0x000000")]
		public Color IdentifierColor
		{
			get
			{
				return _identifierColor;
			}
			set
			{
				// Color.Empty is replaced by black, so a cleared value is never stored.
				_identifierColor = value == Color.Empty ? Color.FromArgb(0, 0, 0) : value;
			}
		}


		/// <summary>
		/// Gets or sets the color of symbol tokens.
		/// </summary>
		[Category("SQL Viewer")]
		[Description("The fore color of a symbol in the SQL viewer part of the command viewer")]
		[DefaultValue(typeof(Color), "0x008000")]
		public Color SymbolColor
		{
			get
			{
				return _symbolColor;
			}
			set
			{
				// Color.Empty is replaced by the default green 0,128,0.
				_symbolColor = value == Color.Empty ? Color.FromArgb(0, 128, 0) : value;
			}
		}


		/// <summary>
		/// Gets or sets a bool flag indicating whether or not word-wrap should be on or off
		/// </summary>
		[Category("SQL Viewer")]
		[Description("Switches on / off word-wrap in the SQL viewer part of the command viewer")]
		[DefaultValue(false)]
		public bool WordWrap
		{
			get; set;
		}


		/// <summary>
		/// Gets or sets the length (in seconds) of the interval which data is kept in an auto-cleanup operation.
		/// </summary>
		[Category("Real-time Viewer")]
		[Description("Specifies the length (in seconds) of the interval which data is kept in an auto-cleanup operation. " + 
					 "All data older than IntervalLengthInSeconds is removed from the real-time viewer data, if AutoCleanUpData is enabled. "+
					 "IntervalLengthInSeconds is substracted from the current time to calculate the real-time interval. Minimum value is 10 seconds.")]
		[DefaultValue(ApplicationConstants.DefaultRealTimeIntervalLengthInSeconds)]
		public int IntervalLengthInSeconds
		{
			get
			{
				return _intervalLength;
			}
			set
			{
				// Values below 10 throw; 10 itself is accepted.
				if(value < 10)
				{
					throw new ArgumentOutOfRangeException("Value has to be greater than 10");
				}
				_intervalLength = value;
			}
		}


		/// <summary>
		/// Gets or sets the folder where the real-time analyzer saves created snapshots.
		/// </summary>
		[Category("Real-time Analyzer")]
		[Description("Specifies the folder into which the real-time analyzer saves created snapshots from ranges in the real-time data. Default is "+
					 "'RealTimeSnapshots' in the windows temp folder.")]
		[Editor(typeof(System.Windows.Forms.Design.FolderNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string RealTimeAnalysisSnapshotFolder
		{
			get
			{
				return _realTimeAnalysisSnapshotFolder;
			}
			set
			{
				if(String.IsNullOrEmpty(value))
				{
					SetRealTimeAnalysisSnapshotFolder();
				}
				else
				{
					_realTimeAnalysisSnapshotFolder = value;
				}
			}
		}


		/// <summary>
		/// Gets or sets range delta (in seconds) in the real-time data to convert into a snapshot around an alert at time T. The snapshot will have as range: 
		/// T-X, T+X, where X is this value. Minimal value is 2.
		/// </summary>
		[Category("Real-time Analyzer")]
		[Description("Specifies the range delta (in seconds) in the real-time data to convert into a snapshot around an alert at time T. Default is 5, which "+
					 "means 5 seconds. The snapshot will have as range: T-<value>, T+<value>. Minimum value is 2")]
		[DefaultValue(ApplicationConstants.DefaultRealTimeAnalysisSnapshotRangeDelta)]
		public int RealTimeAnalysisSnapshotRangeDelta
		{
			get
			{
				return _realTimeAnalysisSnapshotRangeDelta;
			}
			set
			{
				// Values below 2 throw; 2 itself is accepted. With 5 an alert at time T gives the
				// range T-5s to T+5s.
				if(value < 2)
				{
					throw new ArgumentOutOfRangeException("Value has to be greater than 2");
				}
				_realTimeAnalysisSnapshotRangeDelta = value;
			}
		}


		/// <summary>
		/// Gets or sets a value indicating whether the real-time viewer will auto-scroll the chronological connection view to the last added node (true) or not (false, default).
		/// </summary>
		[Category("Real-time Viewer")]
		[Description("Specifies whether the real-time viewer will auto-scroll the chronological connection view to the last added node (true) or not (false, default).")]
		[DefaultValue(false)]
		public bool ScrollViewToLastNode
		{
			get; set;
		}


		/// <summary>
		/// Gets or sets a value indicating whether the real-time viewer will auto-remove data older than the value of 'IntervalLengthInSeconds' . 
		/// </summary>
		[Category("Real-time Viewer")]
		[Description("Specifies whether the real-time viewer will auto-remove data older than the value of 'IntervalLengthInSeconds' .")]
		[DefaultValue(true)]
		public bool AutoCleanUpData
		{
			get; set;
		}
		#endregion
	}
}
