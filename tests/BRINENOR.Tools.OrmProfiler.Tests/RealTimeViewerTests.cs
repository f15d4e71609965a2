using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using BRINENOR.Tools.OrmProfiler.Client.Classes;
using BRINENOR.Tools.OrmProfiler.Client.Controls;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis;
using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis.RealTime;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Client.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Janus.Windows.UI.Tab;
using Xunit;

namespace BRINENOR.Tools.OrmProfiler.Tests
{
	/// <summary>
	/// The real-time viewer's jobs, from the main window opened behind the licence check, with the example program sending over the pipe:
	/// the live trees, the graphs and a snapshot of a range, the buttons, the alerts. In the interceptor's collection, as all listen on the
	/// one pipe.
	/// </summary>
	[Collection("Interceptor")]
	public class RealTimeViewerTests
	{
		private const int AlertsColumn = 7;
		private static readonly Lazy<Control> _userInterfaceThread = new Lazy<Control>(StartUserInterfaceThread);

		[Fact]
		public void EachLiveApplicationHasItsTabWithItsTreeAndTheSelectedNodesDetails()
		{
			WithViewer((mainWindow, viewer) =>
			{
				// opened at start-up, as the preferences say by default; the menu and the home tab's button reach the same viewer
				GuiStateSingleton.GetInstance().GuiController.OpenRealTimeViewer();
				Assert.Same(viewer, mainWindow.MdiChildren.OfType<RealTimeViewer>().Single());
				CoreStateSingleton.GetInstance().Preferences.ScrollViewToLastNode = true;

				var name = RunExample(null);
				RunExample(name);
				TreeList tree = null;
				Assert.True(PumpUntil(() => (tree = TreeOf(viewer, name)) != null && tree.Nodes.Count == 2 && tree.Nodes.All(c => NodesOf(c, TreeNodeType.Command).Count() == 7)),
							"the two runs didn't show");
				Assert.Equal(TreeNodeType.ConnectionClose, ((TagEntry<TreeNodeType>)tree.FocusedNode.Tag).NodeTypeSpecification);
				Assert.Same(tree.Nodes[1], tree.FocusedNode.ParentNode);

				tree.SetFocusedNode(NodesOf(tree.Nodes[0], TreeNodeType.Command).First());
				Assert.Equal("Selected command information", Descendants(viewer).OfType<CommandViewer>().Single().Parent.Text);
			});
		}

		[Fact]
		public void GraphsCountEachSecondAndTheRangeSelectedWithTheMouseBecomesASnapshot()
		{
			WithViewer((mainWindow, viewer) =>
			{
				var graphsTab = Descendants(viewer).OfType<TabPage>().Single(p => p.Text == "Activity Graphs");
				((TabControl)graphsTab.Parent).SelectedTab = graphsTab;
				var charts = Descendants(graphsTab).OfType<RangeSelectionChartControl>().ToDictionary(c => c.Parent.Text);
				var before = RunExample(null);
				Thread.Sleep(1000);
				var rangeStart = DateTime.Now;
				var inRange = RunExample(null);
				var rangeEnd = DateTime.Now.AddMilliseconds(200);
				Func<string, string, double> total = (title, name) => charts[title].Series.Where(s => s.Name == name).SelectMany(s => s.Points).Sum(p => p.Value);
				Assert.True(PumpUntil(() => total("Commands per second", inRange) == 7 && total("Connections per second", inRange) == 1), "the graphs didn't count");
				Assert.Equal(7, total("Commands per second", before));

				var chart = charts["Commands per second"];
				SendMouse(chart, "OnMouseDown", ((XYDiagram)chart.Diagram).DiagramToPoint(rangeStart, 0).Point.X);
				SendMouse(chart, "OnMouseUp", ((XYDiagram)chart.Diagram).DiagramToPoint(rangeEnd, 0).Point.X);
				Assert.Equal(2, ((XYDiagram)charts["Connections per second"].Diagram).AxisX.ConstantLines.Count);
				// the snapshot is made, cloned and filtered; its analysis stops at the licence check
				Assert.Throws<InvalidOperationException>(() => ButtonOf(viewer, "Create snapshot from selected range").PerformClick());
				Assert.DoesNotContain(SnapshotWith(inRange).Applications, a => a.ApplicationName == before);
			});
		}

