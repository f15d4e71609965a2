using System;
using System.Windows.Forms;
using BRINENOR.Tools.OrmProfiler.Client.Classes;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis;
using BRINENOR.Tools.OrmProfiler.Client.Core.Filtering;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Forms
{
	/// <summary>
	/// Dialog which configures a new profiling run like a snapshot: per kind of settings (filtering, analysis) the user picks the
	/// snapshot's settings or the default settings, and can edit the picked ones. The dialog works on clones, so neither the snapshot
	/// nor the defaults are changed.
	/// </summary>
	public partial class ReprofileConfigurator : Form
	{
		#region Class Member Declarations
		private readonly Snapshot _toReprofile;
		private FilteringSettings _filteringSettingsToUse;
		private AnalysisSettings _analysisSettingsToUse;
		#endregion


		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="toReprofile">The snapshot to reprofile.</param>
		public ReprofileConfigurator(Snapshot toReprofile)
		{
			ArgumentVerifier.CantBeNull(toReprofile, "toReprofile");
			InitializeComponent();
			_toReprofile = toReprofile;
			_snapshotLabel.Text = string.Format("Starts a new profiling run like the snapshot recorded from {0} to {1}, with the settings chosen below.",
												toReprofile.StartedOn, toReprofile.EndedOn);
			bool snapshotHasFilteringSettings = toReprofile.SettingsForFiltering != null;
			_useSnapshotFilteringSettingsRadioButton.Enabled = snapshotHasFilteringSettings;
			_useSnapshotFilteringSettingsRadioButton.Checked = snapshotHasFilteringSettings;
			_useDefaultFilteringSettingsRadioButton.Checked = !snapshotHasFilteringSettings;
			bool snapshotHasAnalysisSettings = toReprofile.SettingsForAnalysis != null;
			_useSnapshotAnalysisSettingsRadioButton.Enabled = snapshotHasAnalysisSettings;
			_useSnapshotAnalysisSettingsRadioButton.Checked = snapshotHasAnalysisSettings;
			_useDefaultAnalysisSettingsRadioButton.Checked = !snapshotHasAnalysisSettings;
		}


		/// <summary>
		/// Takes a fresh clone of the filtering settings picked by the user. Earlier edits are dropped.
		/// </summary>
		private void SelectFilteringSettingsSource()
		{
			var source = _useSnapshotFilteringSettingsRadioButton.Checked ? _toReprofile.SettingsForFiltering : CoreStateSingleton.GetInstance().DefaultFilteringSettings;
			_filteringSettingsToUse = source.Clone();
		}


		/// <summary>
		/// Takes a fresh clone of the analysis settings picked by the user. Earlier edits are dropped.
		/// </summary>
		private void SelectAnalysisSettingsSource()
		{
			var source = _useSnapshotAnalysisSettingsRadioButton.Checked ? _toReprofile.SettingsForAnalysis : CoreStateSingleton.GetInstance().DefaultAnalysisSettings;
			_analysisSettingsToUse = source.Clone();
		}


		#region Event handlers
		private void _filteringSettingsRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// raised for the button which is unchecked and the one which is checked; only the latter counts.
			if(((RadioButton)sender).Checked)
			{
				SelectFilteringSettingsSource();
			}
		}

		private void _analysisSettingsRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if(((RadioButton)sender).Checked)
			{
				SelectAnalysisSettingsSource();
			}
		}

		private void _editFilteringSettingsButton_Click(object sender, EventArgs e)
		{
			GuiStateSingleton.GetInstance().GuiController.OpenFilteringSettingsInEditor(_filteringSettingsToUse, true);
		}

		private void _editAnalysisSettingsButton_Click(object sender, EventArgs e)
		{
			GuiStateSingleton.GetInstance().GuiController.OpenAnalysisSettingsInEditor(_analysisSettingsToUse);
		}

		private void _okButton_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void _cancelButton_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
		#endregion


		#region Class Property Declarations
		/// <summary>
		/// Gets the filtering settings to use for the new run: a clone, never the snapshot's or the default object itself.
		/// </summary>
		public FilteringSettings FilteringSettingsToUse
		{
			get { return _filteringSettingsToUse; }
		}

		/// <summary>
		/// Gets the analysis settings to use for the new run: a clone, never the snapshot's or the default object itself.
		/// </summary>
		public AnalysisSettings AnalysisSettingsToUse
		{
			get { return _analysisSettingsToUse; }
		}
		#endregion
	}
}
