namespace BRINENOR.Tools.OrmProfiler.Client.Forms
{
	partial class ProgressViewer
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
			this._taskCaptionLabel = new System.Windows.Forms.Label();
			this._taskLabel = new System.Windows.Forms.Label();
			this._taskProgressBar = new System.Windows.Forms.ProgressBar();
			this._subTaskCaptionLabel = new System.Windows.Forms.Label();
			this._subTaskLabel = new System.Windows.Forms.Label();
			this._subTaskProgressBar = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// _taskCaptionLabel
			// 
			this._taskCaptionLabel.AutoSize = true;
			this._taskCaptionLabel.Location = new System.Drawing.Point(9, 9);
			this._taskCaptionLabel.Name = "_taskCaptionLabel";
			this._taskCaptionLabel.Size = new System.Drawing.Size(34, 13);
			this._taskCaptionLabel.TabIndex = 0;
			this._taskCaptionLabel.Text = "Task:";
			// 
			// _taskLabel
			// 
			this._taskLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this._taskLabel.AutoEllipsis = true;
			this._taskLabel.Location = new System.Drawing.Point(70, 9);
			this._taskLabel.Name = "_taskLabel";
			this._taskLabel.Size = new System.Drawing.Size(362, 13);
			this._taskLabel.TabIndex = 1;
			// 
			// _taskProgressBar
			// 
			this._taskProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this._taskProgressBar.Location = new System.Drawing.Point(12, 28);
			this._taskProgressBar.Name = "_taskProgressBar";
			this._taskProgressBar.Size = new System.Drawing.Size(420, 20);
			this._taskProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this._taskProgressBar.TabIndex = 2;
			// 
			// _subTaskCaptionLabel
			// 
			this._subTaskCaptionLabel.AutoSize = true;
			this._subTaskCaptionLabel.Location = new System.Drawing.Point(9, 61);
			this._subTaskCaptionLabel.Name = "_subTaskCaptionLabel";
			this._subTaskCaptionLabel.Size = new System.Drawing.Size(50, 13);
			this._subTaskCaptionLabel.TabIndex = 3;
			this._subTaskCaptionLabel.Text = "Subtask:";
			// 
			// _subTaskLabel
			// 
			this._subTaskLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this._subTaskLabel.AutoEllipsis = true;
			this._subTaskLabel.Location = new System.Drawing.Point(70, 61);
			this._subTaskLabel.Name = "_subTaskLabel";
			this._subTaskLabel.Size = new System.Drawing.Size(362, 13);
			this._subTaskLabel.TabIndex = 4;
			// 
			// _subTaskProgressBar
			// 
			this._subTaskProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this._subTaskProgressBar.Location = new System.Drawing.Point(12, 80);
			this._subTaskProgressBar.Name = "_subTaskProgressBar";
			this._subTaskProgressBar.Size = new System.Drawing.Size(420, 20);
			this._subTaskProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this._subTaskProgressBar.TabIndex = 5;
			// 
			// ProgressViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(444, 114);
			this.ControlBox = false;
			this.Controls.Add(this._subTaskProgressBar);
			this.Controls.Add(this._subTaskLabel);
			this.Controls.Add(this._subTaskCaptionLabel);
			this.Controls.Add(this._taskProgressBar);
			this.Controls.Add(this._taskLabel);
			this.Controls.Add(this._taskCaptionLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ProgressViewer";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = string.Empty;
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label _taskCaptionLabel;
		private System.Windows.Forms.Label _taskLabel;
		private System.Windows.Forms.ProgressBar _taskProgressBar;
		private System.Windows.Forms.Label _subTaskCaptionLabel;
		private System.Windows.Forms.Label _subTaskLabel;
		private System.Windows.Forms.ProgressBar _subTaskProgressBar;
	}
}