		[Fact]
		public void PauseDropsWhatArrivesClearEmptiesTheViewerAndRecordingStopsIntoASnapshot()
		{
			WithViewer((mainWindow, viewer) =>
			{
				var receiver = (RealTimeViewReceiver)typeof(RealTimeViewer).GetField("_receiver", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(viewer);
				ButtonOf(viewer, "&Pause").PerformClick();
				Assert.EndsWith("(Paused)", viewer.Text);
				var whilePaused = RunExample(null);
				// what was sent while paused has arrived before the user resumes
				PumpUntil(() => false, 1000);
				ButtonOf(viewer, "R&un").PerformClick();
				var whileRunning = RunExample(null);
				Assert.True(PumpUntil(() => TreeOf(viewer, whileRunning) != null), "the run after the pause didn't show");
				Assert.Null(TreeOf(viewer, whilePaused));
				ButtonOf(viewer, "&Clear").PerformClick();
				Assert.Empty(Descendants(viewer).OfType<UITabPage>());
				Assert.Empty(receiver.DataMap.GetAllConnections(false));

				var interval = Descendants(viewer).OfType<Janus.Windows.GridEX.EditControls.NumericEditBox>().Single();
				interval.Value = 5;
				Assert.False(viewer.ValidateChildren());
				Assert.Equal(60, receiver.IntervalLength);
				interval.Value = 15;
				Assert.True(viewer.ValidateChildren());
				Assert.Equal(15, receiver.IntervalLength);
				Descendants(viewer).OfType<CheckBox>().Single(c => c.Parent.Text.StartsWith("Auto Data Cleanup")).Checked = false;
				Assert.False(receiver.EnableAutoCleanup || interval.Enabled);

				ButtonOf(viewer, "&Record to snapshot").PerformClick();
				Assert.Contains("-- Recording --", viewer.Text);
				var recorded = RunExample(null);
				Assert.True(PumpUntil(() => TreeOf(viewer, recorded) != null), "the recorded run didn't show");
				// the recording becomes a snapshot; its analysis stops at the licence check
				Assert.Throws<InvalidOperationException>(() => ButtonOf(viewer, "&Stop recording").PerformClick());
				Assert.DoesNotContain(SnapshotWith(recorded).Applications, a => a.ApplicationName == whileRunning);
			});
		}

		[Fact]
		public void AlertsOfTheRealTimeAnalysisShowOnTheirNodes()
		{
			var settings = CoreStateSingleton.GetInstance().RealTimeAnalysisSettingsToUse;
			var threshold = settings.SlowSQLStatementThreshold;
			settings.SlowSQLStatementThreshold = 0.0;
			try
			{
				WithViewer((mainWindow, viewer) =>
				{
					var name = RunExample(null);
					TreeList tree = null;
					Func<IEnumerable<TreeListNode>> alerted = () => NodesOf(tree.Nodes[0], TreeNodeType.Command).Where(n => true.Equals(n.GetValue(AlertsColumn)));
					Assert.True(PumpUntil(() => (tree = TreeOf(viewer, name)) != null && alerted().Count() >= 6), "the alerts didn't show");
					Assert.All(alerted(), n => Assert.Contains(((Command)((TagEntry<TreeNodeType>)n.Tag).RepresentedObject).Alerts, a => a is SlowSQLExecutionAlert));
				});
			}
			finally
			{
				settings.SlowSQLStatementThreshold = threshold;
			}
		}

		/// <summary>
		/// Opens the main window behind the licence check, with the default preferences, and does the job given with the real-time viewer
		/// it opens at start-up; then closes the viewer.
		/// </summary>
		private static void WithViewer(Action<MainWindow, RealTimeViewer> job)
		{
			OnUserInterfaceThread(() =>
			{
				CoreStateSingleton.GetInstance().Initialize(TestUtils.CreateTempFolder(), null, null, null);
				using(var mainWindow = new MainWindow(new string[0]))
				{
					mainWindow.Show();
					var viewer = mainWindow.MdiChildren.OfType<RealTimeViewer>().Single();
					try
					{
						job(mainWindow, viewer);
					}
					finally
					{
						viewer.Close();
					}
				}
			});
		}

		/// <summary>
		/// Does the job on the thread which handles the windows' messages and which started the listener, as in the client: the listener
		/// hands what it receives to the synchronization context of the thread which started it. The thread lasts as long as the tests, as
		/// the listener does.
		/// </summary>
		internal static void OnUserInterfaceThread(Action job)
		{
			Exception error = null;
			_userInterfaceThread.Value.Invoke((Action)(() =>
			{
				try
				{
					job();
				}
				catch(Exception e)
				{
					error = e;
				}
			}));
			if(error != null)
			{
				ExceptionDispatchInfo.Capture(error).Throw();
			}
		}

		/// <summary>
		/// Starts the thread which handles the windows' messages, with the listener; returns a control of that thread to invoke on.
		/// </summary>
		private static Control StartUserInterfaceThread()
		{
			Control invoker = null;
			var started = new ManualResetEvent(false);
			var thread = new Thread(() =>
			{
				invoker = new Control();
				invoker.CreateControl();
				SynchronizationContext.SetSynchronizationContext(new ControlSynchronizationContext(invoker));
				Listener.GetInstance();
				started.Set();
				Application.Run();
			}) { IsBackground = true };
			thread.Start();
			started.WaitOne();
			return invoker;
		}

		/// <summary>
		/// Gets the loaded snapshot which holds the application named.
		/// </summary>
		private static Snapshot SnapshotWith(string applicationName)
		{
			return CoreStateSingleton.GetInstance().LoadedSnapshots.Single(s => s.Applications.Any(a => a.ApplicationName == applicationName));
		}

		/// <summary>
		/// Runs the example program once as the application named (a new name when null) and returns the name.
		/// </summary>
		private static string RunExample(string name)
		{
			name = name ?? "RealTime" + Guid.NewGuid().ToString("N").Substring(0, 8);
			TestUtils.RunProgram("../examples/AdoNetExample/bin/AdoNetExample.exe", "Mono.Data.Sqlite 'Data Source=:memory:' " + name);
			return name;
		}

		/// <summary>
		/// Handles the window messages until the condition holds, for at most the milliseconds given; returns whether it held.
		/// </summary>
		internal static bool PumpUntil(Func<bool> condition, int timeoutInMS = 15000)
		{
			var watch = Stopwatch.StartNew();
			while(!condition())
			{
				if(watch.ElapsedMilliseconds > timeoutInMS)
				{
					return false;
				}
				Application.DoEvents();
				Thread.Sleep(20);
			}
			return true;
		}

		/// <summary>
		/// Gets the connections tree of the application's tab, or null when the application has no tab.
		/// </summary>
		private static TreeList TreeOf(Control viewer, string applicationName)
		{
			var page = Descendants(viewer).OfType<UITabPage>().FirstOrDefault(p => p.Text == applicationName);
			return (page == null) ? null : Descendants(page).OfType<TreeList>().Single();
		}

		/// <summary>
		/// Gets the node and the nodes below it of the type given.
		/// </summary>
		private static IEnumerable<TreeListNode> NodesOf(TreeListNode node, TreeNodeType type)
		{
			var below = node.Nodes.SelectMany(n => NodesOf(n, type));
			return ((TagEntry<TreeNodeType>)node.Tag).NodeTypeSpecification == type ? new[] { node }.Concat(below) : below;
		}

		/// <summary>
		/// Gets the control's controls, all levels down.
		/// </summary>
		private static IEnumerable<Control> Descendants(Control control)
		{
			return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
		}

		/// <summary>
		/// Gets the viewer's button with the text given.
		/// </summary>
		private static Button ButtonOf(Control viewer, string text)
		{
			return Descendants(viewer).OfType<Button>().Single(b => b.Text == text);
		}

		/// <summary>
		/// Sends the chart a left mouse button event at the x given, halfway up.
		/// </summary>
		private static void SendMouse(Control chart, string handler, int x)
		{
			var args = new MouseEventArgs(MouseButtons.Left, 1, x, chart.Height / 2, 0);
			chart.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(chart, new object[] { args });
		}

		/// <summary>
		/// Hands the work posted to the thread of the control. Mono's context for windows handed it to another test's thread, the first of the
		/// process which made a window, which handles no messages after its test.
		/// </summary>
		private class ControlSynchronizationContext : SynchronizationContext
		{
			private readonly Control _control;

			internal ControlSynchronizationContext(Control control)
			{
				_control = control;
			}

			public override void Post(SendOrPostCallback d, object state)
			{
				_control.BeginInvoke(d, state);
			}
		}
	}
}
