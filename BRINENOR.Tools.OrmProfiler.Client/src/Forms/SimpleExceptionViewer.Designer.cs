namespace BRINENOR.Tools.OrmProfiler.Client.Forms
{
	partial class SimpleExceptionViewer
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
			this.label1 = new System.Windows.Forms.Label();
			this._messageTextBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this._detailsTextBox = new System.Windows.Forms.TextBox();
			this._copyToClipboardButton = new System.Windows.Forms.Button();
			this._closeButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(50, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Message";
			// 
			// _messageTextBox
			// 
			this._messageTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this._messageTextBox.Location = new System.Drawing.Point(12, 25);
			this._messageTextBox.Multiline = true;
			this._messageTextBox.Name = "_messageTextBox";
			this._messageTextBox.ReadOnly = true;
			this._messageTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this._messageTextBox.Size = new System.Drawing.Size(660, 50);
			this._messageTextBox.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(9, 84);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(39, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Details";
			// 
			// _detailsTextBox
			// 
			this._detailsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this._detailsTextBox.Font = new System.Drawing.Font("Courier New", 8.25F);
			this._detailsTextBox.Location = new System.Drawing.Point(12, 100);
			this._detailsTextBox.MaxLength = 0;
			this._detailsTextBox.Multiline = true;
			this._detailsTextBox.Name = "_detailsTextBox";
			this._detailsTextBox.ReadOnly = true;
			this._detailsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this._detailsTextBox.Size = new System.Drawing.Size(660, 292);
			this._detailsTextBox.TabIndex = 3;
			this._detailsTextBox.WordWrap = false;
			// 
			// _copyToClipboardButton
			// 
			this._copyToClipboardButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._copyToClipboardButton.Location = new System.Drawing.Point(12, 402);
			this._copyToClipboardButton.Name = "_copyToClipboardButton";
			this._copyToClipboardButton.Size = new System.Drawing.Size(136, 23);
			this._copyToClipboardButton.TabIndex = 4;
			this._copyToClipboardButton.Text = "Copy to clipboard";
			this._copyToClipboardButton.UseVisualStyleBackColor = true;
			this._copyToClipboardButton.Click += new System.EventHandler(this._copyToClipboardButton_Click);
			// 
			// _closeButton
			// 
			this._closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._closeButton.Location = new System.Drawing.Point(597, 402);
			this._closeButton.Name = "_closeButton";
			this._closeButton.Size = new System.Drawing.Size(75, 23);
			this._closeButton.TabIndex = 0;
			this._closeButton.Text = "Close";
			this._closeButton.UseVisualStyleBackColor = true;
			this._closeButton.Click += new System.EventHandler(this._closeButton_Click);
			// 
			// SimpleExceptionViewer
			// 
			this.AcceptButton = this._closeButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._closeButton;
			this.ClientSize = new System.Drawing.Size(684, 437);
			this.Controls.Add(this._closeButton);
			this.Controls.Add(this._copyToClipboardButton);
			this.Controls.Add(this._detailsTextBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this._messageTextBox);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "SimpleExceptionViewer";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Exception";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox _messageTextBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox _detailsTextBox;
		private System.Windows.Forms.Button _copyToClipboardButton;
		private System.Windows.Forms.Button _closeButton;
	}
}
