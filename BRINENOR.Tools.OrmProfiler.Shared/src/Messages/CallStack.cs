using System;
using System.Collections.Generic;
using System.Diagnostics;
namespace BRINENOR.Tools.OrmProfiler.Shared.Messages
{
	/// <summary>
	/// Serializable collection of StackFrames as found on the stack.
	/// </summary>
	[Serializable]
	public class CallStack : List<StackFrameInfo>
	{
		/// <summary>
		/// CTor
		/// </summary>
		public CallStack()
		{
		}


		/// <summary>
		/// CTor which fills itself with the stack of the stackTrace parameter. 
		/// </summary>
		public CallStack(StackTrace stackTrace)
		{
			// A null trace yields an empty stack rather than throwing.
			if(stackTrace != null)
			{
				for(int i = 0; i < stackTrace.FrameCount; i++)
				{
					// Frames are added in StackTrace order, innermost call first.
					this.Add(new StackFrameInfo(stackTrace.GetFrame(i)));
				}
			}
		}
	}
}
