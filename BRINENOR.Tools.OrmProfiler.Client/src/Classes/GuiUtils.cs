using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using BRINENOR.Tools.OrmProfiler.Client.Classes.TreeListHelpers;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Client.Interfaces;

namespace BRINENOR.Tools.OrmProfiler.Client.Classes
{
	/// <summary>
	/// Helpers shared by the forms and controls of the client: drawing of cells and list items, tree list filtering, expanding and
	/// tooltips, and the aggregation of times into parent nodes.
	/// </summary>
	internal static class GuiUtils
	{
		#region Class Member Declarations
		private static readonly HashSet<string> _sqlKeywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "IN", "EXISTS", "JOIN", "INNER", "LEFT", "RIGHT", "OUTER", "ON", "AS", "ORDER",
			"GROUP", "BY", "HAVING", "INSERT", "INTO", "VALUES", "UPDATE", "SET", "DELETE", "TOP", "DISTINCT", "UNION", "IS", "NULL", "LIKE",
			"EXEC", "CALL", "BEGIN", "END", "CASE", "WHEN", "THEN", "ELSE"
		};
		#endregion

		/// <summary>
		/// Opens the file in the application the system associates with it. The line number is for an IDE; the plain association can't use it.
		/// On Unix the desktop's opener, xdg-open, is asked: Mono's shell execute runs no program for a document there.
		/// </summary>
		/// <param name="filename">The file to open.</param>
		/// <param name="lineNumber">The line to show.</param>
		internal static void OpenFileInEditor(string filename, int lineNumber)
		{
			if(!File.Exists(filename))
			{
				throw new FileNotFoundException("The file doesn't exist on this system.", filename);
			}
			Process.Start((Environment.OSVersion.Platform == PlatformID.Unix) ? new ProcessStartInfo("xdg-open", "\"" + filename + "\"") { UseShellExecute = false }
																			   : new ProcessStartInfo(filename) { UseShellExecute = true });
		}


