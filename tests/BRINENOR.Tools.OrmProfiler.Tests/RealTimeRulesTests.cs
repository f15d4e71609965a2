using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis.RealTime;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Client.Core.Visitors;
using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.OrmProfiler.Shared.Messages;
using Xunit;

namespace BRINENOR.Tools.OrmProfiler.Tests
{
	/// <summary>
	/// The rules the real-time viewer rests on: changes reach the viewer throttled, data older than the interval goes, the real-time analysis
	/// alerts once. In the interceptor's collection, as the model's events and the pipe are the process's own.
	/// </summary>
	[Collection("Interceptor")]
	public class RealTimeRulesTests
	{
		[Fact]
		public void ChangesOfAnElementReachItsSubscriberOnceABatch()
		{
			var unwatched = ElementsOf(RunAt(1.0)).OfType<Command>().Single();
			var application = RunAt(1.0);
			var command = ElementsOf(application).OfType<Command>().Single();
			var subscriber = new RecordingSubscriber(application.ApplicationInstanceId);
			var dispatcher = EventDispatcherSingleton.GetInstance();
			// on the thread of the windows, which is the one the listener hands its messages to
			RealTimeViewerTests.OnUserInterfaceThread(() =>
			{
				using(var form = new Form())
				{
					var handle = form.Handle;
					var receiver = new RealTimeViewReceiver(60);
					var processor = new RealTimeEventProcessor(form, receiver);
					processor.AddRealTimeEventSubscriberRegistrationFunc(m => processor.RegisterIRealTimeEventSubscriber(subscriber));
					try
					{
						dispatcher.RaiseApplicationInstanceAdded(new Repository(), application);
						// earlier in the batch, a change of an application that has no viewer
						dispatcher.RaiseCommandChanged(unwatched);
						for(int i = 0; i < 5; i++)
						{
							dispatcher.RaiseCommandChanged(command);
						}
						RealTimeViewerTests.PumpUntil(() => false, 1500);
						Assert.Equal(new ModelBase[] { command }, subscriber.Changed);
						dispatcher.RaiseCommandChanged(command);
						RealTimeViewerTests.PumpUntil(() => false, 1500);
						Assert.Equal(2, subscriber.Changed.Count);
					}
					finally
					{
						processor.Dispose();
						receiver.StopListening();
					}
				}
			});
		}

		[Fact]
		public void DataOlderThanTheIntervalIsRemovedUnlessPausedOrTurnedOff()
		{
			// an interval of a second, which the viewer doesn't allow, keeps the test short
			var receiver = new RealTimeViewReceiver(1);
			var old = RunAt(1.0, 1.0);
			Thread.Sleep(2100);
			var recent = RunAt(1.0);
			var removed = new List<ConnectionRemovedEventArgs>();
			EventHandler<ConnectionRemovedEventArgs> handler = (s, e) => removed.Add(e);
			foreach(var element in ElementsOf(old).Concat(ElementsOf(recent)))
			{
				receiver.AddToDataMap(new ModelEventArgs<ModelBase>(element));
			}
			EventDispatcherSingleton.GetInstance().ConnectionRemoved += handler;
			try
			{
				receiver.UpdateInterval(true);
				receiver.EnableAutoCleanup = false;
				receiver.UpdateInterval(false);
				Assert.Equal(2, receiver.DataMap.GetAllConnections(false).Count);

				receiver.EnableAutoCleanup = true;
				receiver.UpdateInterval(false);
				Assert.Equal(recent.Connections, receiver.DataMap.GetAllConnections(false));
				var removal = removed.Single();
				Assert.Same(old.Connections.Single(), removal.RemovedConnection);
				Assert.Equal(ElementsOf(old).OfType<Command>().Select(c => c.CommandId).OrderBy(i => i), removal.CommandIds.OrderBy(i => i));
				var counts = receiver.DataMap.GetAllAggregators().ToDictionary(a => a.ApplicationId, a => a.GetNumberOfCommandsPerTickSecond().Sum(p => p.Value2));
				Assert.Equal(0, counts[old.ApplicationInstanceId]);
				Assert.Equal(1, counts[recent.ApplicationInstanceId]);
				Assert.Throws<ArgumentOutOfRangeException>(() => receiver.IntervalLength = 0);
			}
			finally
			{
				EventDispatcherSingleton.GetInstance().ConnectionRemoved -= handler;
			}
		}

