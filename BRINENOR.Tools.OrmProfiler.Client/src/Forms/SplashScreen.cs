/*
 * Borderless, centered splash window showing a logo above a read-only status line, whose text
 * SetDescription can update from any thread.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BRINENOR.Tools.OrmProfiler.Client.Forms
{
	/// <summary>
	/// Form used as a splash screen for the client.
	/// </summary>
	internal class SplashScreen : System.Windows.Forms.Form
	{
		#region Class Member Declarations

		private PictureBox _mainPictureBox;
		private TextBox _descriptionTextBox;

		private System.ComponentModel.Container components = null;

		#endregion


		/// <summary>
		/// CTor
		/// </summary>
		public SplashScreen()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Sets the status description.
		/// </summary>
		/// <param name="description">The description.</param>
		internal void SetDescription(string description)
		{
			// When called from a thread other than the one that created the text box, the update
			// is marshaled through Invoke, which waits until the UI thread has run the anonymous
			// callback; otherwise the text is set directly.
			if (this._descriptionTextBox.InvokeRequired)
			{
				SetTextCallback callback = delegate(string text)
				{
					this._descriptionTextBox.Text = text;
				};
				_descriptionTextBox.Invoke(callback, new object[] { description });
			}
			else
			{
				this._descriptionTextBox.Text = description;
			}
		}


		#region Class Dispose Code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreen));
			this._mainPictureBox = new System.Windows.Forms.PictureBox();
			this._descriptionTextBox = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this._mainPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// _mainPictureBox
			// 
			this._mainPictureBox.BackColor = System.Drawing.Color.White;
			this._mainPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._mainPictureBox.Image = global::BRINENOR.Tools.OrmProfiler.Client.Properties.Resources.ORMProfiler_logo_15;
			this._mainPictureBox.Location = new System.Drawing.Point(0, 0);
			this._mainPictureBox.Margin = new System.Windows.Forms.Padding(0);
			this._mainPictureBox.Name = "_mainPictureBox";
			this._mainPictureBox.Size = new System.Drawing.Size(534, 248);
			this._mainPictureBox.TabIndex = 0;
			this._mainPictureBox.TabStop = false;
			// 
			// _descriptionTextBox
			// 
			this._descriptionTextBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(193)), ((System.Byte)(151)), ((System.Byte)(31)));
			this._descriptionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._descriptionTextBox.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._descriptionTextBox.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(231)), ((System.Byte)(246)), ((System.Byte)(251)));
			this._descriptionTextBox.Location = new System.Drawing.Point(0, 248);
			this._descriptionTextBox.Name = "_descriptionTextBox";
			this._descriptionTextBox.ReadOnly = true;
			this._descriptionTextBox.Size = new System.Drawing.Size(534, 20);
			this._descriptionTextBox.TabIndex = 1;
			this._descriptionTextBox.TabStop = false;
			// 
			// SplashScreen
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(534, 268);
			this.ControlBox = false;
			this.Controls.Add(this._mainPictureBox);
			this.Controls.Add(this._descriptionTextBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SplashScreen";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SplashScreen";
			((System.ComponentModel.ISupportInitialize)(this._mainPictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Delegate declaration for setting current query text with.
		/// <summary>
		/// Delegate type for the callback that SetDescription passes to Invoke.
		/// </summary>
		private delegate void SetTextCallback(string text);
		#endregion
	}
}
