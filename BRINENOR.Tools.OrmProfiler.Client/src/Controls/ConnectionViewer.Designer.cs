using DevExpress.XtraEditors;

namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
    partial class ConnectionViewer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionViewer));
            this._tabIcons = new System.Windows.Forms.ImageList(this.components);
            this._mainTabs = new Janus.Windows.UI.Tab.UITab();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this._enlistedInDTCTransactionCheckBox = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this._isDisposedCheckBox = new System.Windows.Forms.CheckBox();
            this._numberOfUsagePeriodsLabel = new DevExpress.XtraEditors.LabelControl();
            this._totalTimeLabel = new DevExpress.XtraEditors.LabelControl();
            this._numberOfCommandsLabel = new DevExpress.XtraEditors.LabelControl();
            this._numberOfTransactionsLabel = new DevExpress.XtraEditors.LabelControl();
            this._connectionNumberLabel = new DevExpress.XtraEditors.LabelControl();
            this._databaseTypeLabel = new DevExpress.XtraEditors.LabelControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this._queryExecutionTimeLabel = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new System.Windows.Forms.Label();
            this._numberOfRowsAffectedLabel = new DevExpress.XtraEditors.LabelControl();
            this._dataReadStatisticsGroup = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this._numberOfRowsReadLabel = new DevExpress.XtraEditors.LabelControl();
            this._dataReadTimeLabel = new DevExpress.XtraEditors.LabelControl();
            this.uiTabPage3 = new Janus.Windows.UI.Tab.UITabPage();
            this.uiTabPage1 = new Janus.Windows.UI.Tab.UITabPage();
            this._alertsViewer = new BRINENOR.Tools.OrmProfiler.Client.Controls.AlertsViewer();
            this.uiTabPage7 = new Janus.Windows.UI.Tab.UITabPage();
            this._exceptionViewer = new BRINENOR.Tools.OrmProfiler.Client.Controls.ExceptionInfoViewer();
            this.uiTabPage4 = new Janus.Windows.UI.Tab.UITabPage();
            this._disposeCallStackViewer = new BRINENOR.Tools.OrmProfiler.Client.Controls.StackTraceViewer();
            ((System.ComponentModel.ISupportInitialize)(this._mainTabs)).BeginInit();
            this._mainTabs.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this._dataReadStatisticsGroup.SuspendLayout();
            this.uiTabPage3.SuspendLayout();
            this.uiTabPage1.SuspendLayout();
            this.uiTabPage7.SuspendLayout();
            this.uiTabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tabIcons
            // 
            this._tabIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_tabIcons.ImageStream")));
            this._tabIcons.TransparentColor = System.Drawing.Color.Transparent;
            this._tabIcons.Images.SetKeyName(0, "StoredProcIcon_v3.png");
            this._tabIcons.Images.SetKeyName(1, "ParametersIcon_v3.png");
            this._tabIcons.Images.SetKeyName(2, "MethodCall_plain.png");
            this._tabIcons.Images.SetKeyName(3, "ExceptionIcon.png");
            this._tabIcons.Images.SetKeyName(4, "ChartIcon.png");
            // 
            // _mainTabs
            // 
            this._mainTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainTabs.FlatBorderColor = System.Drawing.SystemColors.ControlDark;
            this._mainTabs.ImageList = this._tabIcons;
            this._mainTabs.Location = new System.Drawing.Point(0, 0);
            this._mainTabs.Name = "_mainTabs";
            this._mainTabs.ShowFocusRectangle = false;
            this._mainTabs.Size = new System.Drawing.Size(723, 398);
            this._mainTabs.TabIndex = 1;
            this._mainTabs.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] {
            this.uiTabPage3,
            this.uiTabPage1,
            this.uiTabPage7,
            this.uiTabPage4});
            this._mainTabs.TabsStateStyles.PressedFormatStyle.FontBold = Janus.Windows.UI.TriState.True;
            this._mainTabs.TabsStateStyles.SelectedFormatStyle.FontBold = Janus.Windows.UI.TriState.True;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this._enlistedInDTCTransactionCheckBox);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this._isDisposedCheckBox);
            this.groupBox2.Controls.Add(this._numberOfUsagePeriodsLabel);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this._totalTimeLabel);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this._numberOfCommandsLabel);
            this.groupBox2.Controls.Add(this._numberOfTransactionsLabel);
            this.groupBox2.Controls.Add(this._connectionNumberLabel);
            this.groupBox2.Controls.Add(this._databaseTypeLabel);
            this.groupBox2.Location = new System.Drawing.Point(8, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(354, 228);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "General";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Location = new System.Drawing.Point(8, 73);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(60, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Is disposed";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(8, 48);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(99, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Connection number";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(8, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Database type";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(8, 97);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(135, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Enlisted in DTC transaction";
            // 
            // _enlistedInDTCTransactionCheckBox
            // 
            this._enlistedInDTCTransactionCheckBox.BackColor = System.Drawing.Color.Transparent;
            this._enlistedInDTCTransactionCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._enlistedInDTCTransactionCheckBox.Enabled = false;
            this._enlistedInDTCTransactionCheckBox.Location = new System.Drawing.Point(147, 94);
            this._enlistedInDTCTransactionCheckBox.Name = "_enlistedInDTCTransactionCheckBox";
            this._enlistedInDTCTransactionCheckBox.Size = new System.Drawing.Size(18, 21);
            this._enlistedInDTCTransactionCheckBox.TabIndex = 4;
            this._enlistedInDTCTransactionCheckBox.UseVisualStyleBackColor = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(8, 122);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(125, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Number of usage periods";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(8, 200);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(94, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Total duration (ms)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(8, 174);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Number of commands";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(8, 148);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(116, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Number of transactions";
            // 
            // _isDisposedCheckBox
            // 
            this._isDisposedCheckBox.BackColor = System.Drawing.Color.Transparent;
            this._isDisposedCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._isDisposedCheckBox.Enabled = false;
            this._isDisposedCheckBox.Location = new System.Drawing.Point(147, 70);
            this._isDisposedCheckBox.Name = "_isDisposedCheckBox";
            this._isDisposedCheckBox.Size = new System.Drawing.Size(18, 21);
            this._isDisposedCheckBox.TabIndex = 4;
            this._isDisposedCheckBox.UseVisualStyleBackColor = false;
            // 
            // _numberOfUsagePeriodsLabel
            // 
            this._numberOfUsagePeriodsLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this._numberOfUsagePeriodsLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this._numberOfUsagePeriodsLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._numberOfUsagePeriodsLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this._numberOfUsagePeriodsLabel.Location = new System.Drawing.Point(147, 119);
            this._numberOfUsagePeriodsLabel.LookAndFeel.UseDefaultLookAndFeel = false;
            this._numberOfUsagePeriodsLabel.LookAndFeel.UseWindowsXPTheme = true;
            this._numberOfUsagePeriodsLabel.Name = "_numberOfUsagePeriodsLabel";
            this._numberOfUsagePeriodsLabel.Padding = new System.Windows.Forms.Padding(2);
            this._numberOfUsagePeriodsLabel.Size = new System.Drawing.Size(110, 20);
            this._numberOfUsagePeriodsLabel.TabIndex = 2;
            // 
            // _totalTimeLabel
            // 
            this._totalTimeLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this._totalTimeLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this._totalTimeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._totalTimeLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this._totalTimeLabel.Location = new System.Drawing.Point(147, 197);
            this._totalTimeLabel.LookAndFeel.UseDefaultLookAndFeel = false;
            this._totalTimeLabel.LookAndFeel.UseWindowsXPTheme = true;
            this._totalTimeLabel.Name = "_totalTimeLabel";
            this._totalTimeLabel.Padding = new System.Windows.Forms.Padding(2);
            this._totalTimeLabel.Size = new System.Drawing.Size(110, 20);
            this._totalTimeLabel.TabIndex = 2;
            // 
            // _numberOfCommandsLabel
            // 
            this._numberOfCommandsLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this._numberOfCommandsLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this._numberOfCommandsLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._numberOfCommandsLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this._numberOfCommandsLabel.Location = new System.Drawing.Point(147, 171);
            this._numberOfCommandsLabel.LookAndFeel.UseDefaultLookAndFeel = false;
            this._numberOfCommandsLabel.LookAndFeel.UseWindowsXPTheme = true;
            this._numberOfCommandsLabel.Name = "_numberOfCommandsLabel";
            this._numberOfCommandsLabel.Padding = new System.Windows.Forms.Padding(2);
            this._numberOfCommandsLabel.Size = new System.Drawing.Size(110, 20);
            this._numberOfCommandsLabel.TabIndex = 2;
            // 
            // _numberOfTransactionsLabel
            // 
            this._numberOfTransactionsLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this._numberOfTransactionsLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this._numberOfTransactionsLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._numberOfTransactionsLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this._numberOfTransactionsLabel.Location = new System.Drawing.Point(147, 145);
            this._numberOfTransactionsLabel.LookAndFeel.UseDefaultLookAndFeel = false;
            this._numberOfTransactionsLabel.LookAndFeel.UseWindowsXPTheme = true;
            this._numberOfTransactionsLabel.Name = "_numberOfTransactionsLabel";
            this._numberOfTransactionsLabel.Padding = new System.Windows.Forms.Padding(2);
            this._numberOfTransactionsLabel.Size = new System.Drawing.Size(110, 20);
            this._numberOfTransactionsLabel.TabIndex = 2;
            // 
            // _connectionNumberLabel
            // 
            this._connectionNumberLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this._connectionNumberLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this._connectionNumberLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._connectionNumberLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this._connectionNumberLabel.Location = new System.Drawing.Point(147, 45);
            this._connectionNumberLabel.LookAndFeel.UseDefaultLookAndFeel = false;
            this._connectionNumberLabel.LookAndFeel.UseWindowsXPTheme = true;
            this._connectionNumberLabel.Name = "_connectionNumberLabel";
            this._connectionNumberLabel.Padding = new System.Windows.Forms.Padding(2);
            this._connectionNumberLabel.Size = new System.Drawing.Size(110, 20);
            this._connectionNumberLabel.TabIndex = 2;
            // 
            // _databaseTypeLabel
            // 
            this._databaseTypeLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this._databaseTypeLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this._databaseTypeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._databaseTypeLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this._databaseTypeLabel.Location = new System.Drawing.Point(147, 19);
            this._databaseTypeLabel.LookAndFeel.UseDefaultLookAndFeel = false;
            this._databaseTypeLabel.LookAndFeel.UseWindowsXPTheme = true;
            this._databaseTypeLabel.Name = "_databaseTypeLabel";
            this._databaseTypeLabel.Padding = new System.Windows.Forms.Padding(2);
            this._databaseTypeLabel.Size = new System.Drawing.Size(198, 20);
            this._databaseTypeLabel.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this._queryExecutionTimeLabel);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this._numberOfRowsAffectedLabel);
            this.groupBox1.Location = new System.Drawing.Point(368, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(272, 75);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Aggregated SQL query statistics";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(7, 48);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(151, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Total  number of rows affected";
            // 
            // _queryExecutionTimeLabel
            // 
            this._queryExecutionTimeLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this._queryExecutionTimeLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this._queryExecutionTimeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._queryExecutionTimeLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this._queryExecutionTimeLabel.Location = new System.Drawing.Point(164, 19);
            this._queryExecutionTimeLabel.LookAndFeel.UseDefaultLookAndFeel = false;
            this._queryExecutionTimeLabel.LookAndFeel.UseWindowsXPTheme = true;
            this._queryExecutionTimeLabel.Name = "_queryExecutionTimeLabel";
            this._queryExecutionTimeLabel.Padding = new System.Windows.Forms.Padding(2);
            this._queryExecutionTimeLabel.Size = new System.Drawing.Size(97, 20);
            this._queryExecutionTimeLabel.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(7, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(128, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Query execution time (ms)";
            // 
            // _numberOfRowsAffectedLabel
            // 
            this._numberOfRowsAffectedLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this._numberOfRowsAffectedLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this._numberOfRowsAffectedLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._numberOfRowsAffectedLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this._numberOfRowsAffectedLabel.Location = new System.Drawing.Point(164, 45);
            this._numberOfRowsAffectedLabel.LookAndFeel.UseDefaultLookAndFeel = false;
            this._numberOfRowsAffectedLabel.LookAndFeel.UseWindowsXPTheme = true;
            this._numberOfRowsAffectedLabel.Name = "_numberOfRowsAffectedLabel";
            this._numberOfRowsAffectedLabel.Padding = new System.Windows.Forms.Padding(2);
            this._numberOfRowsAffectedLabel.Size = new System.Drawing.Size(97, 20);
            this._numberOfRowsAffectedLabel.TabIndex = 2;
            // 
            // _dataReadStatisticsGroup
            // 
            this._dataReadStatisticsGroup.BackColor = System.Drawing.Color.Transparent;
            this._dataReadStatisticsGroup.Controls.Add(this.label6);
            this._dataReadStatisticsGroup.Controls.Add(this.label4);
            this._dataReadStatisticsGroup.Controls.Add(this._numberOfRowsReadLabel);
            this._dataReadStatisticsGroup.Controls.Add(this._dataReadTimeLabel);
            this._dataReadStatisticsGroup.Location = new System.Drawing.Point(368, 87);
            this._dataReadStatisticsGroup.Name = "_dataReadStatisticsGroup";
            this._dataReadStatisticsGroup.Size = new System.Drawing.Size(272, 147);
            this._dataReadStatisticsGroup.TabIndex = 3;
            this._dataReadStatisticsGroup.TabStop = false;
            this._dataReadStatisticsGroup.Text = "Aggregated data read statistics";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(7, 48);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(133, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Total  number of rows read";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(7, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(98, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Data read time (ms)";
            // 
            // _numberOfRowsReadLabel
            // 
            this._numberOfRowsReadLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this._numberOfRowsReadLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this._numberOfRowsReadLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._numberOfRowsReadLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this._numberOfRowsReadLabel.Location = new System.Drawing.Point(164, 45);
            this._numberOfRowsReadLabel.LookAndFeel.UseDefaultLookAndFeel = false;
            this._numberOfRowsReadLabel.LookAndFeel.UseWindowsXPTheme = true;
            this._numberOfRowsReadLabel.Name = "_numberOfRowsReadLabel";
            this._numberOfRowsReadLabel.Padding = new System.Windows.Forms.Padding(2);
            this._numberOfRowsReadLabel.Size = new System.Drawing.Size(97, 20);
            this._numberOfRowsReadLabel.TabIndex = 2;
            // 
            // _dataReadTimeLabel
            // 
            this._dataReadTimeLabel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this._dataReadTimeLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this._dataReadTimeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._dataReadTimeLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this._dataReadTimeLabel.Location = new System.Drawing.Point(164, 19);
            this._dataReadTimeLabel.LookAndFeel.UseDefaultLookAndFeel = false;
            this._dataReadTimeLabel.LookAndFeel.UseWindowsXPTheme = true;
            this._dataReadTimeLabel.Name = "_dataReadTimeLabel";
            this._dataReadTimeLabel.Padding = new System.Windows.Forms.Padding(2);
            this._dataReadTimeLabel.Size = new System.Drawing.Size(97, 20);
            this._dataReadTimeLabel.TabIndex = 2;
            // 
            // uiTabPage3
            // 
            this.uiTabPage3.AutoScroll = true;
            this.uiTabPage3.Controls.Add(this.groupBox2);
            this.uiTabPage3.Controls.Add(this.groupBox1);
            this.uiTabPage3.Controls.Add(this._dataReadStatisticsGroup);
            this.uiTabPage3.ImageIndex = 4;
            this.uiTabPage3.Key = "GeneralStatisticsTab";
            this.uiTabPage3.Location = new System.Drawing.Point(1, 23);
            this.uiTabPage3.Name = "uiTabPage3";
            this.uiTabPage3.Size = new System.Drawing.Size(719, 372);
            this.uiTabPage3.TabStop = true;
            this.uiTabPage3.Text = "General Statistics";
            // 
            // uiTabPage1
            // 
            this.uiTabPage1.Controls.Add(this._alertsViewer);
            this.uiTabPage1.ImageIndex = 3;
            this.uiTabPage1.Key = "AlertsTab";
            this.uiTabPage1.Location = new System.Drawing.Point(1, 23);
            this.uiTabPage1.Name = "uiTabPage1";
            this.uiTabPage1.Size = new System.Drawing.Size(719, 372);
            this.uiTabPage1.TabStop = true;
            this.uiTabPage1.Text = "Alerts";
            // 
            // _alertsViewer
            // 
            this._alertsViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._alertsViewer.Location = new System.Drawing.Point(0, 0);
            this._alertsViewer.Name = "_alertsViewer";
            this._alertsViewer.Size = new System.Drawing.Size(719, 372);
            this._alertsViewer.TabIndex = 0;
            // 
            // uiTabPage7
            // 
            this.uiTabPage7.Controls.Add(this._exceptionViewer);
            this.uiTabPage7.ImageIndex = 3;
            this.uiTabPage7.Key = "ExceptionDetailsTab";
            this.uiTabPage7.Location = new System.Drawing.Point(1, 23);
            this.uiTabPage7.Name = "uiTabPage7";
            this.uiTabPage7.Size = new System.Drawing.Size(719, 372);
            this.uiTabPage7.TabStop = true;
            this.uiTabPage7.Text = "Exception Details";
            // 
            // _exceptionViewer
            // 
            this._exceptionViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._exceptionViewer.Location = new System.Drawing.Point(0, 0);
            this._exceptionViewer.Name = "_exceptionViewer";
            this._exceptionViewer.Size = new System.Drawing.Size(719, 372);
            this._exceptionViewer.TabIndex = 0;
            // 
            // uiTabPage4
            // 
            this.uiTabPage4.Controls.Add(this._disposeCallStackViewer);
            this.uiTabPage4.ImageIndex = 2;
            this.uiTabPage4.Key = "DisposeCallStackTab";
            this.uiTabPage4.Location = new System.Drawing.Point(1, 23);
            this.uiTabPage4.Name = "uiTabPage4";
            this.uiTabPage4.Size = new System.Drawing.Size(719, 372);
            this.uiTabPage4.TabStop = true;
            this.uiTabPage4.Text = "Dispose Call Stack";
            // 
            // _disposeCallStackViewer
            // 
            this._disposeCallStackViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._disposeCallStackViewer.Location = new System.Drawing.Point(0, 0);
            this._disposeCallStackViewer.Name = "_disposeCallStackViewer";
            this._disposeCallStackViewer.Size = new System.Drawing.Size(719, 372);
            this._disposeCallStackViewer.TabIndex = 0;
            // 
            // ConnectionViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._mainTabs);
            this.Name = "ConnectionViewer";
            this.Size = new System.Drawing.Size(723, 398);
            ((System.ComponentModel.ISupportInitialize)(this._mainTabs)).EndInit();
            this._mainTabs.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this._dataReadStatisticsGroup.ResumeLayout(false);
            this._dataReadStatisticsGroup.PerformLayout();
            this.uiTabPage3.ResumeLayout(false);
            this.uiTabPage1.ResumeLayout(false);
            this.uiTabPage7.ResumeLayout(false);
            this.uiTabPage4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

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

        #endregion

        private System.Windows.Forms.ImageList _tabIcons;
        private Janus.Windows.UI.Tab.UITab _mainTabs;
        private Janus.Windows.UI.Tab.UITabPage uiTabPage3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox _isDisposedCheckBox;
        private LabelControl _numberOfUsagePeriodsLabel;
        private System.Windows.Forms.Label label9;
        private LabelControl _totalTimeLabel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private LabelControl _numberOfTransactionsLabel;
        private LabelControl _connectionNumberLabel;
        private LabelControl _databaseTypeLabel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label11;
        private LabelControl _queryExecutionTimeLabel;
        private System.Windows.Forms.Label label3;
        private LabelControl _numberOfRowsAffectedLabel;
        private System.Windows.Forms.GroupBox _dataReadStatisticsGroup;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private LabelControl _numberOfRowsReadLabel;
        private LabelControl _dataReadTimeLabel;
        private Janus.Windows.UI.Tab.UITabPage uiTabPage4;
        private StackTraceViewer _disposeCallStackViewer;
        private Janus.Windows.UI.Tab.UITabPage uiTabPage7;
        private ExceptionInfoViewer _exceptionViewer;
        private System.Windows.Forms.Label label2;
        private LabelControl _numberOfCommandsLabel;
        private Janus.Windows.UI.Tab.UITabPage uiTabPage1;
        private AlertsViewer _alertsViewer;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox _enlistedInDTCTransactionCheckBox;
    }
}