		[Fact]
		public void AnalyzerAlertsOnceOnTheElementsPastTheThresholds()
		{
			var receiver = new RealTimeViewReceiver(60);
			var application = RunAt(5.0, 0.5, 0.5);
			var settings = new RealTimeAnalysisSettings { SlowSQLStatementThreshold = 1.0, NumberOfCommandsPerSecAnalysisEnabled = true, NumberOfCommandsPerSecThreshold = 2 };
			var analyzer = new RealTimeAnalyzer(null, receiver, application, settings);
			var alerted = new List<ModelBase>();
			EventHandler<ModelEventArgs<ModelBase>> handler = (s, e) => alerted.Add(e.Value);
			foreach(var element in ElementsOf(application))
			{
				receiver.AddToDataMap(new ModelEventArgs<ModelBase>(element));
				analyzer.AddModelElement(new ModelEventArgs<ModelBase>(element));
			}
			var commands = ElementsOf(application).OfType<Command>().ToList();
			EventDispatcherSingleton.GetInstance().ElementReceivedAlert += handler;
			try
			{
				analyzer.PerformWork();
				// a changed element is analysed again, the second already counted isn't
				analyzer.ReflectChangedModelElement(new ModelEventArgs<ModelBase>(commands[0]));
				analyzer.PerformWork();
			}
			finally
			{
				EventDispatcherSingleton.GetInstance().ElementReceivedAlert -= handler;
			}
			Assert.Equal(new[] { AlertType.SlowSQLStatement, AlertType.TooManyCommandsPerSecond }, commands[0].Alerts.Select(a => a.Type).OrderBy(t => t).ToArray());
			Assert.All(commands.Skip(1), c => Assert.Equal(AlertType.TooManyCommandsPerSecond, c.Alerts.Single().Type));
			Assert.Equal(4, alerted.Count);
		}

		/// <summary>
		/// An application's run now, as its messages build it: one connection with a command per execution time given, all in one moment.
		/// </summary>
		private static ApplicationInstance RunAt(params double[] executionTimesInMS)
		{
			var utc = DateTime.UtcNow;
			var repository = new Repository();
			var addToConnection = RecordedMessages.CreateConnectionAdder(repository, "RealTimeRules");
			Action<ProfilerMessage> add = m =>
			{
				m.MessageDateTime = utc;
				addToConnection(m);
			};
			add(new ConnectionOpenedMessage(new SqlConnection("Data Source=nowhere")));
			foreach(var executionTime in executionTimesInMS)
			{
				var command = new SqlCommand("SELECT 1");
				var commandId = Guid.NewGuid();
				add(new CommandExecutionStartedMessage(command, CommandExecutionType.ExecuteScalar) { CommandId = commandId });
				add(new CommandExecutionEndedMessage(command, 0, executionTime) { CommandId = commandId });
			}
			add(new ConnectionClosedMessage(1.0));
			return repository.Applications.Single();
		}

		/// <summary>
		/// Gets the application's connections, usage periods and commands, in the order the real-time viewer adds them.
		/// </summary>
		private static IEnumerable<ModelBase> ElementsOf(ApplicationInstance application)
		{
			var gatherer = new GenericInformationGatherer();
			gatherer.Handle(application);
			return gatherer.GetAllConnections(true).Cast<ModelBase>().Concat(gatherer.GetAllUsagePeriods(true)).Concat(gatherer.GetAllCommands(true));
		}

		/// <summary>
		/// A subscriber of the test's: keeps the changed elements it is sent.
		/// </summary>
		private class RecordingSubscriber : IRealTimeEventSubscriber
		{
			internal readonly List<ModelBase> Changed = new List<ModelBase>();
			internal RecordingSubscriber(Guid applicationId) { this.ApplicationId = applicationId; }
			public Guid ApplicationId { get; }
			public void AddModelElement<T>(ModelEventArgs<T> message) where T : ModelBase { }
			public void ReflectChangedModelElement<T>(ModelEventArgs<T> message) where T : ModelBase { Changed.Add(message.Value); }
			public void BeginBatchUpdate() { }
			public void EndBatchUpdate() { }
			public void RemoveConnection(Connection toRemove, IEnumerable<Guid> commandIds, IEnumerable<Guid> transactionIds, IEnumerable<Guid> usagePeriodIds) { }
			public void ReflectNewAlert(ModelEventArgs<ModelBase> message) { }
		}
	}
}
