// Stand-in for DevExpress XtraPrinting (export options): only the members the client uses.
namespace DevExpress.XtraPrinting
{
	#region Enums
	/// <summary>How an HTML export is split.</summary>
	public enum HtmlExportMode
	{
		SingleFile, SingleFilePageByPage, DifferentFiles
	}

	/// <summary>Whether cells are exported as values or as their display text.</summary>
	public enum TextExportMode
	{
		Value, Text
	}

	/// <summary>How an XLS export is split.</summary>
	public enum XlsExportMode
	{
		SingleFile, SingleFilePageByPage, DifferentFiles
	}

	/// <summary>How an XLSX export is split.</summary>
	public enum XlsxExportMode
	{
		SingleFile, SingleFilePageByPage, DifferentFiles
	}
	#endregion

	/// <summary>HTML export settings; the stand-in always writes one file.</summary>
	public class HtmlExportOptions
	{
		/// <summary>How the export is split.</summary>
		public HtmlExportMode ExportMode { get; set; }
	}

	/// <summary>XLS export settings.</summary>
	public class XlsExportOptions
	{
		/// <summary>How the export is split; the stand-in always writes one file.</summary>
		public XlsExportMode ExportMode { get; set; }
		/// <summary>Whether the sheet shows grid lines.</summary>
		public bool ShowGridLines { get; set; }
		/// <summary>Whether the warning past 65536 rows is suppressed (the stand-in's format has no such limit).</summary>
		public bool Suppress65536RowsWarning { get; set; }
		/// <summary>Values or display text.</summary>
		public TextExportMode TextExportMode { get; set; }
	}

	/// <summary>XLSX export settings.</summary>
	public class XlsxExportOptions
	{
		/// <summary>How the export is split; the stand-in always writes one file.</summary>
		public XlsxExportMode ExportMode { get; set; }
		/// <summary>Whether the sheet shows grid lines.</summary>
		public bool ShowGridLines { get; set; }
		/// <summary>Values or display text.</summary>
		public TextExportMode TextExportMode { get; set; }
	}
}
