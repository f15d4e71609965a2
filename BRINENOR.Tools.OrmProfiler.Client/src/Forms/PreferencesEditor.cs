using System;
using System.Windows.Forms;
using BRINENOR.Tools.OrmProfiler.Client.Core;

namespace BRINENOR.Tools.OrmProfiler.Client.Forms
{
	/// <summary>
	/// Editor for the user preferences. The user edits a clone of the preferences in a property grid; the values are copied into the
	/// preferences of the core state when the user clicks OK. Saving them is up to the caller.
	/// </summary>
	public partial class PreferencesEditor : Form
	{
		#region Class Member Declarations
		private readonly UserPreferences _preferencesToEdit;
		#endregion


		/// <summary>
		/// CTor
		/// </summary>
		public PreferencesEditor()
		{
			InitializeComponent();
			_preferencesToEdit = CoreStateSingleton.GetInstance().Preferences.Clone();
			_preferencesGrid.SelectedObject = _preferencesToEdit;
		}


		#region Event handlers
		private void _okButton_Click(object sender, EventArgs e)
		{
			CoreStateSingleton.GetInstance().Preferences.Update(_preferencesToEdit);
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void _cancelButton_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
		#endregion
	}
}
