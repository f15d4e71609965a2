using System;

namespace BRINENOR.Tools.OrmProfiler.Client.Interfaces
{
	/// <summary>
	/// Interface for a control which is syncable, that is when a Call Stack control has a selected node which is synced with a command node it shows which call stack belongs
	/// to the command node. This interface is implemented by controls which support that. 
	/// </summary>
	public interface ISyncableControl
	{
		/// <summary>
		/// Selects the node which represents the command with the indicated id. The of the control doesn't have to exist in the control, in that case the command must be silently ignored
		/// </summary>
		/// <param name="commandId">The command id.</param>
		void SelectCommand(Guid commandId);
	}
}
