namespace BRINENOR.Tools.OrmProfiler.Client.Forms
{
	partial class AnalysisSettingsEditor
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
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this._analysisFunctionsListBox = new System.Windows.Forms.ListBox();
			this._settingsGroupBox = new System.Windows.Forms.GroupBox();
			this._inputGroupBox = new System.Windows.Forms.GroupBox();
			this._thresholdNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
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
			this._inputGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._thresholdNumericUpDown)).BeginInit();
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
			this.splitContainer1.Size = new System.Drawing.Size(711, 329);
			this.splitContainer1.SplitterDistance = 273;
			this.splitContainer1.TabIndex = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this._analysisFunctionsListBox);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(273, 329);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Available analysis functions";
			// 
			// _analysisFunctionsListBox
			// 
			this._analysisFunctionsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._analysisFunctionsListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this._analysisFunctionsListBox.FormattingEnabled = true;
			this._analysisFunctionsListBox.IntegralHeight = false;
			this._analysisFunctionsListBox.Location = new System.Drawing.Point(3, 16);
			this._analysisFunctionsListBox.Name = "_analysisFunctionsListBox";
			this._analysisFunctionsListBox.Size = new System.Drawing.Size(267, 310);
			this._analysisFunctionsListBox.TabIndex = 0;
			this._analysisFunctionsListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this._analysisFunctionsListBox_DrawItem);
			this._analysisFunctionsListBox.SelectedIndexChanged += new System.EventHandler(this._analysisFunctionsListBox_SelectedIndexChanged);
			this._analysisFunctionsListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this._analysisFunctionsListBox_MouseDoubleClick);
			// 
			// _settingsGroupBox
			// 
			this._settingsGroupBox.Controls.Add(this._inputGroupBox);
			this._settingsGroupBox.Controls.Add(this._nameTextBox);
			this._settingsGroupBox.Controls.Add(this._descriptionTextBox);
			this._settingsGroupBox.Controls.Add(this.label2);
			this._settingsGroupBox.Controls.Add(this.label1);
			this._settingsGroupBox.Controls.Add(this._isEnabledCheckBox);
			this._settingsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._settingsGroupBox.Location = new System.Drawing.Point(0, 0);
			this._settingsGroupBox.Name = "_settingsGroupBox";
			this._settingsGroupBox.Size = new System.Drawing.Size(434, 329);
			this._settingsGroupBox.TabIndex = 0;
			this._settingsGroupBox.TabStop = false;
			this._settingsGroupBox.Text = "Settings for selected analysis function";
			// 
			// _inputGroupBox
			// 
			this._inputGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this._inputGroupBox.Controls.Add(this._thresholdNumericUpDown);
			this._inputGroupBox.Controls.Add(this.label3);
			this._inputGroupBox.Location = new System.Drawing.Point(11, 193);
			this._inputGroupBox.Name = "_inputGroupBox";
			this._inputGroupBox.Size = new System.Drawing.Size(414, 55);
			this._inputGroupBox.TabIndex = 3;
			this._inputGroupBox.TabStop = false;
			this._inputGroupBox.Text = "Analysis function input parameter";
			this._inputGroupBox.Visible = false;
			// 
			// _thresholdNumericUpDown
			// 
			this._thresholdNumericUpDown.Location = new System.Drawing.Point(74, 21);
			this._thresholdNumericUpDown.Maximum = new decimal(new int[] {
			2147483647,
			0,
			0,
			0});
			this._thresholdNumericUpDown.Name = "_thresholdNumericUpDown";
			this._thresholdNumericUpDown.Size = new System.Drawing.Size(120, 20);
			this._thresholdNumericUpDown.TabIndex = 1;
			this._thresholdNumericUpDown.ThousandsSeparator = true;
			this._thresholdNumericUpDown.ValueChanged += new System.EventHandler(this._thresholdNumericUpDown_ValueChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 23);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(54, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Threshold";
			// 
			// _nameTextBox
			// 
			this._nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this._nameTextBox.Location = new System.Drawing.Point(74, 19);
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
			this._descriptionTextBox.Multiline = true;
			this._descriptionTextBox.Name = "_descriptionTextBox";
			this._descriptionTextBox.ReadOnly = true;
			this._descriptionTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this._descriptionTextBox.Size = new System.Drawing.Size(351, 119);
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
			this._okButton.Location = new System.Drawing.Point(280, 350);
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
			this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._cancelButton.Location = new System.Drawing.Point(361, 350);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new System.Drawing.Size(75, 23);
			this._cancelButton.TabIndex = 2;
			this._cancelButton.Text = "Cancel";
			this._cancelButton.UseVisualStyleBackColor = true;
			this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
			// 
			// AnalysisSettingsEditor
			// 
			this.AcceptButton = this._okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._cancelButton;
			this.ClientSize = new System.Drawing.Size(717, 385);
			this.Controls.Add(this._cancelButton);
			this.Controls.Add(this._okButton);
			this.Controls.Add(this.splitContainer1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "AnalysisSettingsEditor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Analysis Settings";
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this._settingsGroupBox.ResumeLayout(false);
			this._settingsGroupBox.PerformLayout();
			this._inputGroupBox.ResumeLayout(false);
			this._inputGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._thresholdNumericUpDown)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListBox _analysisFunctionsListBox;
		private System.Windows.Forms.GroupBox _settingsGroupBox;
		private System.Windows.Forms.GroupBox _inputGroupBox;
		private System.Windows.Forms.NumericUpDown _thresholdNumericUpDown;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox _nameTextBox;
		private System.Windows.Forms.TextBox _descriptionTextBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox _isEnabledCheckBox;
		private System.Windows.Forms.Button _okButton;
		private System.Windows.Forms.Button _cancelButton;
	}
}
