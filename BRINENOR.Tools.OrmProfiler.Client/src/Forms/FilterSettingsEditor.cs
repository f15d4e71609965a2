/*
 * Edits the filters of a FilteringSettings instance in a dialog. BindData clones the settings,
 * lists every filter definition sorted by display name and selects the first one. Each control
 * edits only the clone, through the selected definition's get and set delegates. The definition's
 * InputKind decides which one of four parameter panels is shown. OK copies every definition's
 * enabled flag and input from the clone back to the caller's object, but only when editing is
 * enabled; Cancel just closes. The _suppressEvents flag keeps controls that are being filled from
 * code from writing those values back as user edits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BRINENOR.Tools.BCLExtensions.CollectionsRelated;
using BRINENOR.Tools.OrmProfiler.Client.Classes;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Client.Core.Filtering;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Forms
{
	/// <summary>
	/// Editor to allow the user to tweak the filters
	/// </summary>
	public partial class FilterSettingsEditor : Form
	{
		/// <summary>
		/// _tmpToEdit is the working clone that every handler writes to; _toEdit is the caller's
		/// instance, and only UpdateRealEditedObject writes to it.
		/// </summary>
		private FilteringSettings _tmpToEdit, _toEdit;
		/// <summary>
		/// Index i in this list matches row i of _filterDefinitionsListBox, which selection, owner
		/// drawing and double-click handling all rely on.
		/// </summary>
		private List<FilterDefinition> _filterDefinitions;
		private FilterDefinition _selectedFilter;
		/// <summary>
		/// Set while code fills controls, so their change events are not treated as user edits.
		/// </summary>
		private bool _suppressEvents;
		/// <summary>
		/// When false the settings panel stays disabled and OK skips copying back to _toEdit.
		/// </summary>
		private bool _editingIsEnabled;


		public FilterSettingsEditor()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Binds the specified settings to edit
		/// </summary>
		/// <param name="toEdit">To edit.</param>
		/// <param name="editingIsEnabled">if set to <c>true</c> [editing is enabled].</param>
		public void BindData(FilteringSettings toEdit, bool editingIsEnabled)
		{
			ArgumentVerifier.CantBeNull(toEdit, "toEdit");
			_editingIsEnabled = editingIsEnabled;
			// Cloning first makes every edit provisional until OK is pressed.
			_tmpToEdit = toEdit.Clone();
			_toEdit = toEdit;
			_filterDefinitions = FilteringSettings.GetFilterDefinitions().OrderBy(fd => fd.DisplayName).ToList();
			DisplayFiltersInSelectionView();
			// Selecting row 0 raises SelectedIndexChanged, which fills the settings panel; this
			// needs at least one filter definition.
			_filterDefinitionsListBox.SetSelected(0, true);
			// Set after the selection because HandleFilterSelection also assigns Enabled.
			_settingsGroupBox.Enabled = _editingIsEnabled;
		}


		/// <summary>
		/// Displays the filters in selection view.
		/// </summary>
		private void DisplayFiltersInSelectionView()
		{
			// The list is owner-drawn by index, so these strings only fix the row count and order.
			_filterDefinitionsListBox.BeginUpdate();
			_filterDefinitionsListBox.Items.Clear();
			foreach(var filterDefinition in _filterDefinitions)
			{
				_filterDefinitionsListBox.Items.Add(filterDefinition.DisplayName);
			}
			_filterDefinitionsListBox.EndUpdate();
		}


		/// <summary>
		/// Handles the filter selection.
		/// </summary>
		private void HandleFilterSelection()
		{
			if(_suppressEvents)
			{
				return;
			}

			int selectedIndex = _filterDefinitionsListBox.SelectedIndex;
			// An index outside the list, such as -1 when nothing is selected, gives null, and the
			// panel is disabled.
			_selectedFilter = ((selectedIndex >= 0) && (selectedIndex < _filterDefinitions.Count)) ? _filterDefinitions[selectedIndex] : null;
			_settingsGroupBox.Enabled = _selectedFilter != null && _editingIsEnabled;
			if(_selectedFilter == null)
			{
				return;
			}
			_nameTextBox.Text = _selectedFilter.DisplayName;
			// Setting Checked raises CheckedChanged, which writes the same value back to the clone
			// and redraws the row.
			_isEnabledCheckBox.Checked = _selectedFilter.GetEnabledFunc(_tmpToEdit);
			_descriptionTextBox.Text = _selectedFilter.Description;
			ShowInputDialog();
		}


		/// <summary>
		/// Shows the input dialog for the selected filter definition
		/// </summary>
		private void ShowInputDialog()
		{
			// All four panels share one location and size, so all are hidden first and at most one
			// is shown; Unknown shows none.
			_singleEnumGroupBox.Visible = false;
			_singleFragmentGroup.Visible = false;
			_multiEnumGroupBox.Visible = false;
			_multiFragmentGroupBox.Visible = false;
			if(_selectedFilter == null)
			{
				return;
			}
			switch(_selectedFilter.InputKind)
			{
				case FilterInputKind.Unknown:
					break;
				case FilterInputKind.MultipleEnumValues:
					_multiEnumGroupBox.Visible = true;
					FillMultiEnumParameterInput();
					break;
				case FilterInputKind.MultipleTextFragments:
					_multiFragmentGroupBox.Visible = true;
					FillMultiFragmentParameterInput();
					break;
				case FilterInputKind.SingleEnumValue:
					_singleEnumGroupBox.Visible = true;
					FillSingleEnumParameterInput();
					break;
				case FilterInputKind.SingleTextFragment:
					_singleFragmentGroup.Visible = true;
					// Events are not suppressed here, so TextChanged stores the same string back
					// into the clone.
					_singleFragmentTextBox.Text = (string)_selectedFilter.GetFilterInputFunc(_tmpToEdit);
					break;
			}
		}


		/// <summary>
		/// Fills the single enum parameter input.
		/// </summary>
		private void FillSingleEnumParameterInput()
		{
			if(_selectedFilter == null || _selectedFilter.EnumType == null)
			{
				return;
			}
			_suppressEvents = true;
			_singleEnumComboBox.Items.Clear();
			// Enum.ToObject boxes each value as the filter's enum type, so the combo box shows
			// names and Equals compares typed values. For example, with values A, B, C and a
			// current value of B, index 1 is selected. With no match, nothing is selected.
			Array enumValues = Enum.GetValues(_selectedFilter.EnumType);
			var selectedValue = (Enum)_selectedFilter.GetFilterInputFunc(_tmpToEdit);
			int indexOfSelectedValue = -1;
			int i = 0;
			foreach(var value in enumValues)
			{
				var enumValue = Enum.ToObject(_selectedFilter.EnumType, value);
				_singleEnumComboBox.Items.Add(enumValue);
				if(selectedValue.Equals(enumValue))
				{
					indexOfSelectedValue = i;
				}
				i++;
			}
			if(indexOfSelectedValue >= 0)
			{
				_singleEnumComboBox.SelectedIndex = indexOfSelectedValue;
			}
			_suppressEvents = false;
		}


		/// <summary>
		/// Fills the multi enum parameter input.
		/// </summary>
		private void FillMultiEnumParameterInput()
		{
			if(_selectedFilter == null || _selectedFilter.EnumType == null)
			{
				return;
			}
			_suppressEvents = true;
			_multiEnumListBox.Items.Clear();
			Array enumValues = Enum.GetValues(_selectedFilter.EnumType);
			// The current input is enumerated into a set so each listed enum value can be checked
			// for membership.
			var selectedValues = new HashSet<object>(((System.Collections.IEnumerable)_selectedFilter.GetFilterInputFunc(_tmpToEdit)).Cast<object>());

			// Indices are gathered first and selected after all items are added, while events are
			// still suppressed.
			List<int> indicesWithValue = new List<int>();
			int i = 0;
			foreach(object value in enumValues)
			{
				var enumValue = Enum.ToObject(_selectedFilter.EnumType, value);
				_multiEnumListBox.Items.Add(enumValue);
				if(selectedValues.Contains(enumValue))
				{
					indicesWithValue.Add(i);
				}
				i++;
			}
			foreach(int index in indicesWithValue)
			{
				_multiEnumListBox.SetSelected(index, true);
			}
			_suppressEvents = false;
		}


		/// <summary>
		/// Fills the multi fragment parameter input.
		/// </summary>
		private void FillMultiFragmentParameterInput()
		{
			if(_selectedFilter == null)
			{
				return;
			}

			_suppressEvents = true;
			// Cleared first, so an input that is null or not a sequence of strings shows as empty.
			_multiFragmentTextBox.Text = string.Empty;
			var currentData = _selectedFilter.GetFilterInputFunc(_tmpToEdit) as IEnumerable<string>;
			if(currentData != null)
			{
				// One value per line, the format HandleMultiFragmentTextChanged parses back.
				_multiFragmentTextBox.Text = string.Join(Environment.NewLine, currentData.ToArray());
			}
			_suppressEvents = false;
		}


		/// <summary>
		/// Handles the is enabled check changed appropriately
		/// </summary>
		private void HandleIsEnabledCheckChanged()
		{
			if(_suppressEvents || _selectedFilter == null)
			{
				return;
			}
			_suppressEvents = true;
			_selectedFilter.SetEnabledFunc(_tmpToEdit, _isEnabledCheckBox.Checked);
			// Replacing the row text and then restoring it makes the owner-drawn row repaint with
			// its new enabled state; the suppression flag keeps HandleFilterSelection from
			// reloading the panel meanwhile.
			_filterDefinitionsListBox.Items[_filterDefinitionsListBox.SelectedIndex] = string.Empty;
			_filterDefinitionsListBox.Items[_filterDefinitionsListBox.SelectedIndex] = _selectedFilter.DisplayName;
			// Pending messages are handled while suppression is still on.
			Application.DoEvents();
			_suppressEvents = false;
		}


		/// <summary>
		/// Handles the single fragment text changed.
		/// </summary>
		private void HandleSingleFragmentTextChanged()
		{
			if(_suppressEvents || _selectedFilter == null)
			{
				return;
			}
			_selectedFilter.SetFilterInputFunc(_tmpToEdit, _singleFragmentTextBox.Text);
		}


		/// <summary>
		/// Handles the multi fragment text changed.
		/// </summary>
		private void HandleMultiFragmentTextChanged()
		{
			if(_suppressEvents || _selectedFilter == null)
			{
				return;
			}
			// Runs on Validated, so when focus leaves the box. For example, "a\r\nb\r\n" becomes
			// ["a", "b", ""], and the trailing newline yields an empty last entry.
			_selectedFilter.SetFilterInputFunc(_tmpToEdit, _multiFragmentTextBox.Text.Replace("\r", "").Split('\n'));
		}


		/// <summary>
		/// Handles the multi enum selection changed.
		/// </summary>
		private void HandleMultiEnumSelectionChanged()
		{
			if(_suppressEvents || _selectedFilter == null)
			{
				return;
			}
			// Copied into a new list so the stored value does not track later changes to
			// SelectedItems.
			var selectedEnums = new List<object>(_multiEnumListBox.SelectedItems.Cast<object>());
			_selectedFilter.SetFilterInputFunc(_tmpToEdit, selectedEnums);
		}


		/// <summary>
		/// Handles the single enum selection changed.
		/// </summary>
		private void HandleSingleEnumSelectionChanged()
		{
			if(_suppressEvents || _selectedFilter == null)
			{
				return;
			}
			// With no selection, the as-cast gives null and null is stored.
			var selectedEnum = _singleEnumComboBox.SelectedItem as Enum;
			_selectedFilter.SetFilterInputFunc(_tmpToEdit, selectedEnum);
		}


		/// <summary>
		/// Updates the real edited object.
		/// </summary>
		private void UpdateRealEditedObject()
		{
			// Copies every definition, not only those the user visited, so all of the clone's
			// state reaches _toEdit.
			foreach(var filterDefinition in _filterDefinitions)
			{
				filterDefinition.SetEnabledFunc(_toEdit, filterDefinition.GetEnabledFunc(_tmpToEdit));
				switch(filterDefinition.InputKind)
				{
					case FilterInputKind.MultipleEnumValues:
					case FilterInputKind.MultipleTextFragments:
						var enumerableToCopy = filterDefinition.GetFilterInputFunc(_tmpToEdit) as System.Collections.IEnumerable;
						// Sequence inputs are passed on as a sequence of objects; a null input
						// stays null.
						filterDefinition.SetFilterInputFunc(_toEdit, (enumerableToCopy == null) ? null : enumerableToCopy.Cast<object>());
						break;
					default:
						filterDefinition.SetFilterInputFunc(_toEdit, filterDefinition.GetFilterInputFunc(_tmpToEdit));
						break;
				}
			}
		}


		/// <summary>
		/// Handles the list item double click.
		/// </summary>
		/// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
		private void HandleListItemDoubleClick(MouseEventArgs e)
		{
			if(e.Button != MouseButtons.Left || e.Clicks != 2)
			{
				return;
			}

			// IndexFromPoint returns a negative value for empty space below the last row, which
			// the next check rejects.
			int indexOfClickedItem = _filterDefinitionsListBox.IndexFromPoint(e.Location);
			if((indexOfClickedItem < 0) || (_filterDefinitions.Count <= indexOfClickedItem))
			{
				return;
			}
			_filterDefinitionsListBox.SelectedIndex = indexOfClickedItem;
			// Toggling the checkbox routes through HandleIsEnabledCheckChanged, which updates the
			// clone and repaints the row.
			_isEnabledCheckBox.Checked = !_isEnabledCheckBox.Checked;
		}
		private void _filterDefinitionsListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleFilterSelection();
		}

		private void _cancelButton_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void _okButton_Click(object sender, EventArgs e)
		{
			// With editing disabled, OK closes without changing the caller's settings.
			if(_editingIsEnabled)
			{
				UpdateRealEditedObject();
			}
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		private void _isEnabledCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			HandleIsEnabledCheckChanged();
		}

		private void _singleFragmentTextBox_TextChanged(object sender, EventArgs e)
		{
			HandleSingleFragmentTextChanged();
		}

		private void _filterDefinitionsListBox_DrawItem(object sender, DrawItemEventArgs e)
		{
			var definition = _filterDefinitions[e.Index];
			// Draws from the clone, so toggles not yet saved are already visible in the list.
			GuiUtils.DrawListBoxItem(e, definition.DisplayName, definition.GetEnabledFunc(_tmpToEdit), _filterDefinitionsListBox.Font);
		}

		private void _multiFragmentTextBox_Validated(object sender, EventArgs e)
		{
			HandleMultiFragmentTextChanged();
		}

		private void _multiEnumListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleMultiEnumSelectionChanged();
		}

		private void _singleEnumComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			HandleSingleEnumSelectionChanged();
		}

		private void _filterDefinitionsListBox_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Double-clicks that arrive during a suppressed refresh are ignored.
			if(_suppressEvents)
			{
				return;
			}
			HandleListItemDoubleClick(e);
		}
	}
}
