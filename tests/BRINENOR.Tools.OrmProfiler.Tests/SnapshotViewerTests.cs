using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BRINENOR.Tools.OrmProfiler.Client.Classes;
using BRINENOR.Tools.OrmProfiler.Client.Controls;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Client.Core.Visitors;
using BRINENOR.Tools.OrmProfiler.Client.Forms;
using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.OrmProfiler.Shared.Messages;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Janus.Windows.UI.Tab;
using Xunit;

namespace BRINENOR.Tools.OrmProfiler.Tests
{
	/// <summary>
	/// The snapshot viewer, driven through the client's main window and GUI controller behind the licence check: a snapshot opened into a
	/// viewer, a selected node's detail pane and the other views following it, the save and load round trip, and the nodes the low-level
	/// activity rows select. The snapshot holds what the example program does: a transaction with two inserts, a reader and a failing statement.
	/// </summary>
	[Collection("Client windows")]
	public class SnapshotViewerTests
	{
		#region Class Member Declarations
		private Guid _transactionId, _insertId, _readerId, _failingId;
		#endregion

		[Fact]
		public void SelectedCommandBindsTheDetailPaneAndEveryViewFollows()
		{
			var file = Path.Combine(TestUtils.CreateTempFolder(), "recorded.opsnapshot");
			string error;
			Assert.True(this.CreateRecordedSnapshot().SaveToFile(file, out error), error);
			var mainWindow = ShowMainWindow();
			try
			{
				GuiStateSingleton.GetInstance().GuiController.PerformOpenSnapshotAction(file);
				var applicationViewer = Find<ApplicationViewer>(mainWindow.MdiChildren.OfType<SnapshotViewer>().Single());
				var tree = Find<TreeList>(Find<ChronologicalConnectionsViewer>(applicationViewer));

				tree.SetFocusedNode(FindNode(tree.Nodes, _readerId));
				Assert.Contains("example_item", Find<RichTextBox>(Find<CommandViewer>(applicationViewer), "_sqlTextBox").Text);
				var groupedView = (GridView)Find<GridControl>(Find<GroupedQueriesViewer>(applicationViewer)).MainView;
				Assert.Equal(_readerId, ((BindableCommand)groupedView.GetRow(groupedView.FocusedRowHandle)).RepresentedCommand.CommandId);
				var lowLevelView = (GridView)Find<GridControl>(Find<LowLevelActivityElementViewer>(applicationViewer)).MainView;
				Assert.Equal(_readerId, ((LowLevelActionElement)lowLevelView.GetRow(lowLevelView.FocusedRowHandle)).ElementId);

				tree.SetFocusedNode(FindNode(tree.Nodes, _failingId));
				Assert.True(Find<UITab>(Find<CommandViewer>(applicationViewer)).TabPages["ExceptionDetailsTab"].TabVisible);

				var beginNode = FindNode(tree.Nodes, _transactionId);
				tree.SetFocusedNode(beginNode);
				Assert.Equal("1", Find<Control>(Find<TransactionViewer>(applicationViewer), "_numberOfCommandsLabel").Text);
				// the commit follows its begin node in the Open node, as the reader after it runs outside the transaction
				var siblings = beginNode.ParentNode.Nodes.ToList();
				Assert.Equal(TreeNodeType.TransactionEnd, ((TagEntry<TreeNodeType>)siblings[siblings.IndexOf(beginNode) + 1].Tag).NodeTypeSpecification);
			}
			finally
			{
				CloseMainWindow(mainWindow);
			}
		}


