using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BRINENOR.Tools.OrmProfiler.Client.Classes;
using BRINENOR.Tools.OrmProfiler.Client.Controllers;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis;
using BRINENOR.Tools.OrmProfiler.Client.Core.Filtering;
using BRINENOR.Tools.OrmProfiler.Client.Forms;
using BRINENOR.Tools.OrmProfiler.Shared;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace BRINENOR.Tools.OrmProfiler.Tests
{
	/// <summary>
	/// The client's jobs that make snapshots and the settings they're made with, behind the licence check: the controller of a main window
	/// opens the dialogs as the menus and buttons do, and a timer plays the user on them while the controller waits in ShowDialog. The
	/// example program records through the pipe, so these run one at a time with the pipe's other users.
	/// </summary>
	[Collection("Interceptor")]
	public class ClientJobTests
	{
		static ClientJobTests()
		{
			// the listener adds what it receives through the synchronization context of the thread that creates it; one without a
			// message loop after the test would hold the messages back from every later test.
			var thread = new Thread(() => Listener.GetInstance());
			thread.Start();
			thread.Join();
		}

		[Fact]
		public void RecorderShowsArrivingDataPausesAndDoneFiltersBeforeTheLicensedAnalysis()
		{
			var controller = CreateController();
			var filtering = new FilteringSettings { FilterOnApplicationNameEnabled = true };
			filtering.FilterOnApplicationNameArguments.Add("RecorderTest");
			filtering.FilterOnApplicationNameArguments.Add("PausedRun");
			Snapshot recorded = null;
			var states = new List<string>();
			Func<RecorderControl, string> state = r => Field<TextBox>(r, "_currentStateTextBox").Text;
			InvalidOperationException exception;
			using(Drive(OnDialog<RecorderControl>(recorder =>
						{
							recorded = Field<Snapshot>(recorder, "_currentSnapshot");
							states.Add(state(recorder));
							Click(recorder, "_actionButton");
							states.Add(state(recorder));
							RunExample("PausedRun");
							Thread.Sleep(500);
							Click(recorder, "_actionButton");
							RunExample("OtherApp");
							RunExample("RecorderTest");
							return true;
						}),
						OnDialog<RecorderControl>(recorder =>
						{
							if(!state(recorder).EndsWith("(data received)"))
							{
								return false;
							}
							states.Add(state(recorder));
							return Click(recorder, "_doneButton");
						})))
			{
				exception = Assert.Throws<InvalidOperationException>(() => controller.PerformStartProfiling(filtering, new AnalysisSettings()));
			}

			Assert.Equal(new[] { "Profiling... (no data received)", "Idle, not profiling...", "Profiling... (data received)" }, states);
			Assert.Contains("license", exception.Message);
			// filtered before the analysis: the paused run was never recorded, the other application is filtered out
			Assert.Equal(SnapshotState.Idle, recorded.State);
			Assert.Equal(new[] { "RecorderTest" }, recorded.Applications.Select(a => a.ApplicationName));
			Assert.Empty(Application.OpenForms.OfType<ProgressViewer>());
			// the start's handler of what nothing caught shows it, and the client goes on
			string shown = null;
			using(Drive(OnDialog<SimpleExceptionViewer>(viewer =>
						{
							shown = Field<TextBox>(viewer, "_messageTextBox").Text;
							return Click(viewer, "_closeButton");
						})))
			{
				typeof(Client.Program).GetMethod("Application_ThreadException", BindingFlags.NonPublic | BindingFlags.Static)
									  .Invoke(null, new object[] { null, new ThreadExceptionEventArgs(exception) });
			}
			Assert.Equal(exception.Message, shown);
			CoreStateSingleton.GetInstance().UnloadSnapshot(recorded);
		}

		[Fact]
		public void CancelledRecordingIsDroppedAndAnEmptyOneSaysSo()
		{
			var controller = CreateController();
			var core = CoreStateSingleton.GetInstance();
			var loaded = core.LoadedSnapshots.Count;
			string emptyMessageCaption = null;
			using(Drive(OnDialog<RecorderControl>(recorder => Click(recorder, "_cancelButton")),
						OnDialog<RecorderControl>(recorder => Click(recorder, "_doneButton")),
						OnDialog<Form>(box =>
						{
							emptyMessageCaption = box.Text;
							box.Close();
							return true;
						}, "Empty snapshot")))
			{
				controller.PerformStartProfiling();
				Assert.Equal(loaded, core.LoadedSnapshots.Count);
				controller.PerformStartProfiling();
			}

			Assert.Equal("Empty snapshot", emptyMessageCaption);
			Assert.Equal(loaded, core.LoadedSnapshots.Count);
		}

		[Fact]
		public void SettingsEditorsKeepOnOkDropOnCancelAndTheDefaultsAreSavedAndLoaded()
		{
			InNewConfigFolder(() =>
			{
				var controller = CreateController();
				var core = CoreStateSingleton.GetInstance();
				var realTimeThreshold = core.RealTimeAnalysisSettingsToUse.SlowSQLStatementThreshold;
				bool analysisEdited, realTimeEdited;
				using(Drive(OnDialog<FilterSettingsEditor>(editor => EditFilter(editor, "Query Text", "SELECT\nUPDATE", "_okButton")),
							OnDialog<FilterSettingsEditor>(editor => EditFilter(editor, "Connection String", "Server", "_cancelButton")),
							OnDialog<AnalysisSettingsEditor>(editor => EditSlowSqlThreshold(editor, 250, "_okButton")),
							OnDialog<AnalysisSettingsEditor>(editor => EditSlowSqlThreshold(editor, 999, "_cancelButton"))))
				{
					controller.OpenFilteringSettingsInEditor(core.DefaultFilteringSettings, true);
					controller.OpenFilteringSettingsInEditor(core.DefaultFilteringSettings, true);
					analysisEdited = controller.OpenAnalysisSettingsInEditor(core.DefaultAnalysisSettings);
					realTimeEdited = controller.OpenRealTimeAnalysisSettingsInEditor(core.RealTimeAnalysisSettingsToUse);
				}

				Assert.True(analysisEdited);
				Assert.False(realTimeEdited);
				Assert.Equal(realTimeThreshold, core.RealTimeAnalysisSettingsToUse.SlowSQLStatementThreshold);
				Assert.False(core.DefaultFilteringSettings.FilterOnConnectionStringEnabled);
				// saved at the exit, loaded at the next start
				core.SaveSettings();
				core.DefaultFilteringSettings.FilterOnQueryTextEnabled = false;
				core.DefaultAnalysisSettings.SlowSQLStatementThreshold = 1;
				core.LoadSettings();
				Assert.True(core.DefaultFilteringSettings.FilterOnQueryTextEnabled);
				Assert.Equal(new[] { "SELECT", "UPDATE" }, core.DefaultFilteringSettings.FilterOnQueryTextArguments.OrderBy(f => f));
				Assert.Equal(250, core.DefaultAnalysisSettings.SlowSQLStatementThreshold);
			});
		}

		[Fact]
		public void ReanalysisEditsACopyThenAnalysesBehindTheLicenceCheck()
		{
			var controller = CreateController();
			var snapshot = new Snapshot();
			RecordedMessages.AddConnection(snapshot.GetRepository(), "RecorderTest", 1.0, new[] { "SELECT id FROM item" }, new string[0]);
			var settings = snapshot.SettingsForAnalysis;
			bool cancelledEdit;
			InvalidOperationException exception;
			using(Drive(OnDialog<AnalysisSettingsEditor>(editor => EditSlowSqlThreshold(editor, 999, "_cancelButton")),
						OnDialog<AnalysisSettingsEditor>(editor => EditSlowSqlThreshold(editor, 5, "_okButton"))))
			{
				cancelledEdit = controller.PerformReAnalyze(snapshot);
				Assert.Same(settings, snapshot.SettingsForAnalysis);
				exception = Assert.Throws<InvalidOperationException>(() => controller.PerformReAnalyze(snapshot));
			}

			Assert.False(cancelledEdit);
			Assert.Contains("license", exception.Message);
			Assert.NotSame(settings, snapshot.SettingsForAnalysis);
			Assert.Equal(5, snapshot.SettingsForAnalysis.SlowSQLStatementThreshold);
			Assert.NotEqual(5, settings.SlowSQLStatementThreshold);
			Assert.Empty(Application.OpenForms.OfType<ProgressViewer>());
		}

		[Fact]
		public void ReprofileRecordsWithCopiesOfTheChosenSettings()
		{
			var controller = CreateController();
			var core = CoreStateSingleton.GetInstance();
			var filtering = new FilteringSettings { FilterOnApplicationNameEnabled = !core.DefaultFilteringSettings.FilterOnApplicationNameEnabled };
			var analysis = new AnalysisSettings { SlowSQLStatementThreshold = 4321 };
			var snapshot = new Snapshot(filtering, analysis);
			Snapshot recording = null;
			using(Drive(OnDialog<ReprofileConfigurator>(configurator =>
						{
							Field<RadioButton>(configurator, "_useDefaultFilteringSettingsRadioButton").Checked = true;
							return Click(configurator, "_okButton");
						}),
						OnDialog<RecorderControl>(recorder =>
						{
							recording = Field<Snapshot>(recorder, "_currentSnapshot");
							return Click(recorder, "_cancelButton");
						})))
			{
				controller.PerformReProfileSnapshot(snapshot);
			}

			Assert.NotSame(core.DefaultFilteringSettings, recording.SettingsForFiltering);
			Assert.Equal(core.DefaultFilteringSettings.FilterOnApplicationNameEnabled, recording.SettingsForFiltering.FilterOnApplicationNameEnabled);
			Assert.NotSame(analysis, recording.SettingsForAnalysis);
			Assert.Equal(4321, recording.SettingsForAnalysis.SlowSQLStatementThreshold);
			Assert.DoesNotContain(recording, core.LoadedSnapshots);
		}

		[Fact]
		public void PreferencesAreSavedOnOkAndReadBackAtTheNextStart()
		{
			InNewConfigFolder(() =>
			{
				var core = CoreStateSingleton.GetInstance();
				// the start: Initialize creates the preferences, which are then loaded
				core.Initialize(TestUtils.CreateTempFolder(), null, null, null);
				core.LoadPreferences(ApplicationConstants.PreferencesFilename, ApplicationConstants.PreferencesFilePattern);
				var controller = CreateController();
				using(Drive(OnDialog<PreferencesEditor>(editor => EditPreferences(editor, true, "_okButton")),
							OnDialog<PreferencesEditor>(editor => EditPreferences(editor, false, "_cancelButton"))))
				{
					controller.OpenPreferences();
					controller.OpenPreferences();
				}
				Assert.True(core.Preferences.WordWrap);

				core.Initialize(TestUtils.CreateTempFolder(), null, null, null);
				Assert.False(core.Preferences.WordWrap);
				core.LoadPreferences(ApplicationConstants.PreferencesFilename, ApplicationConstants.PreferencesFilePattern);
				Assert.True(core.Preferences.WordWrap);
				Assert.Equal(Color.Blue, core.Preferences.IdentifierColor);
				Assert.Equal(14f, core.Preferences.TextFont.Size);
				Assert.False(core.Preferences.OpenRealTimeViewerAtStartup);
				var mainWindow = new MainWindow(new string[0]);
				mainWindow.Show();
				Assert.DoesNotContain(mainWindow.MdiChildren, c => c is RealTimeViewer);
				mainWindow.Close();
				// the later tests begin with the default preferences
				core.Initialize(TestUtils.CreateTempFolder(), null, null, null);
			});
		}


		/// <summary>
		/// Creates a main window, which makes itself the window of the GUI controller, and returns the controller.
		/// </summary>
		private static GuiController CreateController()
		{
			new MainWindow(new string[0]);
			return GuiStateSingleton.GetInstance().GuiController;
		}


		/// <summary>
		/// Plays the user while the code under test waits in a dialog's message loop: a timer runs the steps in turn, a step on each tick
		/// until it returns true; a tick while a step runs (e.g. in DoEvents) is skipped. Past a minute the dialogs still open are closed,
		/// so a test that goes wrong ends.
		/// </summary>
		private static Timer Drive(params Func<bool>[] steps)
		{
			int next = 0;
			bool running = false;
			var deadline = DateTime.UtcNow.AddMinutes(1);
			var timer = new Timer { Interval = 200 };
			timer.Tick += (sender, e) =>
			{
				if(!running && (next < steps.Length))
				{
					running = true;
					next += steps[next]() ? 1 : 0;
					running = false;
				}
				if(DateTime.UtcNow > deadline)
				{
					foreach(var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
					{
						dialog.Close();
					}
				}
			};
			timer.Start();
			return timer;
		}


		/// <summary>
		/// A step on the open dialog of the type (with the title, when given): false while there's none.
		/// </summary>
		private static Func<bool> OnDialog<T>(Func<T, bool> step, string title = null) where T : Form
		{
			return () =>
			{
				var dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && ((title == null) || (f.Text == title)));
				return (dialog != null) && step(dialog);
			};
		}


		/// <summary>
		/// Gets a control or other field of the form.
		/// </summary>
		private static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}


		/// <summary>
		/// Clicks the button of the form; true.
		/// </summary>
		private static bool Click(Form form, string buttonName)
		{
			Field<Button>(form, buttonName).PerformClick();
			return true;
		}


		/// <summary>
		/// Enables the filter in the filter editor, types its fragments and clicks the button.
		/// </summary>
		private static bool EditFilter(FilterSettingsEditor editor, string filterName, string fragments, string buttonName)
		{
			var filters = Field<ListBox>(editor, "_filterDefinitionsListBox");
			filters.SelectedIndex = filters.Items.IndexOf(filterName);
			Field<CheckBox>(editor, "_isEnabledCheckBox").Checked = true;
			Field<TextBox>(editor, "_multiFragmentTextBox").Text = fragments;
			// as leaving the text box does
			editor.ValidateChildren();
			return Click(editor, buttonName);
		}


		/// <summary>
		/// Sets the threshold of the slow SQL statement analysis in the analysis settings editor and clicks the button.
		/// </summary>
		private static bool EditSlowSqlThreshold(AnalysisSettingsEditor editor, decimal threshold, string buttonName)
		{
			var functions = Field<ListBox>(editor, "_analysisFunctionsListBox");
			functions.SelectedIndex = functions.Items.IndexOf("Slow SQL Statement");
			Field<NumericUpDown>(editor, "_thresholdNumericUpDown").Value = threshold;
			return Click(editor, buttonName);
		}


		/// <summary>
		/// Sets preferences in the grid of the preferences editor, as the user does, and clicks the button.
		/// </summary>
		private static bool EditPreferences(PreferencesEditor editor, bool wordWrap, string buttonName)
		{
			var edited = (UserPreferences)Field<PropertyGrid>(editor, "_preferencesGrid").SelectedObject;
			edited.WordWrap = wordWrap;
			edited.OpenRealTimeViewerAtStartup = !wordWrap;
			edited.IdentifierColor = wordWrap ? Color.Blue : Color.Red;
			edited.TextFont = new Font(FontFamily.GenericSerif, wordWrap ? 14f : 8f);
			return Click(editor, buttonName);
		}


		/// <summary>
		/// Runs the example program as the application named; it records through the pipe into whatever listens.
		/// </summary>
		private static void RunExample(string applicationName)
		{
			TestUtils.RunProgram("../examples/AdoNetExample/bin/AdoNetExample.exe", "Mono.Data.Sqlite 'Data Source=:memory:' " + applicationName);
		}


		/// <summary>
		/// Runs the body with the application data folder (under Mono: XDG_CONFIG_HOME) in a new folder, and puts the core's default
		/// settings back afterwards.
		/// </summary>
		private static void InNewConfigFolder(Action body)
		{
			var previous = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
			var originals = TestUtils.CreateTempFolder();
			try
			{
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", originals);
				CoreStateSingleton.GetInstance().SaveSettings();
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", TestUtils.CreateTempFolder());
				body();
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", originals);
				CoreStateSingleton.GetInstance().LoadSettings();
			}
			finally
			{
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", previous);
			}
		}
	}
}
