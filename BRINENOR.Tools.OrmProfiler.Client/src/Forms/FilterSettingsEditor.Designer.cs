namespace BRINENOR.Tools.OrmProfiler.Client.Forms
{
	partial class FilterSettingsEditor
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterSettingsEditor));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this._filterDefinitionsListBox = new System.Windows.Forms.ListBox();
			this._settingsGroupBox = new System.Windows.Forms.GroupBox();
			this._singleEnumGroupBox = new System.Windows.Forms.GroupBox();
			this._singleEnumComboBox = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this._multiEnumGroupBox = new System.Windows.Forms.GroupBox();
			this._multiEnumListBox = new System.Windows.Forms.ListBox();
			this.notePanel1 = new DevExpress.Utils.Frames.NotePanel();
			this._multiFragmentGroupBox = new System.Windows.Forms.GroupBox();
			this.notePanel2 = new DevExpress.Utils.Frames.NotePanel();
			this._multiFragmentTextBox = new System.Windows.Forms.TextBox();
			this._singleFragmentGroup = new System.Windows.Forms.GroupBox();
			this._singleFragmentTextBox = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this._nameTextBox = new System.Windows.Forms.TextBox();
			this._descriptionTextBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this._isEnabledCheckBox = new System.Windows.Forms.CheckBox();
			this._okButton = new System.Windows.Forms.Button();
			this._cancelButton = new System.Windows.Forms.Button();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this._settingsGroupBox.SuspendLayout();
			this._singleEnumGroupBox.SuspendLayout();
			this._multiEnumGroupBox.SuspendLayout();
			this._multiFragmentGroupBox.SuspendLayout();
			this._singleFragmentGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.Location = new System.Drawing.Point(3, 3);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this._settingsGroupBox);
			this.splitContainer1.Size = new System.Drawing.Size(711, 429);
			this.splitContainer1.SplitterDistance = 273;
			this.splitContainer1.TabIndex = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this._filterDefinitionsListBox);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(273, 429);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Available filters";
			// 
			// _filterDefinitionsListBox
			// 
			this._filterDefinitionsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._filterDefinitionsListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this._filterDefinitionsListBox.FormattingEnabled = true;
			this._filterDefinitionsListBox.IntegralHeight = false;
			this._filterDefinitionsListBox.Location = new System.Drawing.Point(3, 16);
			this._filterDefinitionsListBox.Name = "_filterDefinitionsListBox";
			this._filterDefinitionsListBox.Size = new System.Drawing.Size(267, 410);
			this._filterDefinitionsListBox.TabIndex = 0;
			this._filterDefinitionsListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this._filterDefinitionsListBox_DrawItem);
			this._filterDefinitionsListBox.SelectedIndexChanged += new System.EventHandler(this._filterDefinitionsListBox_SelectedIndexChanged);
			this._filterDefinitionsListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this._filterDefinitionsListBox_MouseDoubleClick);
			// 
			// _settingsGroupBox
			// 
			this._settingsGroupBox.Controls.Add(this._singleEnumGroupBox);
			this._settingsGroupBox.Controls.Add(this._multiEnumGroupBox);
			this._settingsGroupBox.Controls.Add(this._multiFragmentGroupBox);
			this._settingsGroupBox.Controls.Add(this._singleFragmentGroup);
			this._settingsGroupBox.Controls.Add(this._nameTextBox);
			this._settingsGroupBox.Controls.Add(this._descriptionTextBox);
			this._settingsGroupBox.Controls.Add(this.label2);
			this._settingsGroupBox.Controls.Add(this.label1);
			this._settingsGroupBox.Controls.Add(this._isEnabledCheckBox);
			this._settingsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._settingsGroupBox.Location = new System.Drawing.Point(0, 0);
			this._settingsGroupBox.Name = "_settingsGroupBox";
			this._settingsGroupBox.Size = new System.Drawing.Size(434, 429);
			this._settingsGroupBox.TabIndex = 0;
			this._settingsGroupBox.TabStop = false;
			this._settingsGroupBox.Text = "Settings for selected filter";
			// 
			// _singleEnumGroupBox
			// 
			this._singleEnumGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._singleEnumGroupBox.Controls.Add(this._singleEnumComboBox);
			this._singleEnumGroupBox.Controls.Add(this.label3);
			this._singleEnumGroupBox.Location = new System.Drawing.Point(11, 163);
			this._singleEnumGroupBox.Name = "_singleEnumGroupBox";
			this._singleEnumGroupBox.Size = new System.Drawing.Size(414, 255);
			this._singleEnumGroupBox.TabIndex = 17;
			this._singleEnumGroupBox.TabStop = false;
			this._singleEnumGroupBox.Text = "Filter input parameter";
			this._singleEnumGroupBox.Visible = false;
			// 
			// _singleEnumComboBox
			// 
			this._singleEnumComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this._singleEnumComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._singleEnumComboBox.FormattingEnabled = true;
			this._singleEnumComboBox.Location = new System.Drawing.Point(63, 20);
			this._singleEnumComboBox.Name = "_singleEnumComboBox";
			this._singleEnumComboBox.Size = new System.Drawing.Size(345, 21);
			this._singleEnumComboBox.TabIndex = 1;
			this._singleEnumComboBox.SelectedIndexChanged += new System.EventHandler(this._singleEnumComboBox_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 23);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(44, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Filter on";
			// 
			// _multiEnumGroupBox
			// 
			this._multiEnumGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._multiEnumGroupBox.Controls.Add(this._multiEnumListBox);
			this._multiEnumGroupBox.Controls.Add(this.notePanel1);
			this._multiEnumGroupBox.Location = new System.Drawing.Point(11, 163);
			this._multiEnumGroupBox.Name = "_multiEnumGroupBox";
			this._multiEnumGroupBox.Size = new System.Drawing.Size(414, 255);
			this._multiEnumGroupBox.TabIndex = 4;
			this._multiEnumGroupBox.TabStop = false;
			this._multiEnumGroupBox.Text = "Filter input parameters";
			this._multiEnumGroupBox.Visible = false;
			// 
			// _multiEnumListBox
			// 
			this._multiEnumListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._multiEnumListBox.FormattingEnabled = true;
			this._multiEnumListBox.IntegralHeight = false;
			this._multiEnumListBox.Location = new System.Drawing.Point(6, 19);
			this._multiEnumListBox.Name = "_multiEnumListBox";
			this._multiEnumListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
			this._multiEnumListBox.Size = new System.Drawing.Size(402, 200);
			this._multiEnumListBox.TabIndex = 16;
			this._multiEnumListBox.SelectedIndexChanged += new System.EventHandler(this._multiEnumListBox_SelectedIndexChanged);
			// 
			// notePanel1
			// 
			this.notePanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.notePanel1.ArrowImage = ((System.Drawing.Image)(resources.GetObject("notePanel1.ArrowImage")));
			this.notePanel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.notePanel1.ForeColor = System.Drawing.Color.Black;
			this.notePanel1.Location = new System.Drawing.Point(6, 223);
			this.notePanel1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.notePanel1.LookAndFeel.UseWindowsXPTheme = true;
			this.notePanel1.Name = "notePanel1";
			this.notePanel1.Size = new System.Drawing.Size(402, 26);
			this.notePanel1.TabIndex = 15;
			this.notePanel1.TabStop = false;
			this.notePanel1.Text = "Select one or more values holding Control or Shift";
			// 
			// _multiFragmentGroupBox
			// 
			this._multiFragmentGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._multiFragmentGroupBox.Controls.Add(this.notePanel2);
			this._multiFragmentGroupBox.Controls.Add(this._multiFragmentTextBox);
			this._multiFragmentGroupBox.Location = new System.Drawing.Point(11, 163);
			this._multiFragmentGroupBox.Name = "_multiFragmentGroupBox";
			this._multiFragmentGroupBox.Size = new System.Drawing.Size(414, 255);
			this._multiFragmentGroupBox.TabIndex = 3;
			this._multiFragmentGroupBox.TabStop = false;
			this._multiFragmentGroupBox.Text = "Filter input parameters";
			this._multiFragmentGroupBox.Visible = false;
			// 
			// notePanel2
			// 
			this.notePanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.notePanel2.ArrowImage = ((System.Drawing.Image)(resources.GetObject("notePanel2.ArrowImage")));
			this.notePanel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.notePanel2.ForeColor = System.Drawing.Color.Black;
			this.notePanel2.Location = new System.Drawing.Point(6, 223);
			this.notePanel2.LookAndFeel.UseDefaultLookAndFeel = false;
			this.notePanel2.LookAndFeel.UseWindowsXPTheme = true;
			this.notePanel2.Name = "notePanel2";
			this.notePanel2.Size = new System.Drawing.Size(402, 26);
			this.notePanel2.TabIndex = 14;
			this.notePanel2.TabStop = false;
			this.notePanel2.Text = "Place each value on a separate line";
			// 
			// _multiFragmentTextBox
			// 
			this._multiFragmentTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._multiFragmentTextBox.Location = new System.Drawing.Point(6, 19);
			this._multiFragmentTextBox.MaxLength = 99999999;
			this._multiFragmentTextBox.Multiline = true;
			this._multiFragmentTextBox.Name = "_multiFragmentTextBox";
			this._multiFragmentTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this._multiFragmentTextBox.Size = new System.Drawing.Size(402, 200);
			this._multiFragmentTextBox.TabIndex = 2;
			this._multiFragmentTextBox.Validated += new System.EventHandler(this._multiFragmentTextBox_Validated);
			// 
			// _singleFragmentGroup
			// 
			this._singleFragmentGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._singleFragmentGroup.Controls.Add(this._singleFragmentTextBox);
			this._singleFragmentGroup.Controls.Add(this.label4);
			this._singleFragmentGroup.Location = new System.Drawing.Point(11, 163);
			this._singleFragmentGroup.Name = "_singleFragmentGroup";
			this._singleFragmentGroup.Size = new System.Drawing.Size(414, 255);
			this._singleFragmentGroup.TabIndex = 1;
			this._singleFragmentGroup.TabStop = false;
			this._singleFragmentGroup.Text = "Filter input parameter";
			this._singleFragmentGroup.Visible = false;
			// 
			// _singleFragmentTextBox
			// 
			this._singleFragmentTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this._singleFragmentTextBox.Location = new System.Drawing.Point(63, 20);
			this._singleFragmentTextBox.Name = "_singleFragmentTextBox";
			this._singleFragmentTextBox.Size = new System.Drawing.Size(345, 20);
			this._singleFragmentTextBox.TabIndex = 2;
			this._singleFragmentTextBox.TextChanged += new System.EventHandler(this._singleFragmentTextBox_TextChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(6, 23);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(44, 13);
			this.label4.TabIndex = 1;
			this.label4.Text = "Filter on";
			// 
			// _nameTextBox
			// 
			this._nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._nameTextBox.Location = new System.Drawing.Point(74, 19);
			this._nameTextBox.MaxLength = 99999999;
			this._nameTextBox.Name = "_nameTextBox";
			this._nameTextBox.ReadOnly = true;
			this._nameTextBox.Size = new System.Drawing.Size(351, 20);
			this._nameTextBox.TabIndex = 2;
			// 
			// _descriptionTextBox
			// 
			this._descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this._descriptionTextBox.Location = new System.Drawing.Point(74, 68);
			this._descriptionTextBox.MaxLength = 99999999;
			this._descriptionTextBox.Multiline = true;
			this._descriptionTextBox.Name = "_descriptionTextBox";
			this._descriptionTextBox.ReadOnly = true;
			this._descriptionTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this._descriptionTextBox.Size = new System.Drawing.Size(351, 89);
			this._descriptionTextBox.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 22);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(35, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Name";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 71);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Description";
			// 
			// _isEnabledCheckBox
			// 
			this._isEnabledCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._isEnabledCheckBox.Location = new System.Drawing.Point(7, 45);
			this._isEnabledCheckBox.Name = "_isEnabledCheckBox";
			this._isEnabledCheckBox.Size = new System.Drawing.Size(86, 17);
			this._isEnabledCheckBox.TabIndex = 0;
			this._isEnabledCheckBox.Text = "Is Enabled";
			this._isEnabledCheckBox.UseVisualStyleBackColor = true;
			this._isEnabledCheckBox.CheckedChanged += new System.EventHandler(this._isEnabledCheckBox_CheckedChanged);
			// 
			// _okButton
			// 
			this._okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this._okButton.Location = new System.Drawing.Point(280, 450);
			this._okButton.Name = "_okButton";
			this._okButton.Size = new System.Drawing.Size(75, 23);
			this._okButton.TabIndex = 1;
			this._okButton.Text = "OK";
			this._okButton.UseVisualStyleBackColor = true;
			this._okButton.Click += new System.EventHandler(this._okButton_Click);
			// 
			// _cancelButton
			// 
			this._cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this._cancelButton.Location = new System.Drawing.Point(361, 450);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new System.Drawing.Size(75, 23);
			this._cancelButton.TabIndex = 2;
			this._cancelButton.Text = "Cancel";
			this._cancelButton.UseVisualStyleBackColor = true;
			this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
			// 
			// FilterSettingsEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(717, 485);
			this.Controls.Add(this._cancelButton);
			this.Controls.Add(this._okButton);
			this.Controls.Add(this.splitContainer1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FilterSettingsEditor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Filter Settings";
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this._settingsGroupBox.ResumeLayout(false);
			this._settingsGroupBox.PerformLayout();
			this._singleEnumGroupBox.ResumeLayout(false);
			this._singleEnumGroupBox.PerformLayout();
			this._multiEnumGroupBox.ResumeLayout(false);
			this._multiFragmentGroupBox.ResumeLayout(false);
			this._multiFragmentGroupBox.PerformLayout();
			this._singleFragmentGroup.ResumeLayout(false);
			this._singleFragmentGroup.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox _settingsGroupBox;
		private System.Windows.Forms.CheckBox _isEnabledCheckBox;
		private System.Windows.Forms.TextBox _descriptionTextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox _multiFragmentGroupBox;
		private DevExpress.Utils.Frames.NotePanel notePanel2;
		private System.Windows.Forms.TextBox _multiFragmentTextBox;
		private System.Windows.Forms.TextBox _nameTextBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox _multiEnumGroupBox;
		private System.Windows.Forms.ListBox _multiEnumListBox;
		private DevExpress.Utils.Frames.NotePanel notePanel1;
		private System.Windows.Forms.GroupBox _singleEnumGroupBox;
		private System.Windows.Forms.ComboBox _singleEnumComboBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox _singleFragmentGroup;
		private System.Windows.Forms.TextBox _singleFragmentTextBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button _okButton;
		private System.Windows.Forms.Button _cancelButton;
		private System.Windows.Forms.ListBox _filterDefinitionsListBox;
	}
}
