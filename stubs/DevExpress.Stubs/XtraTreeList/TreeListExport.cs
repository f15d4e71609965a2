// Stand-in for DevExpress XtraTreeList (export of a TreeList to HTML, RTF, XLS and XLSX): only the members the client uses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	/// <summary>
	/// Export: a table of the shown columns with a header row and one row per visible node (collapsed ones too), depth first;
	/// the first column is indented by the node's level.
	/// </summary>
	public partial class TreeList
	{
		#region Public methods
		/// <summary>Writes the contents as one HTML file.</summary>
		public void ExportToHtml(string filePath, HtmlExportOptions options)
		{
			// The options argument is ignored in this stub, while DevExpress applies the
			// HtmlExportOptions it is given, such as the page title and character set.
			var html = new StringBuilder("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>").Append(WebUtility.HtmlEncode(this.Name))
				.Append("</title>\n<style>table{border-collapse:collapse;font:9pt sans-serif}th,td{border:1px solid #bbb;padding:2px 6px}th{background:#eee}</style>")
				.Append("</head>\n<body><table>\n");
			foreach(KeyValuePair<int, object[]> row in this.ExportRows(TextExportMode.Text, false))
			{
				html.Append("<tr>");
				for(int c = 0; c < row.Value.Length; c++)
				{
					string tag = row.Key < 0 ? "th" : "td";
					string style = (c == 0 && row.Key > 0) ? string.Format(" style=\"padding-left:{0}px\"", 6 + row.Key * 16) : string.Empty;
					html.Append('<').Append(tag).Append(style).Append('>').Append(WebUtility.HtmlEncode(Convert.ToString(row.Value[c]))).Append("</").Append(tag).Append('>');
				}
				html.Append("</tr>\n");
			}
			File.WriteAllText(filePath, html.Append("</table></body></html>\n").ToString(), new UTF8Encoding(false));
		}

		/// <summary>Writes the contents as an RTF table.</summary>
		public void ExportToRtf(string filePath)
		{
			int[] widths = this.VisibleColumns.Select(c => c.Width).ToArray();
			var rtf = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0\\fswiss Arial;}}\\f0\\fs18\n");
			foreach(KeyValuePair<int, object[]> row in this.ExportRows(TextExportMode.Text, true))
			{
				rtf.Append("\\trowd\\trgaph70");
				for(int c = 0, edge = 0; c < widths.Length; c++)
				{
					edge += widths[c] * 15;
					rtf.Append("\\clbrdrt\\brdrs\\clbrdrl\\brdrs\\clbrdrb\\brdrs\\clbrdrr\\brdrs\\cellx").Append(edge);
				}
				rtf.Append("\\pard\\intbl");
				foreach(object cell in row.Value)
				{
					rtf.Append(row.Key < 0 ? "{\\b " : "{").Append(RtfEscape(Convert.ToString(cell))).Append("}\\cell ");
				}
				rtf.Append("\\row\n");
			}
			File.WriteAllText(filePath, rtf.Append("}\n").ToString(), Encoding.ASCII);
		}

		/// <summary>Writes the contents as an Excel 2003 XML spreadsheet (SpreadsheetML).</summary>
		public void ExportToXls(string filePath, XlsExportOptions options)
		{
			// This stub writes SpreadsheetML text, unlike DevExpress, which writes a binary Excel
			// 97-2003 file. Only TextExportMode and ShowGridLines are read from the options.
			var xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<?mso-application progid=\"Excel.Sheet\"?>\n")
				.Append("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">\n")
				.Append("<Worksheet ss:Name=\"Sheet1\"><Table>\n");
			foreach(KeyValuePair<int, object[]> row in this.ExportRows(options.TextExportMode, true))
			{
				xml.Append("<Row>");
				foreach(object cell in row.Value)
				{
					xml.Append("<Cell><Data ss:Type=\"").Append(cell is string ? "String" : "Number").Append("\">").Append(XmlText(cell)).Append("</Data></Cell>");
				}
				xml.Append("</Row>\n");
			}
			xml.Append("</Table>");
			if(!options.ShowGridLines)
			{
				xml.Append("<WorksheetOptions xmlns=\"urn:schemas-microsoft-com:office:excel\"><DoNotDisplayGridlines/></WorksheetOptions>");
			}
			File.WriteAllText(filePath, xml.Append("</Worksheet></Workbook>\n").ToString(), new UTF8Encoding(false));
		}

		/// <summary>Writes the contents as an Office Open XML workbook with one sheet of inline strings and numbers.</summary>
		public void ExportToXlsx(string filePath, XlsxExportOptions options)
		{
			const string relationships = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
			var sheet = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\n<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\">")
				.Append("<sheetViews><sheetView workbookViewId=\"0\"").Append(options.ShowGridLines ? string.Empty : " showGridLines=\"0\"").Append("/></sheetViews><sheetData>");
			foreach(KeyValuePair<int, object[]> row in this.ExportRows(options.TextExportMode, true))
			{
				sheet.Append("<row>");
				foreach(object cell in row.Value)
				{
					sheet.Append(cell is string ? "<c t=\"inlineStr\"><is><t xml:space=\"preserve\">" + XmlText(cell) + "</t></is></c>" : "<c><v>" + XmlText(cell) + "</v></c>");
				}
				sheet.Append("</row>");
			}
			var parts = new Dictionary<string, string>
			{
				["[Content_Types].xml"] = "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
					+ "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/>"
					+ "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>"
					+ "<Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>",
				["_rels/.rels"] = "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\""
					+ relationships + "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>",
				["xl/workbook.xml"] = "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"" + relationships
					+ "\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>",
				["xl/_rels/workbook.xml.rels"] = "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\""
					+ relationships + "/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>",
				["xl/worksheets/sheet1.xml"] = sheet.Append("</sheetData></worksheet>").ToString()
			};
			using(var stream = new FileStream(filePath, FileMode.Create))
			using(var archive = new ZipArchive(stream, ZipArchiveMode.Create))
			{
				foreach(KeyValuePair<string, string> part in parts)
				{
					using(var writer = new StreamWriter(archive.CreateEntry(part.Key).Open(), new UTF8Encoding(false)))
					{
						writer.Write(part.Value);
					}
				}
			}
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Returns the header (level -1, the captions) and then, per visible node, its level and cells: display text, or in
		/// Value mode numbers as numbers. With indentText the first cell starts with four spaces per level.
		/// </summary>
		private IEnumerable<KeyValuePair<int, object[]>> ExportRows(TextExportMode mode, bool indentText)
		{
			List<TreeListColumn> columns = this.VisibleColumns;
			yield return new KeyValuePair<int, object[]>(-1, columns.Select(c => (object)c.Caption).ToArray());
			foreach(TreeListNode node in this.AllNodes().Where(n => n.Visible && !this.HasHiddenParent(n)))
			{
				object[] cells = columns.Select(c => mode == TextExportMode.Value && IsNumber(node.GetValue(c)) ? node.GetValue(c) : this.GetDisplayText(node, c)).ToArray();
				if(indentText && cells.Length > 0)
				{
					cells[0] = new string(' ', node.Level * 4) + Convert.ToString(cells[0]);
				}
				yield return new KeyValuePair<int, object[]>(node.Level, cells);
			}
		}

		private bool HasHiddenParent(TreeListNode node)
		{
			return node.ParentNode != null && (!node.ParentNode.Visible || this.HasHiddenParent(node.ParentNode));
		}

		private static string XmlText(object value)
		{
			string text = value is string ? (string)value : Convert.ToString(value, CultureInfo.InvariantCulture);
			return SecurityElement.Escape(Regex.Replace(text, "[\\x00-\\x08\\x0B\\x0C\\x0E-\\x1F]", string.Empty));
		}

		private static string RtfEscape(string text)
		{
			var escaped = new StringBuilder();
			foreach(char ch in text)
			{
				if(ch == '\\' || ch == '{' || ch == '}')
				{
					escaped.Append('\\').Append(ch);
				}
				else if(ch == '\n' || ch == '\t')
				{
					escaped.Append(ch == '\n' ? "\\line " : "\\tab ");
				}
				else if(ch > 127)
				{
					escaped.Append("\\u").Append((int)(short)ch).Append('?');
				}
				else if(ch >= 32)
				{
					escaped.Append(ch);
				}
			}
			return escaped.ToString();
		}
		#endregion
	}
}
