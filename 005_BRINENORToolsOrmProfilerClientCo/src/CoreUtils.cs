using System;
using System.Data.Common;
using System.IO;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Core
{
	/// <summary>
	/// General utility methods of the client core.
	/// </summary>
	public static class CoreUtils
	{
		/// <summary>
		/// Creates, when needed, the application's data folder under the user's application data folder.
		/// </summary>
		/// <returns>The full path of the application's data folder.</returns>
		public static string CreateApplicationDataRootFolder()
		{
			var rootFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ApplicationConstants.ApplicationRootFolder);
			Directory.CreateDirectory(rootFolder);
			return rootFolder;
		}


		/// <summary>
		/// Rewrites an ADO.NET style integrated security setting (true / yes) into the form OleDb understands (SSPI).
		/// </summary>
		/// <param name="connectionString">The connection string to correct.</param>
		/// <returns>The corrected connection string.</returns>
		public static string CorrectIntegratedSecuritySetting(string connectionString)
		{
			var builder = new DbConnectionStringBuilder();
			builder.ConnectionString = connectionString;
			object value;
			if(builder.TryGetValue("Integrated Security", out value))
			{
				var setting = value.ToString().ToLowerInvariant();
				if((setting == "true") || (setting == "yes"))
				{
					builder["Integrated Security"] = "SSPI";
				}
			}
			return builder.ConnectionString;
		}
	}
}
