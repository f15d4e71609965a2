using System;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Core
{
	/// <summary>
	/// Enum which indicates the type of ModelElement an object is. Can be used to avoid runtime type checks when dealing with modelelements
	/// </summary>
	public enum ModelElementType
	{
		/// <summary>
		/// Unknown is the default value; elements of this type are not added by the receiver.
		/// </summary>
		Unknown,
		ApplicationInstance,
		Command,
		Connection,
		ConnectionUsagePeriod,
		Transaction
	}
}
