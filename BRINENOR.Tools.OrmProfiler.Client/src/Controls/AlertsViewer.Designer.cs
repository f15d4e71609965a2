namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	partial class AlertsViewer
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
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this._alertsBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this._alertGridView = new System.Windows.Forms.DataGridView();
			this.typeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.descriptionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this._alertsBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._alertGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// _alertsBindingSource
			// 
			this._alertsBindingSource.AllowNew = false;
			this._alertsBindingSource.DataSource = typeof(BRINENOR.Tools.OrmProfiler.Client.Core.Analysis.AlertBase);
			// 
			// _alertGridView
			// 
			this._alertGridView.AutoGenerateColumns = false;
			this._alertGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this._alertGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this._alertGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this._alertGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.typeDataGridViewTextBoxColumn,
            this.descriptionDataGridViewTextBoxColumn});
			this._alertGridView.DataSource = this._alertsBindingSource;
			this._alertGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._alertGridView.Location = new System.Drawing.Point(0, 0);
			this._alertGridView.MultiSelect = false;
			this._alertGridView.Name = "_alertGridView";
			this._alertGridView.ReadOnly = true;
			this._alertGridView.RowHeadersWidth = 25;
			this._alertGridView.Size = new System.Drawing.Size(754, 285);
			this._alertGridView.TabIndex = 0;
			// 
			// typeDataGridViewTextBoxColumn
			// 
			this.typeDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.typeDataGridViewTextBoxColumn.DataPropertyName = "Type";
			this.typeDataGridViewTextBoxColumn.HeaderText = "Type";
			this.typeDataGridViewTextBoxColumn.Name = "typeDataGridViewTextBoxColumn";
			this.typeDataGridViewTextBoxColumn.ReadOnly = true;
			this.typeDataGridViewTextBoxColumn.Width = 56;
			// 
			// descriptionDataGridViewTextBoxColumn
			// 
			this.descriptionDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.descriptionDataGridViewTextBoxColumn.DataPropertyName = "Description";
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.descriptionDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle1;
			this.descriptionDataGridViewTextBoxColumn.HeaderText = "Description";
			this.descriptionDataGridViewTextBoxColumn.Name = "descriptionDataGridViewTextBoxColumn";
			this.descriptionDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// AlertsViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._alertGridView);
			this.Name = "AlertsViewer";
			this.Size = new System.Drawing.Size(754, 285);
			((System.ComponentModel.ISupportInitialize)(this._alertsBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._alertGridView)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.BindingSource _alertsBindingSource;
		private System.Windows.Forms.DataGridView _alertGridView;
		private System.Windows.Forms.DataGridViewTextBoxColumn typeDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn descriptionDataGridViewTextBoxColumn;
	}
}
