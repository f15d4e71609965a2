using System.Security.Policy;
using System.Reflection.Emit;
using System.Resources;
using System.Security;
using System.Security.Permissions;
using System.Drawing.Imaging;

namespace BRINENOR.Tools.OrmProfiler.Client.Core
{
	/// <summary>
	/// The possible states the listener can be in
	/// </summary>
	public enum ListenerState
	{
		/// <summary>
		/// Whether the listener is currently receiving data.
		/// </summary>
		Started,
		Stopped
	}
}
