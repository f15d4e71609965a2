using System.Collections.Generic;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Classes
{
	/// <summary>
	/// Collects the distinct direct callers of one call stack frame.
	/// </summary>
	public class CallStackFrameStatBucket
	{
		#region Class Member Declarations
		private HashSet<CallStackFrame> _containedFrames;
		#endregion

		#region Methods
		public CallStackFrameStatBucket(CallStackFrame frame)
		{
			this.RepresentedFrame = frame;
			_containedFrames = new HashSet<CallStackFrame>();
			this.CallingFrames = new List<CallStackFrame>();
		}


		/// <summary>
		/// Adds the calling frame specified, which is the direct caller (1 level above) to the represented frame.
		/// </summary>
		/// <param name="frame">Frame.</param>
		public void AddCallingFrame(CallStackFrame frame)
		{
			// The set gives constant-time duplicate checks while the list keeps callers in
			// first-seen order; null callers are ignored.
			if(frame == null || _containedFrames.Contains(frame))
			{
				return;
			}
			this.CallingFrames.Add(frame);
			_containedFrames.Add(frame);
		}
		#endregion

		#region Class Property Declarations
		/// <summary>
		/// Gets the list of calling frames.
		/// </summary>
		public List<CallStackFrame> CallingFrames { get; private set; }

		/// <summary>
		/// Gets the represented frame.
		/// </summary>
		public CallStackFrame RepresentedFrame { get; private set; }
		#endregion
	}
}