		/// <summary>
		/// Draws one item of an owner-drawn list box; a disabled item is drawn in the gray text colour.
		/// </summary>
		/// <param name="e">The draw arguments of the list box.</param>
		/// <param name="text">The text of the item.</param>
		/// <param name="isEnabled">Whether the item is enabled.</param>
		/// <param name="font">The font to draw with.</param>
		internal static void DrawListBoxItem(DrawItemEventArgs e, string text, bool isEnabled, Font font)
		{
			e.DrawBackground();
			bool isSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
			var color = isSelected ? SystemColors.HighlightText : (isEnabled ? e.ForeColor : SystemColors.GrayText);
			TextRenderer.DrawText(e.Graphics, text, font, e.Bounds, color, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
			e.DrawFocusRectangle();
		}


		/// <summary>
		/// Draws the text of a command node's cell with the SQL keywords coloured.
		/// </summary>
		/// <param name="e">The draw arguments of the cell.</param>
		/// <param name="tagEntry">The tag of the node.</param>
		/// <returns>true if the cell was drawn, false if the tree list has to draw it.</returns>
		internal static bool DrawCommandNodeText(CustomDrawNodeCellEventArgs e, TagEntry<TreeNodeType> tagEntry)
		{
			if(!(tagEntry.RepresentedObject is Command))
			{
				return false;
			}
			return DrawSnippets(e, Regex.Matches(e.CellText ?? string.Empty, @"\w+|\W+").Cast<Match>()
																						   .Select(m => new KeyValuePair<string, bool>(m.Value, _sqlKeywords.Contains(m.Value))), Color.Blue);
		}


		/// <summary>
		/// Draws the text of a call stack frame node's cell: the method name with its type and signature in a lighter colour.
		/// </summary>
		/// <param name="e">The draw arguments of the cell.</param>
		/// <param name="tagEntry">The tag of the node.</param>
		/// <returns>true if the cell was drawn, false if the tree list has to draw it.</returns>
		internal static bool DrawCallStackFrameNodeText(CustomDrawNodeCellEventArgs e, TagEntry<TreeNodeType> tagEntry)
		{
			var bucket = tagEntry.RepresentedObject as CallStackFrameStatBucket;
			if(bucket == null || bucket.RepresentedFrame == null)
			{
				return false;
			}
			var frame = bucket.RepresentedFrame;
			return DrawSnippets(e, new[] { new KeyValuePair<string, bool>(frame.MethodName, false),
										   new KeyValuePair<string, bool>(string.Format("({0})  in {1}", frame.Signature, frame.DeclaringTypeName), true) }, Color.Gray);
		}


		/// <summary>
		/// Shows only the nodes with alerts or exceptions (and their parents), or, when <paramref name="onlyNodesWithAlerts"/> is false, all nodes.
		/// </summary>
		/// <param name="treeList">The tree list.</param>
		/// <param name="onlyNodesWithAlerts">Whether to show only the nodes with alerts.</param>
		internal static void FilterTreeListOnAlerts(TreeList treeList, bool onlyNodesWithAlerts)
		{
			var finder = new NodesWithAlertsFinder(onlyNodesWithAlerts);
			treeList.NodesIterator.DoOperation(finder);
			var nodesToShow = finder.NodesWithAlerts;
			foreach(var node in nodesToShow.ToList())
			{
				for(var parent = node.ParentNode; parent != null; parent = parent.ParentNode)
				{
					nodesToShow.Add(parent);
				}
			}
			treeList.BeginUpdate();
			treeList.NodesIterator.DoOperation(new TreeListNodeBulkModifier(n => n.Visible = !onlyNodesWithAlerts || nodesToShow.Contains(n)));
			treeList.EndUpdate();
		}


		/// <summary>
		/// Collapses all nodes when they're expanded, otherwise expands them, and sets the button's text to the next action.
		/// </summary>
		/// <param name="treeList">The tree list.</param>
		/// <param name="nodesAreExpanded">Whether the nodes are expanded now.</param>
		/// <param name="expandCollapseButton">The button which toggles.</param>
		internal static void PerformExpandCollapseAll(TreeList treeList, bool nodesAreExpanded, Button expandCollapseButton)
		{
			if(nodesAreExpanded)
			{
				treeList.CollapseAll();
				expandCollapseButton.Text = "Expand all";
			}
			else
			{
				treeList.ExpandAll();
				expandCollapseButton.Text = "Collapse all";
			}
		}


		/// <summary>
		/// Sets the tooltip to the alerts and exceptions of the model element of the node under the mouse, when the mouse is over the alert column.
		/// </summary>
		/// <param name="treeList">The tree list.</param>
		/// <param name="e">The tooltip arguments.</param>
		/// <param name="alertColumn">The alert column.</param>
		internal static void ProduceToolTipHoverTextForAlerts(TreeList treeList, ToolTipControllerGetActiveObjectInfoEventArgs e, TreeListColumn alertColumn)
		{
			var hitInfo = treeList.CalcHitInfo(e.ControlMousePosition);
			if(hitInfo.Node == null || hitInfo.Column != alertColumn)
			{
				return;
			}
			var tagEntry = hitInfo.Node.Tag as ITagEntry;
			SetAlertToolTip(e, hitInfo.Node, (tagEntry == null) ? null : tagEntry.RepresentedObject as ModelBase);
		}


		/// <summary>
		/// Sets the tooltip to the alerts and exceptions of the command of the row under the mouse, when the mouse is over the alert column.
		/// </summary>
		/// <param name="gridView">The grid view.</param>
		/// <param name="e">The tooltip arguments.</param>
		/// <param name="hasAlertColumn">The alert column.</param>
		internal static void ProduceToolTipHoverTextForAlerts(GridView gridView, ToolTipControllerGetActiveObjectInfoEventArgs e, GridColumn hasAlertColumn)
		{
			var hitInfo = gridView.CalcHitInfo(e.ControlMousePosition);
			if(!hitInfo.InRow || hitInfo.Column != hasAlertColumn)
			{
				return;
			}
			var row = gridView.GetRow(hitInfo.RowHandle) as BindableCommand;
			SetAlertToolTip(e, row, (row == null) ? null : row.RepresentedCommand);
		}


		/// <summary>
		/// Adds the command's DB time and .NET (data read) time to the total cells of every ancestor of the command's node, once per command
		/// and column: a time that isn't known yet is added when a later call finds it.
		/// </summary>
		/// <param name="commandNode">The node of the command.</param>
		/// <param name="command">The command.</param>
		/// <param name="dbTotalTimeColumn">The DB time column.</param>
		/// <param name="netTotalTimeColumn">The .NET time column.</param>
		internal static void UpdateCommandParentTimeCells(TreeListNode commandNode, Command command, TreeListColumn dbTotalTimeColumn, TreeListColumn netTotalTimeColumn)
		{
			for(var parent = commandNode.ParentNode; parent != null; parent = parent.ParentNode)
			{
				AddToCellOnce(parent, command.CommandId, command.ExecutionDurationInMS, dbTotalTimeColumn, TreeListColumnType.DbTotalTimeColumn);
				AddToCellOnce(parent, command.CommandId, command.DataReaderReadDurationInMS, netTotalTimeColumn, TreeListColumnType.NetTotalTimeColumn);
			}
		}


		/// <summary>
		/// Adds the duration of the closed usage period to the duration cell of the connection node, the parent of the close node, once per period.
		/// </summary>
		/// <param name="connectionCloseNode">The close node of the usage period.</param>
		/// <param name="usagePeriod">The usage period.</param>
		/// <param name="durationColumn">The duration column.</param>
		internal static void UpdateConnectionCloseParentTimeCells(TreeListNode connectionCloseNode, ConnectionUsagePeriod usagePeriod, TreeListColumn durationColumn)
		{
			if(connectionCloseNode.ParentNode == null || !usagePeriod.EndTimeUTC.HasValue)
			{
				return;
			}
			AddToCellOnce(connectionCloseNode.ParentNode, usagePeriod.UsagePeriodId, usagePeriod.DurationInMS, durationColumn, TreeListColumnType.DurationColumn);
		}


		/// <summary>
		/// Produces the text which describes the alerts and exceptions of the model element.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns>One line per alert and exception, or an empty string when there are none.</returns>
		internal static string GetAlertsDescription(ModelBase element)
		{
			var builder = new StringBuilder();
			foreach(var alert in element.Alerts)
			{
				builder.AppendLine("Alert: " + alert.Description);
			}
			foreach(var exception in element.GetExceptionCaughtMessages())
			{
				builder.AppendFormat("Exception: {0}: {1}{2}", exception.ExceptionDetails.ExceptionType, exception.ExceptionDetails.Message, Environment.NewLine);
			}
			return builder.ToString().TrimEnd();
		}


		/// <summary>
		/// Adds the value to the node's cell in the column, unless the source was added before in that column or the value isn't known (negative).
		/// </summary>
		private static void AddToCellOnce(TreeListNode node, Guid sourceId, double value, TreeListColumn column, TreeListColumnType columnType)
		{
			var tagEntry = node.Tag as ITagEntry;
			if(tagEntry == null || value < 0 || tagEntry.CheckIfSourceAlreadyAggregated(sourceId, columnType))
			{
				return;
			}
			tagEntry.AddSourceIdForAggregation(sourceId, columnType);
			node.SetValue(column, Convert.ToDouble(node.GetValue(column) ?? 0.0) + value);
		}


		/// <summary>
		/// Sets the tooltip of the hovered object to the element's alerts, if it has any.
		/// </summary>
		private static void SetAlertToolTip(ToolTipControllerGetActiveObjectInfoEventArgs e, object hoveredObject, ModelBase element)
		{
			var text = (element == null) ? string.Empty : GetAlertsDescription(element);
			if(text.Length > 0)
			{
				e.Info = new ToolTipControlInfo(hoveredObject, text);
			}
		}


		/// <summary>
		/// Draws the snippets in the cell, the ones flagged as highlighted in the highlight colour, the others in the cell's colour.
		/// </summary>
		private static bool DrawSnippets(CustomDrawNodeCellEventArgs e, IEnumerable<KeyValuePair<string, bool>> snippets, Color highlightColor)
		{
			var font = e.Node.TreeList.Font;
			var foreColor = e.Appearance.ForeColor.IsEmpty ? SystemColors.ControlText : e.Appearance.ForeColor;
			using(var plainBrush = new SolidBrush(foreColor))
			// the focused row is drawn in the selection colours, so it gets one colour only.
			using(var highlightBrush = new SolidBrush((e.Node.TreeList.FocusedNode == e.Node) ? foreColor : highlightColor))
			{
				var description = new TextDescription();
				foreach(var snippet in snippets.Where(s => !string.IsNullOrEmpty(s.Key)))
				{
					description.Add(snippet.Key, font, snippet.Value ? highlightBrush : plainBrush);
				}
				description.Render(e.Bounds, e.Appearance, e.Cache);
			}
			return true;
		}
	}
}
