namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	partial class ExceptionInfoViewer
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
			this._textArea = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// _textArea
			// 
			this._textArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this._textArea.Location = new System.Drawing.Point(0, 0);
			this._textArea.MaxLength = 999999999;
			this._textArea.Multiline = true;
			this._textArea.Name = "_textArea";
			this._textArea.ReadOnly = true;
			this._textArea.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this._textArea.Size = new System.Drawing.Size(783, 474);
			this._textArea.TabIndex = 0;
			this._textArea.WordWrap = false;
			// 
			// ExceptionInfoViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._textArea);
			this.Name = "ExceptionInfoViewer";
			this.Size = new System.Drawing.Size(783, 474);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.TextBox _textArea;
	}
}
