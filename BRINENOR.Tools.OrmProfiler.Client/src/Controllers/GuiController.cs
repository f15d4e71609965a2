using System;
using System.IO;
using System.Windows.Forms;
using BRINENOR.Tools.BCLExtensions.CollectionsRelated;
using BRINENOR.Tools.OrmProfiler.Client.Classes;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using System.Collections.Generic;
using System.Linq;
using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis;
using BRINENOR.Tools.OrmProfiler.Client.Forms;
using BRINENOR.Tools.OrmProfiler.Client.Core.Filtering;
using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis.RealTime;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Controllers
{
	/// <summary>
	/// Controller class for the main GUI forms
	/// </summary>
	internal class GuiController
	{
		#region Class member declarations
		private MainWindow _mainWindow;
		#endregion

		#region Constructor
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="mainWindow">main window.</param>
		internal GuiController(MainWindow mainWindow)
		{
			_mainWindow = mainWindow;
		}
		#endregion

		/// <summary>
		/// Opens the real time viewer.
		/// </summary>
		internal void OpenRealTimeViewer()
		{
			// The fixed key makes the real time viewer a single instance: a second open activates
			// the existing tab.
			this.OpenFormInMdiHost("3208632C-1D6E-4CA7-BCA8-317D810D6F22", () => new RealTimeViewer());
		}


        /// <summary>
        /// opens the file with the filename specified in the application which belongs to the specified filename extension. 
        /// </summary>
        /// <param name="filename">Filename of the file to open</param>
        /// <param name="lineNumber">Line number where to position the caret in the file, if possible. Pass 0 to avoid positioning.</param>
		internal void PerformOpenFileInEditor(string filename, int lineNumber)
		{
			try
			{
				// The wait cursor is reset in finally, so an editor failure that was shown in the
				// message box leaves no wait cursor behind.
				_mainWindow.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				GuiUtils.OpenFileInEditor(filename, lineNumber);
			}
			catch(Exception ex)
			{
                MessageBox.Show(_mainWindow, string.Format("Couldn't open the file '{0}' due to the following reason: {1}", filename, ex.Message), "File couldn't be opened", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
			finally
			{
				_mainWindow.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}


		/// <summary>
		/// Performs the requested file drop action
		/// </summary>
		/// <param name="droppedFiles">The dropped files.</param>
		internal void PerformFileDropAction(Array droppedFiles)
		{		
			//Files were dropped, iterate through the filenames
			if(droppedFiles.Length <= 0)
			{
                return;
			}

            // Each dropped entry is cast to string; any extension other than the snapshot one is
            // ignored silently.
            foreach (string filename in droppedFiles)
            {
                // Lowercased so that a file named with an upper-case extension still matches the
                // case label.
                string extension = Path.GetExtension(filename).ToLowerInvariant();
                switch (extension)
                {
                    case @".opsnapshot":
                        PerformOpenSnapshotAction(filename);
                        break;
                }
            }
		}

		/// <summary>
		/// Performs the open snapshot action
		/// </summary>
		/// <param name="snapshotFilename">Filename of the snapshot to open.</param>
		internal void PerformOpenSnapshotAction(string snapshotFilename)
		{
			_mainWindow.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                // A snapshot already tracked by the core is reused instead of loaded again, so one
                // file maps to one snapshot object and one tab.
                Snapshot toOpen = CoreStateSingleton.GetInstance().FindSnapshotByFilename(snapshotFilename);
                if(toOpen == null)
                {
                    string errorMessage = string.Empty;
                    // Loading reports failure through a null result plus errorMessage rather than
                    // by throwing.
                    toOpen = Snapshot.LoadSnapshotFromFile(snapshotFilename, out errorMessage);
                    if(toOpen == null)
                    {
                        MessageBox.Show(_mainWindow, string.Format("Error occurred when loading snapshot '{0}': {1}", snapshotFilename, errorMessage), "Error occurred", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    else
                    {
                        // store loaded snapshot in core, so it's tracked.
                        CoreStateSingleton.GetInstance().AddLoadedSnapshot(toOpen);
                    }
                }
                // Reached both for a reused and a freshly loaded snapshot; nothing is opened or
                // added to the recent list after a failed load.
                if(toOpen != null)
                {
                    // open the snapshot
                    OpenSnapshotInTab(toOpen);
                    _mainWindow.RecentSnapshotManager.AddFileToMRU(snapshotFilename, true);
                }
            }
            finally
            {
				_mainWindow.Cursor = System.Windows.Forms.Cursors.Default;
            }
		}


		/// <summary>
		/// Performs the open snapshot action
		/// </summary>
		internal void PerformOpenSnapshotAction()
		{
			string filename = string.Empty;
			using(OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.DefaultExt = ApplicationConstants.DefaultFileExtension;
				dialog.Filter = "ORM Profiler snapshots|*." + ApplicationConstants.DefaultFileExtension;
				dialog.Title = "Select snapshot file to load";
				if(dialog.ShowDialog(_mainWindow) != System.Windows.Forms.DialogResult.OK)
				{
					return;
				}
				filename = dialog.FileName;
			}
			// Lets the closed dialog repaint the window before the possibly slow load starts.
			Application.DoEvents();

			PerformOpenSnapshotAction(filename);			
		}


		/// <summary>
		/// If an instance already exists of the home form, an activation action is performed on that instance, otherwise a new one
		/// is opened.
		/// </summary>
		internal void OpenHomeTab()
		{
			// Same key as in CloseAllTabs, which keeps the home tab open when closing all tabs;
			// both must stay equal.
			this.OpenFormInMdiHost("FE81ECA8-1268-4bf5-8587-930DF7847041", () => new HomeTab());
		}



		/// <summary>
		/// Opens the filtering settings in editor.
		/// </summary>
		/// <param name="toEdit">To edit.</param>
		/// <param name="editingIsEnabled">if set to <c>true</c> [editing is enabled].</param>
		internal void OpenFilteringSettingsInEditor(FilteringSettings toEdit, bool editingIsEnabled)
		{
			if(toEdit == null)
			{
				return;
			}
			try
			{
				_mainWindow.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				using(FilterSettingsEditor editor = new FilterSettingsEditor())
				{
					editor.BindData(toEdit, editingIsEnabled);
					editor.ShowDialog(_mainWindow);
				}
			}
			finally
			{
				_mainWindow.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}


		/// <summary>
		/// Opens the IAnalysisSettings instance toedit in the analysis setting editor.
		/// </summary>
		/// <param name="toEdit">instance to edit. Analysissettings instance is displayed in the analysis settings editor.</param>
		internal bool OpenAnalysisSettingsInEditor(AnalysisSettings toEdit)
		{
			return OpenIAnalysisSettingsInEditor(toEdit);
		}

		/// <summary>
		/// Opens the real time analysis settings in editor.
		/// </summary>
		/// <param name="toEdit">To edit.</param>
		internal bool OpenRealTimeAnalysisSettingsInEditor(RealTimeAnalysisSettings toEdit)
		{
			return OpenIAnalysisSettingsInEditor(toEdit);
		}


		/// <summary>
		/// Opens the passed in snapshot in a snapshot viewer tab. If the tab is already open, it's activated.
		/// </summary>
		/// <param name="toOpen">Snapshot to open</param>
		internal SnapshotViewer OpenSnapshotInTab(Snapshot toOpen)
		{
			if(toOpen == null)
			{
				return null;
			}
			// The snapshot itself is the tab key, so opening it a second time activates the
			// existing viewer.
			return this.OpenFormInMdiHost(toOpen, () => new SnapshotViewer(toOpen)) as SnapshotViewer;
		}


		/// <summary>
		/// Opens the preferences editor.
		/// </summary>
		internal void OpenPreferences()
		{
			using(var prefsEditor = new PreferencesEditor())
			{
				if(prefsEditor.ShowDialog(_mainWindow) == DialogResult.OK)
				{
					CoreStateSingleton.GetInstance().SavePreferences();
				}
			}
		}


		/// <summary>
		/// Opens the form in MDI host.
		/// </summary>
		/// <param name="formKey">The form key.</param>
		/// <param name="formCreatorFunc">The form creator func.</param>
		/// <returns>the form if it was created, or an already opened instance of the form</returns>
		internal Form OpenFormInMdiHost(object formKey, Func<Form> formCreatorFunc)
		{
            bool wasAlreadyOpen;
			return this.OpenFormInMdiHost(formKey, formCreatorFunc, out wasAlreadyOpen);
		}


		/// <summary>
		/// Opens the form in MDI host.
		/// </summary>
		/// <param name="formKey">The form key.</param>
		/// <param name="formCreatorFunc">The form creator func.</param>
		/// <param name="wasAlreadyOpen">if set to true, the form was already opened, false otherwise</param>
		/// <returns>the form if it was created, or an already opened instance of the form</returns>
		internal Form OpenFormInMdiHost(object formKey, Func<Form> formCreatorFunc, out bool wasAlreadyOpen)
		{
			_mainWindow.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			wasAlreadyOpen = false;
			try
			{
				// A form is looked up by key first; the creator func runs only when no tab is
				// registered for that key.
				Form toShow = GuiStateSingleton.GetInstance().GetTabForInvolvedObject(formKey);
				if(toShow == null)
				{
					// create new for snapshot.
					toShow = formCreatorFunc();
					// The parent is set and the tab registered before Show, so the form is tracked
					// as an MDI child from the moment it appears.
					toShow.MdiParent = _mainWindow;
					GuiStateSingleton.GetInstance().AddTabForInvolvedObject(formKey, toShow);
					toShow.Show();
					SnapshotViewer viewer = toShow as SnapshotViewer;
					if(viewer != null)
					{
						// Type-specific setup runs after Show, once the form's controls exist.
						viewer.SelectFirstQuery();
					}
					HomeTab homeTab = toShow as HomeTab;
					if(homeTab != null)
					{
						homeTab.SetMRUList(_mainWindow.RecentSnapshotManager);
					}
				}
				else
				{
					toShow.Activate();
					wasAlreadyOpen = true;
				}
				return toShow;
			}
			finally
			{
				_mainWindow.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}


		/// <summary>
		/// Closes the tab with the specified element in it
		/// </summary>
		/// <param name="element">Element.</param>
		internal void CloseTabForElement(object element)
		{
			Form toClose = GuiStateSingleton.GetInstance().GetTabForInvolvedObject(element);
			if(toClose != null)
			{
				toClose.Close();
				// Closing alone does not inform the main window, so it is notified for each tab
				// closed here and in the other close methods.
				_mainWindow.OnMdiChildClosed(toClose);
			}
		}

		/// <summary>
		/// Closes the active tab in the application.
		/// </summary>
		internal void CloseActiveTab()
		{
			if(_mainWindow.MdiChildren.Length > 0)
			{
				Form child = _mainWindow.ActiveMdiChild;
				if(child != null)
				{
					child.Close();
					_mainWindow.OnMdiChildClosed(child);
				}
			}
		}


		/// <summary>
		/// Closes all tabs in the application.
		/// </summary>
		internal void CloseAllTabs()
		{
			// The home tab lookup can yield null; CloseAllTabsExceptTabsSpecified skips null
			// entries, so all tabs close when no home tab is open.
			this.CloseAllTabsExceptTabsSpecified(new[] { GuiStateSingleton.GetInstance().GetTabForInvolvedObject("FE81ECA8-1268-4bf5-8587-930DF7847041") });
		}


		/// <summary>
		/// Closes all tabs except the tabs specified in the list. If the list is empty or null, all tabs are closed.
		/// </summary>
		/// <param name="formsToKeep">The list of forms to keep open</param>
		internal void CloseAllTabsExceptTabsSpecified(Form[] formsToKeep)
		{
			HashSet<Form> formsToKeepHashSet = new HashSet<Form>();
			if(formsToKeep != null)
			{
				formsToKeepHashSet.AddRange(formsToKeep);
			}
			// The set keeps a repeated form in formsToKeep harmless, and a null array keeps
			// nothing, so every child is closed.
			foreach(Form mdiChild in _mainWindow.MdiChildren.Where(f => f != null && !formsToKeepHashSet.Contains(f)).Distinct())
			{
				mdiChild.Close();
				_mainWindow.OnMdiChildClosed(mdiChild);
			}
		}


		#region Profiling feature methods

		/// <summary>
		/// Starts profiling, using the default filtering settings. After this has done, a snapshot is created and it's contents
		/// is filtered and analyzed.
		/// </summary>
		internal void PerformStartProfiling()
		{
			this.PerformStartProfiling(null, null);
		}


		/// <summary>
		/// Starts profiling, using the the passed in <paramref name="filteringSettings"/>. After this has done, a snapshot is created and its contents
		/// is filtered and analyzed. If <paramref name="filteringSettings"/>" is null, default filtering settings are used.
		///  If <paramref name="analysisSettings"/> is null, default analysis settings are used. 
		/// </summary>
		/// <param name="filteringSettings">Filtering settings to use.</param>
		/// <param name="analysisSettings">Analysis settings to use.</param>
		internal void PerformStartProfiling(FilteringSettings filteringSettings, AnalysisSettings analysisSettings)
		{
			// The new snapshot is tracked by the core right away, so it must be unloaded if the
			// recorder is cancelled.
			var newEmptySnapshot = CoreStateSingleton.GetInstance().CreateNewSnapshot(filteringSettings, analysisSettings);
			bool cancelled = false;
			using(RecorderControl recorder = new RecorderControl(newEmptySnapshot))
			{
				// Any result other than OK, including closing the dialog, counts as cancelled.
				cancelled = (recorder.ShowDialog(_mainWindow) != DialogResult.OK);
			}
			if(cancelled)
			{
				CoreStateSingleton.GetInstance().UnloadSnapshot(newEmptySnapshot);
			}
			else
			{
				this.PerformGuidedFilteringAndAnalyzingSnapshot(newEmptySnapshot, false);
			}
		}


		/// <summary>
		/// Performs the guided filtering of the Snapshot specified.
		/// </summary>
		/// <param name="toFilterAndAnalyze">Snapshot to filter and analyze</param>
		/// <param name="createDeepClonedRepository">if set to true, a deep cloned repository in the snapshot will be created prior to filtering and analysis</param>
		internal void PerformGuidedFilteringAndAnalyzingSnapshot(Snapshot toFilterAndAnalyze, bool createDeepClonedRepository)
		{
			ProgressViewerStarter progressStarter = new ProgressViewerStarter();
			try
			{
				// A null or empty snapshot is unloaded without filtering; the window is not
				// disabled on this path.
				if(toFilterAndAnalyze == null || toFilterAndAnalyze.IsEmpty)
				{
					MessageBox.Show(_mainWindow, "The snapshot is empty. This could be because no message was received from the profiled application or the range the snapshot was based on contains no data", "Empty snapshot", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					CoreStateSingleton.GetInstance().UnloadSnapshot(toFilterAndAnalyze);
				}
				else
				{
					// start progress bar & global wait cursor
					_mainWindow.Cursor = System.Windows.Forms.Cursors.WaitCursor;
					// The main window is disabled while the steps run and re-enabled by
					// ResetAndRefocusMainWindow on both the success and the exception path.
					_mainWindow.Enabled = false;
					progressStarter.Show(_mainWindow);

					// snapshot is set up for receiveing progress updates. First step is to filter the data, then analyze the data, but prior to that,
					// clone the repository
					toFilterAndAnalyze.CallBacks = progressStarter.GetAllCallBacks();
					// Order matters: cloning must precede filtering, and filtering must precede
					// analysis, which works on the filtered data.
					List<Action<Snapshot>> actionsToPerform = new List<Action<Snapshot>>();
					if(createDeepClonedRepository)
					{
						actionsToPerform.Add(s => s.DeepCloneContainedRepository());
					}
					actionsToPerform.Add(s => this.PerformFiltering(s));
					actionsToPerform.Add(s => this.PerformAnalysis(s));
					// The progress viewer is told the step count, 2 or 3 depending on cloning,
					// before any step reports progress.
					progressStarter.TaskProgressInitHandler(actionsToPerform.Count);
					foreach(var a in actionsToPerform)
					{
						a(toFilterAndAnalyze);
					}
					progressStarter.Close();
					this.ResetAndRefocusMainWindow();
					// Checked again because filtering can remove every message from a snapshot
					// that was not empty before.
					if(toFilterAndAnalyze.IsEmpty)
					{
						MessageBox.Show(_mainWindow, "The snapshot is empty. This is because the specified filtering settings resulted in an empty snapshot, as all messages were filtered out.", "Empty snapshot", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						CoreStateSingleton.GetInstance().UnloadSnapshot(toFilterAndAnalyze);
					}
					else
					{
						this.OpenSnapshotInTab(toFilterAndAnalyze);
					}
				}
			}
			catch
			{
				progressStarter.Close();
				this.ResetAndRefocusMainWindow();
				// rethrow
				throw;
			}
		}


		/// <summary>
		/// Performs the analysis of the snapshot passed in
		/// </summary>
		/// <param name="toAnalyze">To analyze.</param>
		internal void PerformAnalysis(Snapshot toAnalyze)
		{
			if(toAnalyze != null)
			{
				toAnalyze.ApplyAnalysis();
			}
		}


		/// <summary>
		/// Performs the filtering of the snapshot passed in
		/// </summary>
		/// <param name="toFilter">To filter.</param>
		internal void PerformFiltering(Snapshot toFilter)
		{
			if(toFilter != null)
			{
				toFilter.ApplyFilters();
			}
		}


		/// <summary>
		/// Performs action to save the snapshot specified
		/// </summary>
		/// <param name="toSave">To save.</param>
		internal void PerformSaveSnapshot(Snapshot toSave)
		{
			if(toSave == null)
			{
				return;
			}
			string filename = string.Empty;
			using(SaveFileDialog sfd = new SaveFileDialog())
			{
				sfd.DefaultExt = ApplicationConstants.DefaultFileExtension;
				sfd.Filter = "ORM Profiler snapshots|*." + ApplicationConstants.DefaultFileExtension;
				sfd.Title = "Save Snapshot";
				sfd.FileName = string.Format("Snapshot_{0}", toSave.StartedOn.ToString("yyyyMMddHHmmss"));
				if(sfd.ShowDialog(_mainWindow) != System.Windows.Forms.DialogResult.OK)
				{
					return;
				}
				filename = sfd.FileName;
			}
			Application.DoEvents();
			_mainWindow.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			try
			{
				string errorMessage = string.Empty;
				bool succeeded = toSave.SaveToFile(filename, out errorMessage);
				if(succeeded)
				{
					MessageBox.Show(_mainWindow, "Snapshot '" + filename + "' saved successfully.", "Save result", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					_mainWindow.RecentSnapshotManager.AddFileToMRU(filename, true);
				}
				else
				{
					MessageBox.Show(_mainWindow, string.Format("Error occurred when saving snapshot '{0}': {1}", filename, errorMessage), "Error occurred", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
			finally
			{
				_mainWindow.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}


		/// <summary>
		/// Performs the action to (re)analyze the snapshot passed in
		/// </summary>
		/// <param name="toReanalyze">Snapshot to reanalyze.</param>
		/// <returns>true if succeeded, false otherwise</returns>
		internal bool PerformReAnalyze(Snapshot toReanalyze)
		{
			if(toReanalyze == null)
			{
				return false;
			}
			// A clone is edited so that cancelling the editor leaves the snapshot's current
			// settings untouched; they are replaced only on OK.
			var defaultAnalysisSettings = (toReanalyze.SettingsForAnalysis != null) ? toReanalyze.SettingsForAnalysis : new AnalysisSettings();
			defaultAnalysisSettings = defaultAnalysisSettings.Clone();
			bool succeeded = this.OpenAnalysisSettingsInEditor(defaultAnalysisSettings);
			if(succeeded)
			{
				toReanalyze.SettingsForAnalysis = defaultAnalysisSettings;
				var progressStarter = new ProgressViewerStarter();
				try
				{
					_mainWindow.Cursor = System.Windows.Forms.Cursors.WaitCursor;
					progressStarter.Show(_mainWindow);

					// snapshot is set up for receiving progress updates.
					toReanalyze.CallBacks = progressStarter.GetAllCallBacks();
					// One task is announced since only analysis runs; filters are not reapplied.
					progressStarter.TaskProgressInitHandler(1);		// analysis only
					toReanalyze.ApplyAnalysis();
					progressStarter.Close();
				}
				catch
				{
					progressStarter.Close();
					// rethrow
					throw;
				}
				finally
				{
					_mainWindow.Cursor = System.Windows.Forms.Cursors.Default;
				}
			}
			return succeeded;
		}


		/// <summary>
		/// Performs the action to reprofile the snapshot passed in
		/// </summary>
		/// <param name="toReprofile">The snapshot to reprofile.</param>
		internal void PerformReProfileSnapshot(Snapshot toReprofile)
		{
			if(toReprofile == null)
			{
				return;
			}
			FilteringSettings filteringSettingsToUse = null;
			AnalysisSettings analysisSettingsToUse = null;
			using(ReprofileConfigurator configurator = new ReprofileConfigurator(toReprofile))
			{
				if(configurator.ShowDialog(_mainWindow) != DialogResult.OK)
				{
					return;
				}
				filteringSettingsToUse = configurator.FilteringSettingsToUse;
				analysisSettingsToUse = configurator.AnalysisSettingsToUse;
			}
			// Reprofiling starts a new profiling session with the chosen settings; the passed
			// snapshot itself is not changed.
			this.PerformStartProfiling(filteringSettingsToUse, analysisSettingsToUse);
		}
		#endregion

		/// <summary>
		/// resets the cursor of the main window, enables the main window, focuses the main window
		/// </summary>
		private void ResetAndRefocusMainWindow()
		{
			if(_mainWindow == null)
			{
				return;
			}
			_mainWindow.Cursor = System.Windows.Forms.Cursors.Default;
			_mainWindow.Enabled = true;
			_mainWindow.Focus();
		}


		/// <summary>
		/// Opens the IAnalysisSettings instance toedit in the analysis setting editor.
		/// </summary>
		/// <param name="toEdit">instance to edit. Analysissettings instance is displayed in the analysis settings editor.</param>
		/// <returns>true if succeeded, false otherwise</returns>
		private bool OpenIAnalysisSettingsInEditor(IAnalysisSettings toEdit)
		{
			if(toEdit == null)
			{
				return false;
			}
			try
			{
				_mainWindow.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				using(AnalysisSettingsEditor editor = new AnalysisSettingsEditor())
				{
					// Analysis functions are bound sorted by display name so the editor lists them
					// alphabetically.
					editor.BindData(toEdit, toEdit.GetAnalysisFunctionDefinitions().OrderBy(a => a.DisplayName).ToList());
					// Returning inside the using block still disposes the editor and the finally
					// still resets the cursor.
					return editor.ShowDialog(_mainWindow) == DialogResult.OK;
				}
			}
			finally
			{
				_mainWindow.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

	}
}
