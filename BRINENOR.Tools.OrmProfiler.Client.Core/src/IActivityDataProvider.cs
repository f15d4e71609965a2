using System;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;

namespace BRINENOR.Tools.OrmProfiler.Client.Core
{
	/// <summary>
	/// Interface for classes which provide activity data over a time range.
	/// </summary>
	internal interface IActivityDataProvider
	{
		/// <summary>
		/// Implementations return local time, not UTC.
		/// </summary>
		DateTime GetMinimumDateTimeLTZ();

		/// <summary>
		/// Local time; in the real-time receiver this is always the current moment.
		/// </summary>
		DateTime GetMaximumDateTimeLTZ();

		/// <summary>
		/// Returns null when no instance with that id is known.
		/// </summary>
		ApplicationInstance GetApplicationInstance(Guid applicationId);

		/// <summary>
		/// The data map the analysis reads from for this provider.
		/// </summary>
		IRepositoryDataMap DataMap { get; }
	}
}
