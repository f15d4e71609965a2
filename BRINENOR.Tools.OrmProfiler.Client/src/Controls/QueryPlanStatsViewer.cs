/*
 * Shows estimated query plan statistics for a profiled command as a tree, and lets the user fetch
 * them again over a connection they choose. BindData must run first: it stores the retriever and
 * command, shows the command's stored statistics and fills the connection control. The Get plan
 * button then runs HandleGetPlan, which copies the provider name and connection string from the
 * connection control into the retriever, runs it, reports empty results or exceptions, and
 * rebinds. BindStatsToGrid builds the tree from the retriever's id and parent id column names, so
 * it also needs the retriever set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Client.Core.QueryPlanRetrievers;
using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.OrmProfiler.Client.Forms;
using BRINENOR.Tools.OrmProfiler.Client.Core;

namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	/// <summary>
	/// Control which shows the results of an EXPLAIN PLAN query.
	/// </summary>
	public class QueryPlanStatsViewer : UserControl
	{
		#region Class Member Declarations
		/// <summary>
		/// Set by BindData and reused on every Get plan click; it supplies the plan data and the
		/// key and parent column names for the tree.
		/// </summary>
		private QueryPlanRetrieverBase _queryPlanRetriever;
		private Command _commandViewed;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox _queryPlanStatsGroupBox;
		private System.Windows.Forms.Button _getPlanButton;
		private DevExpress.XtraTreeList.TreeList _planStatsTreeList;
		private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit _alertViewer;
		private DevExpress.Utils.ToolTipController _mainToolTipController;
		/// <summary>
		/// Holds the provider invariant name and connection string that HandleGetPlan reads on each
		/// click.
		/// </summary>
		private DatabaseConnectionInfo _connectionInfo;
		#endregion

		/// <summary>
		/// CTor
		/// </summary>
		public QueryPlanStatsViewer()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Binds the data.
		/// </summary>
		/// <param name="queryPlanRetriever">The query plan retriever.</param>
		/// <param name="commandViewed">The command viewed.</param>
		/// <param name="connectionString">The connection string.</param>
		internal void BindData(QueryPlanRetrieverBase queryPlanRetriever, Command commandViewed, string connectionString)
		{
			ArgumentVerifier.CantBeNull(queryPlanRetriever, "queryPlanRetriever");
			ArgumentVerifier.CantBeNull(commandViewed, "commandViewed");
			_queryPlanRetriever = queryPlanRetriever;
			_commandViewed = commandViewed;
			// The stored statistics may be null, in which case BindStatsToGrid shows an empty copy
			// of the current table, or nothing.
			System.Data.DataTable toBind = _commandViewed.QueryPlanStatistics;
			BindStatsToGrid(toBind);
			_connectionInfo.BindData(connectionString, queryPlanRetriever.TypeOfDatabase, true);
		}


		/// <summary>
		/// Handles the get plan.
		/// </summary>
		private void HandleGetPlan()
		{
			// No provider name or no connection string means no retrieval, and the grid keeps what
			// it shows.
			string invariantName = _connectionInfo.InvariantNameToUse;
			if(string.IsNullOrEmpty(invariantName))
			{
				return;
			}
			string connectionStringToUse = _connectionInfo.ConnectionStringToUse;
			if(string.IsNullOrEmpty(connectionStringToUse))
			{
				return;
			}
			// The retriever is reconfigured on each click, so edits made in the connection control
			// apply to the next retrieval.
			_queryPlanRetriever.FactoryInvariantName = invariantName;
			_queryPlanRetriever.ConnectionString = connectionStringToUse;
			System.Data.DataTable queryPlanStats = null;
			try
			{
				queryPlanStats = _queryPlanRetriever.GetPlanStatistics();
				// The connection string is cached only after GetPlanStatistics returns without
				// throwing.
				_connectionInfo.StoreConnectionStringInCache();
				// A null or zero-row result is still bound below, which empties the grid.
				if ((queryPlanStats == null) || (queryPlanStats.Rows.Count <= 0))
				{
					MessageBox.Show(this, "The query to obtain the query plan returned 0 rows. Please try another DbProviderFactory.", "No plan data obtained");
				}
			}
			catch (System.Exception ex)
			{
				// Answering Yes shows the details and returns, leaving the grid as it was;
				// answering No falls through and binds the null result, emptying the grid.
				if (MessageBox.Show(this, "An exception occurred during the query plan retrieval. Do you want to see the exception details?", "Exception occurred", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
					using(SimpleExceptionViewer exceptionViewer = new SimpleExceptionViewer(ex, "Query Plan Exception"))
					{
						exceptionViewer.ShowDialog(this);
					}
					return;
				}
			}
			this.BindStatsToGrid(queryPlanStats);
		}


		/// <summary>
		/// Binds the stats to grid.
		/// </summary>
		/// <param name="toBind">To bind.</param>
		private void BindStatsToGrid(System.Data.DataTable toBind)
		{
			System.Data.DataTable dataTableToBind = toBind;
			// For null input, the currently bound table's schema is kept so the columns stay
			// visible while the rows go; with nothing bound, the source becomes null.
			if(dataTableToBind == null)
			{
				System.Data.DataTable sourceOfBoundTable = _planStatsTreeList.DataSource as System.Data.DataTable;
				if(sourceOfBoundTable != null)
				{
					dataTableToBind = sourceOfBoundTable.Clone();
					dataTableToBind.Clear();
				}
			}
			// BeginUpdate and EndUpdate wrap the rebind so the tree redraws once rather than per
			// property change.
			_planStatsTreeList.BeginUpdate();
			_planStatsTreeList.DataSource = dataTableToBind;
			// Rows become children of the row whose key column value equals their parent column
			// value.
			_planStatsTreeList.KeyFieldName = _queryPlanRetriever.IdColumnName;
			_planStatsTreeList.ParentFieldName = _queryPlanRetriever.ParentIdColumnName;
			if(dataTableToBind != null)
			{
				// One column, such as a plain text plan, stretches to the full width; with five
				// columns AutoWidth is false and each column keeps its own width.
				_planStatsTreeList.OptionsView.AutoWidth = dataTableToBind.Columns.Count == 1;
			}
			// Every plan node is expanded so the full plan shows without clicking.
			_planStatsTreeList.ExpandAll();
			_planStatsTreeList.EndUpdate();
		}


		#region Event handlers
		/// <summary>
		/// Handles the Click event of the _getPlanButton control. 
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void _getPlanButton_Click(object sender, System.EventArgs e)
		{
			HandleGetPlan();
		}
		#endregion


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._queryPlanStatsGroupBox = new System.Windows.Forms.GroupBox();
			this._planStatsTreeList = new DevExpress.XtraTreeList.TreeList();
			this._alertViewer = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
			this._mainToolTipController = new DevExpress.Utils.ToolTipController(this.components);
			this._getPlanButton = new System.Windows.Forms.Button();
			this._connectionInfo = new DatabaseConnectionInfo();
			this._queryPlanStatsGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._planStatsTreeList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._alertViewer)).BeginInit();
			this.SuspendLayout();
			// 
			// _queryPlanStatsGroupBox
			// 
			this._queryPlanStatsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._queryPlanStatsGroupBox.BackColor = System.Drawing.Color.Transparent;
			this._queryPlanStatsGroupBox.Controls.Add(this._planStatsTreeList);
			this._queryPlanStatsGroupBox.Location = new System.Drawing.Point(3, 32);
			this._queryPlanStatsGroupBox.Name = "_queryPlanStatsGroupBox";
			this._queryPlanStatsGroupBox.Size = new System.Drawing.Size(894, 343);
			this._queryPlanStatsGroupBox.TabIndex = 5;
			this._queryPlanStatsGroupBox.TabStop = false;
			this._queryPlanStatsGroupBox.Text = "Estimated Query Plan Statistics Data";
			// 
			// _planStatsTreeList
			// 
			this._planStatsTreeList.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
			this._planStatsTreeList.Appearance.EvenRow.Options.UseBackColor = true;
			this._planStatsTreeList.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this._planStatsTreeList.Appearance.FooterPanel.Options.UseBackColor = true;
			this._planStatsTreeList.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.Highlight;
			this._planStatsTreeList.Appearance.HideSelectionRow.ForeColor = System.Drawing.SystemColors.HighlightText;
			this._planStatsTreeList.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this._planStatsTreeList.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this._planStatsTreeList.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
			this._planStatsTreeList.Appearance.HorzLine.Options.UseBackColor = true;
			this._planStatsTreeList.Appearance.OddRow.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this._planStatsTreeList.Appearance.OddRow.Options.UseBackColor = true;
			this._planStatsTreeList.Appearance.VertLine.BackColor = System.Drawing.Color.Gainsboro;
			this._planStatsTreeList.Appearance.VertLine.Options.UseBackColor = true;
			this._planStatsTreeList.BestFitVisibleOnly = true;
			this._planStatsTreeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this._planStatsTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
			this._planStatsTreeList.Location = new System.Drawing.Point(3, 16);
			this._planStatsTreeList.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this._planStatsTreeList.LookAndFeel.UseDefaultLookAndFeel = false;
			this._planStatsTreeList.LookAndFeel.UseWindowsXPTheme = true;
			this._planStatsTreeList.Name = "_planStatsTreeList";
			this._planStatsTreeList.OptionsBehavior.Editable = false;
			this._planStatsTreeList.OptionsBehavior.EnableFiltering = true;
			this._planStatsTreeList.OptionsBehavior.UseTabKey = true;
			this._planStatsTreeList.OptionsLayout.RemoveOldColumns = true;
			this._planStatsTreeList.OptionsView.AutoWidth = false;
			this._planStatsTreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this._alertViewer});
			this._planStatsTreeList.Size = new System.Drawing.Size(888, 324);
			this._planStatsTreeList.TabIndex = 1;
			this._planStatsTreeList.ToolTipController = this._mainToolTipController;
			// 
			// _alertViewer
			// 
			this._alertViewer.Name = "_alertViewer";
			// 
			// _getPlanButton
			// 
			this._getPlanButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._getPlanButton.Location = new System.Drawing.Point(819, 4);
			this._getPlanButton.Name = "_getPlanButton";
			this._getPlanButton.Size = new System.Drawing.Size(75, 23);
			this._getPlanButton.TabIndex = 5;
			this._getPlanButton.Text = "Get plan";
			this._getPlanButton.UseVisualStyleBackColor = true;
			this._getPlanButton.Click += new System.EventHandler(this._getPlanButton_Click);
			// 
			// _connectionInfo
			// 
			this._connectionInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._connectionInfo.Location = new System.Drawing.Point(3, 0);
			this._connectionInfo.Name = "_connectionInfo";
			this._connectionInfo.Size = new System.Drawing.Size(810, 32);
			this._connectionInfo.TabIndex = 6;
			// 
			// QueryPlanStatsViewer
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this._connectionInfo);
			this.Controls.Add(this._queryPlanStatsGroupBox);
			this.Controls.Add(this._getPlanButton);
			this.Name = "QueryPlanStatsViewer";
			this.Size = new System.Drawing.Size(900, 378);
			this._queryPlanStatsGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._planStatsTreeList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._alertViewer)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
