namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	partial class DatabaseConnectionInfo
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this._invariantNameComboBox = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this._connectionStringTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(0, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(82, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Provider factory";
			// 
			// _invariantNameComboBox
			// 
			this._invariantNameComboBox.FormattingEnabled = true;
			this._invariantNameComboBox.Location = new System.Drawing.Point(88, 5);
			this._invariantNameComboBox.Name = "_invariantNameComboBox";
			this._invariantNameComboBox.Size = new System.Drawing.Size(210, 21);
			this._invariantNameComboBox.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(308, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(89, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Connection string";
			// 
			// _connectionStringTextBox
			// 
			this._connectionStringTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this._connectionStringTextBox.Location = new System.Drawing.Point(403, 6);
			this._connectionStringTextBox.Name = "_connectionStringTextBox";
			this._connectionStringTextBox.Size = new System.Drawing.Size(404, 20);
			this._connectionStringTextBox.TabIndex = 3;
			// 
			// DatabaseConnectionInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._connectionStringTextBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this._invariantNameComboBox);
			this.Controls.Add(this.label1);
			this.Name = "DatabaseConnectionInfo";
			this.Size = new System.Drawing.Size(810, 32);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox _invariantNameComboBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox _connectionStringTextBox;
	}
}
