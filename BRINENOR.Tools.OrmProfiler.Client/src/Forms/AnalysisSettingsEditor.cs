using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BRINENOR.Tools.OrmProfiler.Client.Classes;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Forms
{
	/// <summary>
	/// Editor to allow the user to tweak the analysis functions of an IAnalysisSettings instance (analysis settings or real-time analysis
	/// settings): enable/disable them and set their threshold.
	/// </summary>
	public partial class AnalysisSettingsEditor : Form
	{
		#region Class Member Declarations
		private IAnalysisSettings _tmpToEdit, _toEdit;
		private List<AnalysisFunctionDefinition> _analysisFunctionDefinitions;
		private AnalysisFunctionDefinition _selectedFunction;
		private bool _suppressEvents;
		#endregion


		/// <summary>
		/// CTor
		/// </summary>
		public AnalysisSettingsEditor()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Binds the specified settings to edit. All edits go to a clone, which is written into toEdit when the user clicks OK.
		/// </summary>
		/// <param name="toEdit">The settings to edit.</param>
		/// <param name="analysisFunctionDefinitions">The analysis function definitions of toEdit, in the order to show them.</param>
		public void BindData(IAnalysisSettings toEdit, List<AnalysisFunctionDefinition> analysisFunctionDefinitions)
		{
			ArgumentVerifier.CantBeNull(toEdit, "toEdit");
			ArgumentVerifier.CantBeNull(analysisFunctionDefinitions, "analysisFunctionDefinitions");
			_toEdit = toEdit;
			_tmpToEdit = toEdit.Clone();
			// a row index in the list box is an index into this list.
			_analysisFunctionDefinitions = analysisFunctionDefinitions;
			this.Text = "Edit " + toEdit.AnalysisSettingsDescription;
			_analysisFunctionsListBox.BeginUpdate();
			_analysisFunctionsListBox.Items.Clear();
			foreach(var definition in _analysisFunctionDefinitions)
			{
				_analysisFunctionsListBox.Items.Add(definition.DisplayName);
			}
			_analysisFunctionsListBox.EndUpdate();
			if(_analysisFunctionsListBox.Items.Count > 0)
			{
				_analysisFunctionsListBox.SetSelected(0, true);
			}
			else
			{
				HandleFunctionSelection();
			}
		}


		/// <summary>
		/// Shows the settings of the selected analysis function.
		/// </summary>
		private void HandleFunctionSelection()
		{
			if(_suppressEvents)
			{
				return;
			}
			int selectedIndex = _analysisFunctionsListBox.SelectedIndex;
			_selectedFunction = ((selectedIndex >= 0) && (selectedIndex < _analysisFunctionDefinitions.Count)) ? _analysisFunctionDefinitions[selectedIndex] : null;
			_settingsGroupBox.Enabled = _selectedFunction != null;
			_inputGroupBox.Visible = false;
			if(_selectedFunction == null)
			{
				return;
			}
			_suppressEvents = true;
			_nameTextBox.Text = _selectedFunction.DisplayName;
			_descriptionTextBox.Text = _selectedFunction.Description;
			_isEnabledCheckBox.Checked = _selectedFunction.GetEnabledFunc(_tmpToEdit);
			switch(_selectedFunction.InputKind)
			{
				case AnalysisFunctionInputKind.DoubleTypedValue:
				case AnalysisFunctionInputKind.Int32TypedValue:
					_inputGroupBox.Visible = true;
					_thresholdNumericUpDown.DecimalPlaces = (_selectedFunction.InputKind == AnalysisFunctionInputKind.DoubleTypedValue) ? 2 : 0;
					decimal currentValue = Convert.ToDecimal(_selectedFunction.GetAnalysisFunctionInputFunc(_tmpToEdit));
					_thresholdNumericUpDown.Value = Math.Max(_thresholdNumericUpDown.Minimum, Math.Min(_thresholdNumericUpDown.Maximum, currentValue));
					break;
			}
			_suppressEvents = false;
		}


		/// <summary>
		/// Stores the enabled flag of the selected function in the clone and repaints its row.
		/// </summary>
		private void HandleIsEnabledCheckChanged()
		{
			if(_suppressEvents || _selectedFunction == null)
			{
				return;
			}
			_selectedFunction.SetEnabledFunc(_tmpToEdit, _isEnabledCheckBox.Checked);
			_analysisFunctionsListBox.Invalidate(_analysisFunctionsListBox.GetItemRectangle(_analysisFunctionsListBox.SelectedIndex));
		}


		/// <summary>
		/// Stores the threshold of the selected function in the clone, as the type its setter expects.
		/// </summary>
		private void HandleThresholdChanged()
		{
			if(_suppressEvents || _selectedFunction == null)
			{
				return;
			}
			switch(_selectedFunction.InputKind)
			{
				case AnalysisFunctionInputKind.DoubleTypedValue:
					_selectedFunction.SetAnalysisFunctionInputFunc(_tmpToEdit, Convert.ToDouble(_thresholdNumericUpDown.Value));
					break;
				case AnalysisFunctionInputKind.Int32TypedValue:
					_selectedFunction.SetAnalysisFunctionInputFunc(_tmpToEdit, Convert.ToInt32(_thresholdNumericUpDown.Value));
					break;
			}
		}


		/// <summary>
		/// Copies the values of every analysis function from the clone into the edited object.
		/// </summary>
		private void UpdateRealEditedObject()
		{
			foreach(var definition in _analysisFunctionDefinitions)
			{
				definition.SetEnabledFunc(_toEdit, definition.GetEnabledFunc(_tmpToEdit));
				switch(definition.InputKind)
				{
					case AnalysisFunctionInputKind.DoubleTypedValue:
					case AnalysisFunctionInputKind.Int32TypedValue:
						definition.SetAnalysisFunctionInputFunc(_toEdit, definition.GetAnalysisFunctionInputFunc(_tmpToEdit));
						break;
				}
			}
		}


		/// <summary>
		/// Toggles the enabled flag of the function double clicked on.
		/// </summary>
		/// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
		private void HandleListItemDoubleClick(MouseEventArgs e)
		{
			if(e.Button != MouseButtons.Left)
			{
				return;
			}
			int indexOfClickedItem = _analysisFunctionsListBox.IndexFromPoint(e.Location);
			if((indexOfClickedItem < 0) || (indexOfClickedItem >= _analysisFunctionDefinitions.Count))
			{
				return;
			}
			_analysisFunctionsListBox.SelectedIndex = indexOfClickedItem;
			_isEnabledCheckBox.Checked = !_isEnabledCheckBox.Checked;
		}


		#region Event handlers
		private void _analysisFunctionsListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleFunctionSelection();
		}

		private void _analysisFunctionsListBox_DrawItem(object sender, DrawItemEventArgs e)
		{
			if((e.Index < 0) || (e.Index >= _analysisFunctionDefinitions.Count))
			{
				return;
			}
			var definition = _analysisFunctionDefinitions[e.Index];
			// the enabled state is read from the clone, so unsaved toggles show in the list.
			GuiUtils.DrawListBoxItem(e, definition.DisplayName, definition.GetEnabledFunc(_tmpToEdit), _analysisFunctionsListBox.Font);
		}

		private void _analysisFunctionsListBox_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			HandleListItemDoubleClick(e);
		}

		private void _isEnabledCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			HandleIsEnabledCheckChanged();
		}

		private void _thresholdNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			HandleThresholdChanged();
		}

		private void _okButton_Click(object sender, EventArgs e)
		{
			// commits a value typed in the up/down box which hasn't been validated yet.
			this.ValidateChildren();
			UpdateRealEditedObject();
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
