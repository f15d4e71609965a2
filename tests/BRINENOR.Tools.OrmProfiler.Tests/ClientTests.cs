using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using BRINENOR.Tools.OrmProfiler.Client.Classes;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis;
using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis.RealTime;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Client.Forms;
using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.OrmProfiler.Shared.Messages;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using Xunit;

namespace BRINENOR.Tools.OrmProfiler.Tests
{
	/// <summary>
	/// The client's own logic: the recent files list, the time totals and alert filter of the tree lists, and that every form and control
	/// finds its resources.
	/// </summary>
	[Collection("Client windows")]
	public class ClientTests
	{
		[Fact]
		public void RecentFilesListKeepsTheMostRecentFirstWithoutDoubles()
		{
			var list = new MRUList();
			int changes = 0;
			list.ContentChanged += (s, e) => changes++;
			// Five more files than the list holds. The asserts show it holds 20: file0 to file24
			// are added and file0 to file4 fall off.
			for(int i = 0; i < GuiConstants.NumberOfProjectsInMRUList + 5; i++)
			{
				list.AddFileToMRU("file" + i, false);
			}
			// Re-adding moves file10 to the front without a second entry. Only this call, with
			// true, raises ContentChanged, hence one change.
			list.AddFileToMRU("file10", true);

			Assert.Equal(GuiConstants.NumberOfProjectsInMRUList, list.Count());
			Assert.Equal(new[] { "file10", "file24", "file23" }, list.Take(3));
			Assert.Single(list, "file10");
			Assert.DoesNotContain("file4", list);
			Assert.Equal(1, changes);
		}

		[Fact]
		public void CommandTimesAddUpInEveryParentOnceEach()
		{
			var dbColumn = new TreeListColumn();
			var netColumn = new TreeListColumn();
			var tree = new TreeList();
			// Text column first, then the database time and the net time columns.
			tree.Columns.AddRange(new[] { new TreeListColumn(), dbColumn, netColumn });
			var root = tree.AppendNode(new object[] { "Connection", null, null }, null, new TagEntry<TreeNodeType>(TreeNodeType.Connection, null));
			var period = tree.AppendNode(new object[] { "Open", null, null }, root, new TagEntry<TreeNodeType>(TreeNodeType.ConnectionOpen, null));
			var first = new Command(Guid.NewGuid(), Guid.NewGuid()) { ExecutionDurationInMS = 2.5 };
			var second = new Command(Guid.NewGuid(), Guid.NewGuid()) { ExecutionDurationInMS = 1.0, DataReaderReadDurationInMS = 4.0 };
			var firstNode = tree.AppendNode(new object[] { "SELECT 1", 2.5, null }, period, new TagEntry<TreeNodeType>(TreeNodeType.Command, first));
			var secondNode = tree.AppendNode(new object[] { "SELECT 2", 1.0, 4.0 }, period, new TagEntry<TreeNodeType>(TreeNodeType.Command, second));

			GuiUtils.UpdateCommandParentTimeCells(firstNode, first, dbColumn, netColumn);
			GuiUtils.UpdateCommandParentTimeCells(secondNode, second, dbColumn, netColumn);
			// Updating the same command again must not add its times a second time.
			GuiUtils.UpdateCommandParentTimeCells(secondNode, second, dbColumn, netColumn);
			first.DataReaderReadDurationInMS = 0.5;
			// A changed duration replaces the command's earlier share: database 2.5 + 1.0 = 3.5,
			// net 0.5 + 4.0 = 4.5, in both parents.
			GuiUtils.UpdateCommandParentTimeCells(firstNode, first, dbColumn, netColumn);

			foreach(var parent in new[] { root, period })
			{
				Assert.Equal(3.5, parent.GetValue(dbColumn));
				Assert.Equal(4.5, parent.GetValue(netColumn));
			}
		}

		[Fact]
		public void AlertFilterShowsOnlyNodesWithAlertsAndTheirParents()
		{
			var tree = new TreeList();
			tree.Columns.AddRange(new[] { new TreeListColumn() });
			var withAlert = new Command(Guid.NewGuid(), Guid.NewGuid());
			var alert = new SlowSQLExecutionAlert(10, 20);
			withAlert.AddAlert(alert);
			// The root's own command has no alert; it stays visible only because a child has one.
			var root = tree.AppendNode(new object[] { "Connection" }, null, new TagEntry<TreeNodeType>(TreeNodeType.Connection, new Command(Guid.NewGuid(), Guid.NewGuid())));
			var alertNode = tree.AppendNode(new object[] { "SELECT 1" }, root, new TagEntry<TreeNodeType>(TreeNodeType.Command, withAlert));
			var plainNode = tree.AppendNode(new object[] { "SELECT 2" }, root, new TagEntry<TreeNodeType>(TreeNodeType.Command, new Command(Guid.NewGuid(), Guid.NewGuid())));

			GuiUtils.FilterTreeListOnAlerts(tree, true);
			Assert.True(root.Visible);
			Assert.True(alertNode.Visible);
			Assert.False(plainNode.Visible);
			Assert.Equal("Alert: " + alert.Description, GuiUtils.GetAlertsDescription(withAlert));

			GuiUtils.FilterTreeListOnAlerts(tree, false);
			Assert.True(plainNode.Visible);
		}

		[Fact]
		public void EveryFormAndControlFindsItsResources()
		{
			// the editors read the preferences, which Initialize creates.
			CoreStateSingleton.GetInstance().Initialize(TestUtils.CreateTempFolder(), null, null, null);
			// Never opened; the message only reads it.
			var connection = new SqlConnection("Data Source=nowhere");
			var snapshot = new Snapshot();
			var message = new ConnectionOpenedMessage(connection) { ApplicationName = "TestApp", ApplicationInstanceId = Guid.NewGuid(), ConnectionId = Guid.NewGuid(),
																	 ConnectionUsagePeriodId = Guid.NewGuid(), TypeOfDatabase = DatabaseType.SQLServer, SequenceId = 1 };
			snapshot.GetRepository().AddMessage(message);
			// One argument for each parameter type a constructor takes; any other type gets the
			// string "test".
			Func<Type, object> argumentFor = t => t == typeof(Snapshot) ? snapshot : t == typeof(ApplicationInstance) ? (object)snapshot.Applications.Single()
												 : t == typeof(RealTimeViewReceiver) ? new RealTimeViewReceiver(60) : t == typeof(Exception) ? new InvalidOperationException("test")
												 : t == typeof(string[]) ? new string[0] : (object)"test";
			var controlTypes = typeof(MainWindow).Assembly.GetTypes().Where(t => typeof(Control).IsAssignableFrom(t) && !t.IsAbstract).ToList();

			foreach(var type in controlTypes)
			{
				// Only the first constructor reflection returns is tried.
				var constructor = type.GetConstructors(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).First();
				// not disposed: RealTimeViewer's Dispose expects the controller its OnLoad creates.
				Assert.NotNull(constructor.Invoke(constructor.GetParameters().Select(p => argumentFor(p.ParameterType)).ToArray()));
			}
			Assert.Contains(typeof(HomeTab), controlTypes);
			// Guards against the type scan finding too few controls for the test to mean anything.
			Assert.True(controlTypes.Count > 30);
		}
	}
}
