namespace BRINENOR.Tools.OrmProfiler.Client.Cli.Shared
{
	using System.ServiceModel;

	/// <summary>
	/// WCF service definition for the CLI command trigger notifications.
	/// </summary>
	[ServiceContract]
	public interface IContract
	{
		/// <summary>
		/// Starts the profiling session.
		/// </summary>
		/// <param name="settingsFile">The settings file for filtering purposes.</param>
		/// <param name="destinationFolder">The destination folder (where to save the file)</param>
		/// <param name="stopPeriodInMS">The stop period in milliseconds. If -1, no limit is set.</param>
		/// <param name="message">The response message</param>
		/// <returns>True if the session started succesfully, false otherwise</returns>
		[OperationContract]
		bool Start(string settingsFile, string destinationFolder, int stopPeriodInMS, out string message);

		/// <summary>
		/// Stops the profiling session.
		/// </summary>
		/// <param name="message">The response message</param>
		/// <returns>True if the session stopped successfully, false otherwise</returns>
		[OperationContract]
		bool Stop(out string message);
	}
}
