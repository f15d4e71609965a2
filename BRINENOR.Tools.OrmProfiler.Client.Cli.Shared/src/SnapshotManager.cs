namespace BRINENOR.Tools.OrmProfiler.Client.Cli.Shared
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Xml;
	using System.Xml.Serialization;
	using BRINENOR.Tools.OrmProfiler.Client.Core;
	using BRINENOR.Tools.OrmProfiler.Client.Core.Filtering;
	using BRINENOR.Tools.OrmProfiler.Shared;

	/// <summary>
	/// Class with utilities which help manage filtering settings, saving snapshots, creating snapshots and
	/// generating files with sample settings to help the user get started.
	/// </summary>
	public static class SnapshotManager
	{
		/// <summary>
		/// Creates the snapshot instance used for storing/holding profiler engine messages based on the filtering
		/// settings stored in <paramref name="settingsFile"/>
		/// </summary>
		/// <param name="settingsFile">The settings file.</param>
		/// <returns>the snapshot with the set filtering settings</returns>
		public static Snapshot CreateSnapshot(string settingsFile)
		{
			// Null and empty both mean no filtering; the file is never opened.
			if(string.IsNullOrEmpty(settingsFile))
			{
				// no settings take default
				return new Snapshot();
			}
			FilteringSettings settings;
			// DTD processing is prohibited and no resolver is set, so the settings file cannot
			// pull in external entities.
			XmlSerializer xml = new XmlSerializer(typeof(FilteringSettings));
			using(var stream = new FileStream(settingsFile, FileMode.Open))
			using(var reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
			{
				settings = (FilteringSettings)xml.Deserialize(reader);
			}
			return new Snapshot(settings);
		}
		
		/// <summary>
		/// Saves the snapshot to the destinationFolder
		/// </summary>
		/// <param name="snapshot">The snapshot.</param>
		/// <param name="destinationFolder">The destination folder.</param>
		/// <param name="message">The message.</param>
		/// <returns>True if the snapshot was saved successfully, false otherwise</returns>
		public static bool SaveSnapshot(Snapshot snapshot, string destinationFolder, out string message)
		{
			// An empty folder falls back to the process's current directory, which is the CLI
			// host's directory, not the caller's.
			if(string.IsNullOrEmpty(destinationFolder))
			{
				destinationFolder = Directory.GetCurrentDirectory();
			}
			// make sure we've got a trailing slash or backslash in the destinationFolder
			char lastChargetToReturn = destinationFolder.ElementAt(destinationFolder.Length - 1);
			// Path.Combine already inserts a separator, so this only matters for consistency; '/'
			// is accepted on Windows.
			if((lastChargetToReturn != '\\') && (lastChargetToReturn != '/'))
			{
				destinationFolder += "/";
			}
			// file name is Snapshot_<timestamp>.<extension>
			string fileName = string.Format("Snapshot_{0}.{1}", snapshot.StartedOn.ToString("yyyyMMddHHmmss"),
											ApplicationConstants.DefaultFileExtension);
			// A name like Snapshot_20240131235959 has one-second resolution, so two sessions
			// started in the same second target the same path.
			string filePath = Path.Combine(destinationFolder, fileName);
			string additionalMessage = string.Empty;
			bool toReturn = snapshot.SaveToFile(filePath, out additionalMessage);
			if(toReturn)
			{
				message = string.Format("Snapshot '{0}' saved succesfully.", fileName);
				return toReturn;
			}
			// The error text from SaveToFile is passed through to the client in the returned
			// message.
			message = string.Format("Error occurred when saving snapshot '{0}': {1}.", fileName, additionalMessage);
			return toReturn;
		}
		
		/// <summary>
		/// Generates a sample filtering settings file with various entries to test.
		/// </summary>
		/// <param name="filePath">The file path.</param>
		public static void GenerateSampleFilteringSettingsFile(string filePath)
		{
			// make sure we've got a trailing slash or backslash in the destinationFolder
			char lastChargetToReturn = filePath.ElementAt(filePath.Length - 1);
			// An empty filePath throws here, outside the try block, so the caller sees the
			// exception instead of a console message.
			if ((lastChargetToReturn != '\\') && (lastChargetToReturn != '/'))
			{
				filePath += "/";
			}
			// filePath is treated as a folder; the sample is always written as sample.xml inside
			// it.
			filePath = Path.Combine(filePath, "sample.xml");
			FilteringSettings settings = new FilteringSettings()
											{
												FilterOnApplicationNameEnabled = true,
												FilterOnApplicationNameArguments = new System.Collections.Generic.HashSet<string>() { "MyApp1" },
												FilterOnCommandExecutionTypeEnabled = true,
												FilterOnCommandExecutionTypeArguments = new System.Collections.Generic.HashSet<CommandExecutionType>() { CommandExecutionType.ExecuteNonQuery, CommandExecutionType.ExecuteReader },
												FilterOnCommandTypeEnabled = true,
												FilterOnCommandTypeArgument = System.Data.CommandType.Text,
												FilterOnDbTypeEnabled = true,
												FilterOnDbTypeArguments = new System.Collections.Generic.HashSet<DatabaseType>() { DatabaseType.SQLServer, DatabaseType.SQLServerCe }
											};
			try
			{
				XmlSerializer xml = new XmlSerializer(typeof(FilteringSettings));
				// If Serialize throws, the writer is not closed before the catch runs, so the file
				// handle stays open until it is finalized.
				var writer = new StreamWriter(filePath);
				xml.Serialize(writer, settings);
				writer.Close();
				Console.WriteLine("The following filtering settings sample file was generated successfully:");
				Console.WriteLine(filePath);
				Console.WriteLine();
			}
			catch (Exception ex)
			{
				Console.WriteLine("Generation of the filtering settings sample file has failed with the following error:");
				Console.WriteLine(ex.Message);
			}
		}
	}
}
