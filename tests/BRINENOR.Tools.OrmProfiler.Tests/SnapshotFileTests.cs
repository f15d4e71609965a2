/*
 * Checks that the sample filter settings file and the .opsnapshot format both read back what was
 * written. A snapshot is filled through the connection adder with one connection and one command,
 * saved, loaded, and inspected with GenericInformationGatherer. A file holding a type no snapshot
 * contains must fail to load before that type is built.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using BRINENOR.Tools.OrmProfiler.Client.Cli.Shared;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Client.Core.Visitors;
using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.OrmProfiler.Shared.Messages;
using Xunit;

namespace BRINENOR.Tools.OrmProfiler.Tests
{
	/// <summary>
	/// The filter settings file of /g and the .opsnapshot file format.
	/// </summary>
	public class SnapshotFileTests
	{
		[Fact]
		public void SampleFilterFileIsReadBackWithItsValues()
		{
			var folder = TestUtils.CreateTempFolder();
			SnapshotManager.GenerateSampleFilteringSettingsFile(folder);
			// CreateSnapshot reads the sample settings file written into the folder just above;
			// its filter settings must match the sample's values.
			var snapshot = SnapshotManager.CreateSnapshot(Path.Combine(folder, "sample.xml"));
			var settings = snapshot.SettingsForFiltering;
			Assert.True(settings.FilterOnApplicationNameEnabled);
			Assert.Equal(new[] { "MyApp1" }, settings.FilterOnApplicationNameArguments);
			Assert.Contains(CommandExecutionType.ExecuteReader, settings.FilterOnCommandExecutionTypeArguments);
			Assert.Contains(DatabaseType.SQLServer, settings.FilterOnDbTypeArguments);
		}

		[Fact]
		public void SavedSnapshotLoadsBackWithItsModel()
		{
			var snapshot = new Snapshot();
			var connection = new SqlConnection("Data Source=nowhere;Initial Catalog=db");
			var command = new SqlCommand("SELECT 1", connection);
			// The adder files each message under application "TestApp" in the order given: opened,
			// started, ended, closed.
			var add = RecordedMessages.CreateConnectionAdder(snapshot.GetRepository(), "TestApp");
			add(new ConnectionOpenedMessage(connection));
			var started = new CommandExecutionStartedMessage(command, CommandExecutionType.ExecuteScalar) { CommandId = Guid.NewGuid() };
			add(started);
			var ended = new CommandExecutionEndedMessage(command, 0, 1.5);
			// Ended carries the started message's CommandId; the assertions below expect the pair
			// to give exactly one recorded command.
			ended.CommandId = started.CommandId;
			add(ended);
			add(new ConnectionClosedMessage(2.0));

			var file = Path.Combine(TestUtils.CreateTempFolder(), "test.opsnapshot");
			string error;
			// The error text is the assertion message, so a failed save shows its reason.
			Assert.True(snapshot.SaveToFile(file, out error), error);
			var loaded = Snapshot.LoadSnapshotFromFile(file, out error);

			Assert.NotNull(loaded);
			var application = loaded.Applications.Single();
			Assert.Equal("TestApp", application.ApplicationName);
			var gatherer = new GenericInformationGatherer();
			// After Handle walks the application, the gatherer is asked for its usage periods and
			// commands.
			gatherer.Handle(application);
			Assert.Single(gatherer.GetAllUsagePeriods(true));
			var recorded = gatherer.GetAllCommands(true).Single();
			Assert.Equal("SELECT 1", recorded.CommandText);
			Assert.Equal(CommandExecutionType.ExecuteScalar, recorded.ExecutionType);
		}

		[Fact]
		public void FileHoldingAnotherTypeIsRefusedBeforeItIsBuilt()
		{
			var file = Path.Combine(TestUtils.CreateTempFolder(), "other.opsnapshot");
			using(var deflateStream = new DeflateStream(File.Create(file), CompressionMode.Compress))
			{
				// The probe is written through a DeflateStream with BinaryFormatter; Deserialized
				// staying false proves loading refused it before OnDeserialization ran.
				new BinaryFormatter().Serialize(deflateStream, new DeserializationProbe());
			}
			string error;
			// A failed load returns null and puts the exception's text in error.
			Assert.Null(Snapshot.LoadSnapshotFromFile(file, out error));
			Assert.Contains("SerializationException", error);
			Assert.False(DeserializationProbe.Deserialized);
		}
	}
}
