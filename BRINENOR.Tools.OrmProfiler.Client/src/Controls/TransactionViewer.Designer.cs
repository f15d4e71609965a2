using System.ComponentModel;
using DevExpress.XtraEditors;
using Janus.Windows.GridEX;
using DevExpress.XtraEditors.Repository;
using Janus.Windows.GridEX.EditControls;
using System.Windows.Forms;
using Janus.Windows.UI.Tab;

namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	partial class TransactionViewer
	{
        /// <summary>
        /// Required designer variable.
        /// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransactionViewer));
            _tabIcons = new System.Windows.Forms.ImageList(components);
            _mainTabs = new Janus.Windows.UI.Tab.UITab();
            uiTabPage3 = new Janus.Windows.UI.Tab.UITabPage();
            groupBox1 = new System.Windows.Forms.GroupBox();
            label11 = new System.Windows.Forms.Label();
            _queryExecutionTimeLabel = new DevExpress.XtraEditors.LabelControl();
            label3 = new System.Windows.Forms.Label();
            _numberOfRowsAffectedLabel = new DevExpress.XtraEditors.LabelControl();
            _dataReadStatisticsGroup = new System.Windows.Forms.GroupBox();
            label6 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            _numberOfRowsReadLabel = new DevExpress.XtraEditors.LabelControl();
            _dataReadTimeLabel = new DevExpress.XtraEditors.LabelControl();
            groupBox2 = new System.Windows.Forms.GroupBox();
            label5 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            _resultLabel = new DevExpress.XtraEditors.LabelControl();
            _isolationLevelLabel = new DevExpress.XtraEditors.LabelControl();
            _connectionNumberLabel = new DevExpress.XtraEditors.LabelControl();
            _totalDurationLabel = new DevExpress.XtraEditors.LabelControl();
            label10 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            _numberOfCommandsLabel = new DevExpress.XtraEditors.LabelControl();
            _percentageOfConnectionOpenTimeLabel = new DevExpress.XtraEditors.LabelControl();
            label9 = new System.Windows.Forms.Label();
            uiTabPage4 = new Janus.Windows.UI.Tab.UITabPage();
            _transactionBeginCallStackViewer = new StackTraceViewer();
            uiTabPage6 = new Janus.Windows.UI.Tab.UITabPage();
            _transactionEndStackTraceViewer = new StackTraceViewer();
            uiTabPage7 = new Janus.Windows.UI.Tab.UITabPage();
            _exceptionViewer = new BRINENOR.Tools.OrmProfiler.Client.Controls.ExceptionInfoViewer();
            uiTabPage1 = new Janus.Windows.UI.Tab.UITabPage();
            _alertsViewer = new BRINENOR.Tools.OrmProfiler.Client.Controls.AlertsViewer();
            ((System.ComponentModel.ISupportInitialize)(_mainTabs)).BeginInit();
            _mainTabs.SuspendLayout();
            uiTabPage3.SuspendLayout();
            groupBox1.SuspendLayout();
            _dataReadStatisticsGroup.SuspendLayout();
            groupBox2.SuspendLayout();
            uiTabPage4.SuspendLayout();
            uiTabPage6.SuspendLayout();
            uiTabPage7.SuspendLayout();
            uiTabPage1.SuspendLayout();
            SuspendLayout();
            // 
            // _tabIcons
            // 
            _tabIcons.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("_tabIcons.ImageStream"));
            _tabIcons.TransparentColor = System.Drawing.Color.Transparent;
            _tabIcons.Images.SetKeyName(0, "StoredProcIcon_v3.png");
            _tabIcons.Images.SetKeyName(1, "ParametersIcon_v3.png");
            _tabIcons.Images.SetKeyName(2, "MethodCall_plain.png");
            _tabIcons.Images.SetKeyName(3, "ExceptionIcon.png");
            _tabIcons.Images.SetKeyName(4, "ChartIcon.png");
            // 
            // _mainTabs
            // 
            _mainTabs.Dock = DockStyle.Fill;
            _mainTabs.FlatBorderColor = System.Drawing.SystemColors.ControlDark;
            _mainTabs.ImageList = _tabIcons;
            _mainTabs.Location = new System.Drawing.Point(0, 0);
            _mainTabs.Name = "_mainTabs";
            _mainTabs.ShowFocusRectangle = false;
            _mainTabs.Size = new System.Drawing.Size(779, 425);
            _mainTabs.TabIndex = 2;
            _mainTabs.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
            uiTabPage3,
            uiTabPage1,
            uiTabPage7,
            uiTabPage4,
            uiTabPage6});
            _mainTabs.TabsStateStyles.PressedFormatStyle.FontBold = Janus.Windows.UI.TriState.True;
            _mainTabs.TabsStateStyles.SelectedFormatStyle.FontBold = Janus.Windows.UI.TriState.True;
            // 
            // uiTabPage3
            // 
            uiTabPage3.AutoScroll = true;
            uiTabPage3.Controls.Add(groupBox1);
            uiTabPage3.Controls.Add(_dataReadStatisticsGroup);
            uiTabPage3.Controls.Add(groupBox2);
            uiTabPage3.ImageIndex = 4;
            uiTabPage3.Key = "GeneralStatisticsTab";
            uiTabPage3.Location = new System.Drawing.Point(1, 23);
            uiTabPage3.Name = "uiTabPage3";
            uiTabPage3.Size = new System.Drawing.Size(775, 399);
            uiTabPage3.TabStop = true;
            uiTabPage3.Text = "General Statistics";
            // 
            // groupBox1
            // 
            groupBox1.BackColor = System.Drawing.Color.Transparent;
            groupBox1.Controls.Add(label11);
            groupBox1.Controls.Add(_queryExecutionTimeLabel);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(_numberOfRowsAffectedLabel);
            groupBox1.Location = new System.Drawing.Point(283, 6);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(272, 75);
            groupBox1.TabIndex = 7;
            groupBox1.TabStop = false;
            groupBox1.Text = "Aggregated SQL query statistics";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.BackColor = System.Drawing.Color.Transparent;
            label11.Location = new System.Drawing.Point(7, 48);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(151, 13);
            label11.TabIndex = 0;
            label11.Text = "Total  number of rows affected";
            // 
            // _queryExecutionTimeLabel
            // 
            _queryExecutionTimeLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            _queryExecutionTimeLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            _queryExecutionTimeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            _queryExecutionTimeLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            _queryExecutionTimeLabel.Location = new System.Drawing.Point(164, 19);
            _queryExecutionTimeLabel.LookAndFeel.UseDefaultLookAndFeel = false;
            _queryExecutionTimeLabel.LookAndFeel.UseWindowsXPTheme = true;
            _queryExecutionTimeLabel.Name = "_queryExecutionTimeLabel";
            _queryExecutionTimeLabel.Padding = new Padding(2);
            _queryExecutionTimeLabel.Size = new System.Drawing.Size(97, 20);
            _queryExecutionTimeLabel.TabIndex = 2;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.BackColor = System.Drawing.Color.Transparent;
            label3.Location = new System.Drawing.Point(7, 22);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(128, 13);
            label3.TabIndex = 0;
            label3.Text = "Query execution time (ms)";
            // 
            // _numberOfRowsAffectedLabel
            // 
            _numberOfRowsAffectedLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            _numberOfRowsAffectedLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            _numberOfRowsAffectedLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            _numberOfRowsAffectedLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            _numberOfRowsAffectedLabel.Location = new System.Drawing.Point(164, 45);
            _numberOfRowsAffectedLabel.LookAndFeel.UseDefaultLookAndFeel = false;
            _numberOfRowsAffectedLabel.LookAndFeel.UseWindowsXPTheme = true;
            _numberOfRowsAffectedLabel.Name = "_numberOfRowsAffectedLabel";
            _numberOfRowsAffectedLabel.Padding = new Padding(2);
            _numberOfRowsAffectedLabel.Size = new System.Drawing.Size(97, 20);
            _numberOfRowsAffectedLabel.TabIndex = 2;
            // 
            // _dataReadStatisticsGroup
            // 
            _dataReadStatisticsGroup.BackColor = System.Drawing.Color.Transparent;
            _dataReadStatisticsGroup.Controls.Add(label6);
            _dataReadStatisticsGroup.Controls.Add(label4);
            _dataReadStatisticsGroup.Controls.Add(_numberOfRowsReadLabel);
            _dataReadStatisticsGroup.Controls.Add(_dataReadTimeLabel);
            _dataReadStatisticsGroup.Location = new System.Drawing.Point(283, 87);
            _dataReadStatisticsGroup.Name = "_dataReadStatisticsGroup";
            _dataReadStatisticsGroup.Size = new System.Drawing.Size(272, 100);
            _dataReadStatisticsGroup.TabIndex = 6;
            _dataReadStatisticsGroup.TabStop = false;
            _dataReadStatisticsGroup.Text = "Aggregated data read statistics";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.BackColor = System.Drawing.Color.Transparent;
            label6.Location = new System.Drawing.Point(7, 48);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(133, 13);
            label6.TabIndex = 0;
            label6.Text = "Total  number of rows read";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.BackColor = System.Drawing.Color.Transparent;
            label4.Location = new System.Drawing.Point(7, 22);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(98, 13);
            label4.TabIndex = 0;
            label4.Text = "Data read time (ms)";
            // 
            // _numberOfRowsReadLabel
            // 
            _numberOfRowsReadLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            _numberOfRowsReadLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            _numberOfRowsReadLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            _numberOfRowsReadLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            _numberOfRowsReadLabel.Location = new System.Drawing.Point(164, 45);
            _numberOfRowsReadLabel.LookAndFeel.UseDefaultLookAndFeel = false;
            _numberOfRowsReadLabel.LookAndFeel.UseWindowsXPTheme = true;
            _numberOfRowsReadLabel.Name = "_numberOfRowsReadLabel";
            _numberOfRowsReadLabel.Padding = new Padding(2);
            _numberOfRowsReadLabel.Size = new System.Drawing.Size(97, 20);
            _numberOfRowsReadLabel.TabIndex = 2;
            // 
            // _dataReadTimeLabel
            // 
            _dataReadTimeLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            _dataReadTimeLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            _dataReadTimeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            _dataReadTimeLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            _dataReadTimeLabel.Location = new System.Drawing.Point(164, 19);
            _dataReadTimeLabel.LookAndFeel.UseDefaultLookAndFeel = false;
            _dataReadTimeLabel.LookAndFeel.UseWindowsXPTheme = true;
            _dataReadTimeLabel.Name = "_dataReadTimeLabel";
            _dataReadTimeLabel.Padding = new Padding(2);
            _dataReadTimeLabel.Size = new System.Drawing.Size(97, 20);
            _dataReadTimeLabel.TabIndex = 2;
            // 
            // groupBox2
            // 
            groupBox2.BackColor = System.Drawing.Color.Transparent;
            groupBox2.Controls.Add(label5);
            groupBox2.Controls.Add(label1);
            groupBox2.Controls.Add(label2);
            groupBox2.Controls.Add(_resultLabel);
            groupBox2.Controls.Add(_isolationLevelLabel);
            groupBox2.Controls.Add(_connectionNumberLabel);
            groupBox2.Controls.Add(_totalDurationLabel);
            groupBox2.Controls.Add(label10);
            groupBox2.Controls.Add(label12);
            groupBox2.Controls.Add(_numberOfCommandsLabel);
            groupBox2.Controls.Add(_percentageOfConnectionOpenTimeLabel);
            groupBox2.Controls.Add(label9);
            groupBox2.Location = new System.Drawing.Point(8, 6);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(269, 181);
            groupBox2.TabIndex = 5;
            groupBox2.TabStop = false;
            groupBox2.Text = "General";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.BackColor = System.Drawing.Color.Transparent;
            label5.Location = new System.Drawing.Point(8, 74);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(37, 13);
            label5.TabIndex = 9;
            label5.Text = "Result";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.BackColor = System.Drawing.Color.Transparent;
            label1.Location = new System.Drawing.Point(8, 48);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(71, 13);
            label1.TabIndex = 9;
            label1.Text = "Isolation level";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.BackColor = System.Drawing.Color.Transparent;
            label2.Location = new System.Drawing.Point(8, 22);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(99, 13);
            label2.TabIndex = 9;
            label2.Text = "Connection number";
            // 
            // _resultLabel
            // 
            _resultLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            _resultLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            _resultLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            _resultLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            _resultLabel.Location = new System.Drawing.Point(147, 71);
            _resultLabel.LookAndFeel.UseDefaultLookAndFeel = false;
            _resultLabel.LookAndFeel.UseWindowsXPTheme = true;
            _resultLabel.Name = "_resultLabel";
            _resultLabel.Padding = new Padding(2);
            _resultLabel.Size = new System.Drawing.Size(110, 20);
            _resultLabel.TabIndex = 10;
            // 
            // _isolationLevelLabel
            // 
            _isolationLevelLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            _isolationLevelLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            _isolationLevelLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            _isolationLevelLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            _isolationLevelLabel.Location = new System.Drawing.Point(147, 45);
            _isolationLevelLabel.LookAndFeel.UseDefaultLookAndFeel = false;
            _isolationLevelLabel.LookAndFeel.UseWindowsXPTheme = true;
            _isolationLevelLabel.Name = "_isolationLevelLabel";
            _isolationLevelLabel.Padding = new Padding(2);
            _isolationLevelLabel.Size = new System.Drawing.Size(110, 20);
            _isolationLevelLabel.TabIndex = 10;
            // 
            // _connectionNumberLabel
            // 
            _connectionNumberLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            _connectionNumberLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            _connectionNumberLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            _connectionNumberLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            _connectionNumberLabel.Location = new System.Drawing.Point(147, 19);
            _connectionNumberLabel.LookAndFeel.UseDefaultLookAndFeel = false;
            _connectionNumberLabel.LookAndFeel.UseWindowsXPTheme = true;
            _connectionNumberLabel.Name = "_connectionNumberLabel";
            _connectionNumberLabel.Padding = new Padding(2);
            _connectionNumberLabel.Size = new System.Drawing.Size(110, 20);
            _connectionNumberLabel.TabIndex = 10;
            // 
            // _totalDurationLabel
            // 
            _totalDurationLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            _totalDurationLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            _totalDurationLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            _totalDurationLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            _totalDurationLabel.Location = new System.Drawing.Point(147, 123);
            _totalDurationLabel.LookAndFeel.UseDefaultLookAndFeel = false;
            _totalDurationLabel.LookAndFeel.UseWindowsXPTheme = true;
            _totalDurationLabel.Name = "_totalDurationLabel";
            _totalDurationLabel.Padding = new Padding(2);
            _totalDurationLabel.Size = new System.Drawing.Size(110, 20);
            _totalDurationLabel.TabIndex = 8;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.BackColor = System.Drawing.Color.Transparent;
            label10.Location = new System.Drawing.Point(8, 126);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(94, 13);
            label10.TabIndex = 4;
            label10.Text = "Total duration (ms)";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.BackColor = System.Drawing.Color.Transparent;
            label12.Location = new System.Drawing.Point(8, 100);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(110, 13);
            label12.TabIndex = 5;
            label12.Text = "Number of commands";
            // 
            // _numberOfCommandsLabel
            // 
            _numberOfCommandsLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            _numberOfCommandsLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            _numberOfCommandsLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            _numberOfCommandsLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            _numberOfCommandsLabel.Location = new System.Drawing.Point(147, 97);
            _numberOfCommandsLabel.LookAndFeel.UseDefaultLookAndFeel = false;
            _numberOfCommandsLabel.LookAndFeel.UseWindowsXPTheme = true;
            _numberOfCommandsLabel.Name = "_numberOfCommandsLabel";
            _numberOfCommandsLabel.Padding = new Padding(2);
            _numberOfCommandsLabel.Size = new System.Drawing.Size(110, 20);
            _numberOfCommandsLabel.TabIndex = 7;
            // 
            // _percentageOfConnectionOpenTimeLabel
            // 
            _percentageOfConnectionOpenTimeLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            _percentageOfConnectionOpenTimeLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            _percentageOfConnectionOpenTimeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            _percentageOfConnectionOpenTimeLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            _percentageOfConnectionOpenTimeLabel.Location = new System.Drawing.Point(147, 149);
            _percentageOfConnectionOpenTimeLabel.LookAndFeel.UseDefaultLookAndFeel = false;
            _percentageOfConnectionOpenTimeLabel.LookAndFeel.UseWindowsXPTheme = true;
            _percentageOfConnectionOpenTimeLabel.Name = "_percentageOfConnectionOpenTimeLabel";
            _percentageOfConnectionOpenTimeLabel.Padding = new Padding(2);
            _percentageOfConnectionOpenTimeLabel.Size = new System.Drawing.Size(110, 20);
            _percentageOfConnectionOpenTimeLabel.TabIndex = 2;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.BackColor = System.Drawing.Color.Transparent;
            label9.Location = new System.Drawing.Point(8, 152);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(132, 13);
            label9.TabIndex = 0;
            label9.Text = "% of connection open time";
            // 
            // uiTabPage4
            // 
            uiTabPage4.Controls.Add(_transactionBeginCallStackViewer);
            uiTabPage4.ImageIndex = 2;
            uiTabPage4.Key = "TransactionBeginCallStackTab";
            uiTabPage4.Location = new System.Drawing.Point(1, 23);
            uiTabPage4.Name = "uiTabPage4";
            uiTabPage4.Size = new System.Drawing.Size(775, 399);
            uiTabPage4.TabStop = true;
            uiTabPage4.Text = "Begin Transaction Call Stack";
            // 
            // _transactionBeginCallStackViewer
            // 
            _transactionBeginCallStackViewer.Dock = DockStyle.Fill;
            _transactionBeginCallStackViewer.Location = new System.Drawing.Point(0, 0);
            _transactionBeginCallStackViewer.Name = "_transactionBeginCallStackViewer";
            _transactionBeginCallStackViewer.Size = new System.Drawing.Size(775, 399);
            _transactionBeginCallStackViewer.TabIndex = 0;
            // 
            // uiTabPage6
            // 
            uiTabPage6.Controls.Add(_transactionEndStackTraceViewer);
            uiTabPage6.ImageIndex = 2;
            uiTabPage6.Key = "TransactionEndCallStackTab";
            uiTabPage6.Location = new System.Drawing.Point(1, 23);
            uiTabPage6.Name = "uiTabPage6";
            uiTabPage6.Size = new System.Drawing.Size(775, 399);
            uiTabPage6.TabStop = true;
            uiTabPage6.Text = "Commit/Rollback Call Stack";
            // 
            // _transactionEndStackTraceViewer
            // 
            _transactionEndStackTraceViewer.Dock = DockStyle.Fill;
            _transactionEndStackTraceViewer.Location = new System.Drawing.Point(0, 0);
            _transactionEndStackTraceViewer.Name = "_transactionEndStackTraceViewer";
            _transactionEndStackTraceViewer.Size = new System.Drawing.Size(775, 399);
            _transactionEndStackTraceViewer.TabIndex = 1;
            // 
            // uiTabPage7
            // 
            uiTabPage7.Controls.Add(_exceptionViewer);
            uiTabPage7.ImageIndex = 3;
            uiTabPage7.Key = "ExceptionDetailsTab";
            uiTabPage7.Location = new System.Drawing.Point(1, 21);
            uiTabPage7.Name = "uiTabPage7";
            uiTabPage7.Size = new System.Drawing.Size(843, 450);
            uiTabPage7.TabStop = true;
            uiTabPage7.Text = "Exception Details";
            // 
            // _exceptionViewer
            // 
            _exceptionViewer.Dock = DockStyle.Fill;
            _exceptionViewer.Location = new System.Drawing.Point(0, 0);
            _exceptionViewer.Name = "_exceptionViewer";
            _exceptionViewer.Size = new System.Drawing.Size(843, 450);
            _exceptionViewer.TabIndex = 0;
            // 
            // uiTabPage1
            // 
            uiTabPage1.Controls.Add(_alertsViewer);
            uiTabPage1.ImageIndex = 3;
            uiTabPage1.Key = "AlertsTab";
            uiTabPage1.Location = new System.Drawing.Point(1, 23);
            uiTabPage1.Name = "uiTabPage1";
            uiTabPage1.Size = new System.Drawing.Size(775, 399);
            uiTabPage1.TabStop = true;
            uiTabPage1.Text = "Alerts";
            // 
            // _alertsViewer
            // 
            _alertsViewer.Dock = DockStyle.Fill;
            _alertsViewer.Location = new System.Drawing.Point(0, 0);
            _alertsViewer.Name = "_alertsViewer";
            _alertsViewer.Size = new System.Drawing.Size(775, 399);
            _alertsViewer.TabIndex = 0;
            // 
            // TransactionViewer
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(_mainTabs);
            Name = "TransactionViewer";
            Size = new System.Drawing.Size(779, 425);
            ((System.ComponentModel.ISupportInitialize)(_mainTabs)).EndInit();
            _mainTabs.ResumeLayout(false);
            uiTabPage3.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            _dataReadStatisticsGroup.ResumeLayout(false);
            _dataReadStatisticsGroup.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            uiTabPage4.ResumeLayout(false);
            uiTabPage6.ResumeLayout(false);
            uiTabPage7.ResumeLayout(false);
            uiTabPage1.ResumeLayout(false);
            ResumeLayout(false);
        }

		#endregion

        private System.Windows.Forms.ImageList _tabIcons;
        private Janus.Windows.UI.Tab.UITab _mainTabs;
        private Janus.Windows.UI.Tab.UITabPage uiTabPage3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label11;
        private DevExpress.XtraEditors.LabelControl _queryExecutionTimeLabel;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.LabelControl _numberOfRowsAffectedLabel;
        private System.Windows.Forms.GroupBox _dataReadStatisticsGroup;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.LabelControl _numberOfRowsReadLabel;
        private DevExpress.XtraEditors.LabelControl _dataReadTimeLabel;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.LabelControl _connectionNumberLabel;
        private DevExpress.XtraEditors.LabelControl _totalDurationLabel;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private DevExpress.XtraEditors.LabelControl _numberOfCommandsLabel;
        private DevExpress.XtraEditors.LabelControl _percentageOfConnectionOpenTimeLabel;
        private System.Windows.Forms.Label label9;
        private Janus.Windows.UI.Tab.UITabPage uiTabPage4;
        private StackTraceViewer _transactionBeginCallStackViewer;
        private Janus.Windows.UI.Tab.UITabPage uiTabPage6;
        private StackTraceViewer _transactionEndStackTraceViewer;
        private Janus.Windows.UI.Tab.UITabPage uiTabPage7;
        private ExceptionInfoViewer _exceptionViewer;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.LabelControl _resultLabel;
        private DevExpress.XtraEditors.LabelControl _isolationLevelLabel;
        private Janus.Windows.UI.Tab.UITabPage uiTabPage1;
        private AlertsViewer _alertsViewer;
    }
}