		[Fact]
		public void SavedSnapshotIsRecentAndLoadsBackIntoOneTab()
		{
			var file = Path.Combine(TestUtils.CreateTempFolder(), "saved.opsnapshot");
			var mainWindow = ShowMainWindow();
			try
			{
				var controller = GuiStateSingleton.GetInstance().GuiController;
				var snapshot = this.CreateRecordedSnapshot();
				CoreStateSingleton.GetInstance().AddLoadedSnapshot(snapshot);
				var viewer = controller.OpenSnapshotInTab(snapshot);
				AnswerDialogs(Tuple.Create<string, Action<Form>>("Save Snapshot", f =>
								  {
									  Find<ComboBox>(f, null, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
									  Find<Button>(f, null, b => b.Text == "Save").PerformClick();
								  }),
							  Tuple.Create<string, Action<Form>>("Save result", f => Find<Button>(f, null, b => b.Text == "OK").PerformClick()));
				// the viewer's menu: File, Save Snapshot...
				var fileMenu = (ToolStripMenuItem)Find<MenuStrip>(viewer).Items.Cast<ToolStripItem>().Single(i => i.Text == "File");
				fileMenu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Save Snapshot...").PerformClick();

				Assert.True(File.Exists(file));
				Assert.Equal(file, mainWindow.RecentSnapshotManager.First());
				Assert.Equal("Snapshot file: " + file, Find<StatusStrip>(mainWindow).Items[0].Text);
				controller.CloseActiveTab();
				Assert.Empty(mainWindow.MdiChildren.OfType<SnapshotViewer>());
				controller.PerformOpenSnapshotAction(file);
				controller.PerformOpenSnapshotAction(file);
				var loaded = mainWindow.MdiChildren.OfType<SnapshotViewer>().Single();
				Assert.NotSame(viewer, loaded);
				Assert.Equal(file, loaded.ViewedSnapshotFilename);
				Assert.Equal("TestApp", Find<UITab>(loaded).TabPages.Single().Text);
			}
			finally
			{
				CloseMainWindow(mainWindow);
			}
		}


		[Fact]
		public void LowLevelRowsSelectTheirUsagePeriodTransactionCommandOrConnection()
		{
			var application = this.CreateRecordedSnapshot().Applications.Single();
			var gatherer = new GenericInformationGatherer();
			gatherer.Handle(application);
			var viewer = new LowLevelActivityElementViewer();
			var selected = new List<TagEntry<TreeNodeType>>();
			viewer.NodeSelected += (s, e) => selected.Add(e.Value);
			viewer.BindData(gatherer);
			var grid = Find<GridControl>(viewer);
			for(int row = 1; row < grid.RowCount; row++)
			{
				((GridView)grid.MainView).FocusedRowHandle = row;
			}

			var usagePeriod = gatherer.GetAllUsagePeriods(true).Single();
			var transaction = gatherer.GetTransaction(_transactionId);
			Func<Guid, Command> command = gatherer.GetCommand;
			var expected = new object[]
						   {
							   TreeNodeType.ConnectionOpen, usagePeriod, TreeNodeType.TransactionBegin, transaction, TreeNodeType.Command, command(_insertId),
							   TreeNodeType.TransactionBegin, transaction, TreeNodeType.Command, command(_readerId), TreeNodeType.Command, command(_readerId),
							   TreeNodeType.Command, command(_failingId), TreeNodeType.Command, command(_failingId), TreeNodeType.ConnectionOpen, usagePeriod,
							   TreeNodeType.Connection, gatherer.GetConnection(usagePeriod)
						   };
			Assert.Equal(expected, selected.SelectMany(t => new[] { t.NodeTypeSpecification, t.RepresentedObject }));
		}


		/// <summary>
		/// Creates a snapshot of one application with the messages the interceptor sends for: open, begin transaction, an insert with a
		/// parameter, commit, a reader which reads 2 rows, a statement which fails, close and dispose. Keeps the ids of the transaction and commands.
		/// </summary>
		private Snapshot CreateRecordedSnapshot()
		{
			var snapshot = new Snapshot();
			_transactionId = Guid.NewGuid();
			_insertId = Guid.NewGuid();
			_readerId = Guid.NewGuid();
			_failingId = Guid.NewGuid();
			var connection = new SqlConnection("Data Source=nowhere;Initial Catalog=db");
			var insert = new SqlCommand("INSERT INTO example_item (id, name) VALUES (1, @name)", connection);
			insert.Parameters.AddWithValue("@name", "first");
			var add = RecordedMessages.CreateConnectionAdder(snapshot.GetRepository(), "TestApp");
			Action<SqlCommand, Guid, Guid, CommandExecutionType, int> execute = (command, commandId, transactionId, executionType, rowsAffected) =>
			{
				add(new CommandExecutionStartedMessage(command, executionType) { CommandId = commandId, TransactionId = transactionId });
				add(new CommandExecutionEndedMessage(command, rowsAffected, 1.5) { CommandId = commandId });
			};
			add(new ConnectionOpenedMessage(connection));
			add(new TransactionStartedMessage(IsolationLevel.Serializable) { TransactionId = _transactionId });
			execute(insert, _insertId, _transactionId, CommandExecutionType.ExecuteNonQuery, 1);
			add(new TransactionEndedMessage(TransactionEndAction.Commit, 3.0) { TransactionId = _transactionId });
			execute(new SqlCommand("SELECT id, name FROM example_item", connection), _readerId, Guid.Empty, CommandExecutionType.ExecuteReader, -1);
			add(new DataReaderReadStartedMessage(_readerId));
			add(new DataReaderReadEndedMessage(_readerId, 2, 0.5));
			add(new CommandExecutionStartedMessage(new SqlCommand("SELECT * FROM missing_table", connection), CommandExecutionType.ExecuteNonQuery) { CommandId = _failingId });
			add(new ExceptionCaughtMessage(_failingId, new InvalidOperationException("no such table: missing_table")));
			add(new ConnectionClosedMessage(20.0));
			add(new ConnectionDisposedMessage());
			return snapshot;
		}


		/// <summary>
		/// Creates and shows the main window as the client's start does past the licence check, without the real-time viewer.
		/// </summary>
		private static MainWindow ShowMainWindow()
		{
			var coreState = CoreStateSingleton.GetInstance();
			coreState.Initialize(TestUtils.CreateTempFolder(), null, null, null);
			coreState.Preferences.OpenRealTimeViewerAtStartup = false;
			var mainWindow = new MainWindow(new string[0]);
			mainWindow.Show();
			return mainWindow;
		}


		/// <summary>
		/// Closes the tabs and disposes the main window without closing it, so the user's window state file isn't written.
		/// </summary>
		private static void CloseMainWindow(MainWindow mainWindow)
		{
			GuiStateSingleton.GetInstance().GuiController.CloseAllTabsExceptTabsSpecified(null);
			mainWindow.Dispose();
		}


		/// <summary>
		/// Answers the modal dialogs the client shows next, in order: each is found by its title once it is shown.
		/// </summary>
		private static void AnswerDialogs(params Tuple<string, Action<Form>>[] answers)
		{
			var pending = new Queue<Tuple<string, Action<Form>>>(answers);
			var timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == pending.Peek().Item1);
				if(dialog == null)
				{
					return;
				}
				pending.Dequeue().Item2(dialog);
				if(pending.Count == 0)
				{
					timer.Dispose();
				}
			};
			timer.Start();
		}


		/// <summary>
		/// Returns the first control of the type below the root (the root included) with the name, when given, which passes the condition, when given.
		/// </summary>
		private static T Find<T>(Control root, string name = null, Func<T, bool> condition = null) where T : Control
		{
			var found = root as T;
			if(found != null && (name == null || root.Name == name) && (condition == null || condition(found)))
			{
				return found;
			}
			return root.Controls.Cast<Control>().Select(c => Find(c, name, condition)).FirstOrDefault(c => c != null);
		}


		/// <summary>
		/// Returns the node of the tree whose tag represents the command or transaction with the id.
		/// </summary>
		private static TreeListNode FindNode(IEnumerable<TreeListNode> nodes, Guid id)
		{
			foreach(var node in nodes)
			{
				var represented = ((TagEntry<TreeNodeType>)node.Tag).RepresentedObject;
				if((represented is Command && ((Command)represented).CommandId == id) || (represented is Transaction && ((Transaction)represented).TransactionId == id))
				{
					return node;
				}
				var found = FindNode(node.Nodes, id);
				if(found != null)
				{
					return found;
				}
			}
			return null;
		}
	}
}
