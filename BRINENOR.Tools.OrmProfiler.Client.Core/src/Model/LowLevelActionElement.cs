using System;
using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.OrmProfiler.Shared.Messages;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Model
{
	/// <summary>
	/// Lightweight instance holding data in a low-level action / element. Doesn't need to be the same type as the receiving
	/// client as it is streamed over the wire.
	/// </summary>
	public class LowLevelActionElement
	{
		public LowLevelActionElement(ILowLevelElement source)
		{
			this.ElementId = source.ElementId;
			this.ActionDescription = source.ActionDescription;
			// The element type is stored as an int so that this object does not depend on the enum
			// type of the sender.
			this.ElementTypeAsInt = (int)source.ElementType;
			this.RelatedConnectionId = source.RelatedConnectionId;
			this.SequenceId = source.SequenceId;
			this.StartTimeUtc = source.StartTimeUtc;
			this.ThreadId = source.ThreadId;
		}

		
		public int ElementTypeAsInt{get; private set;}

		public string ActionDescription{get; private set;}
	
		public int ThreadId{get; private set;}
	
		public Guid RelatedConnectionId{get; private set;}
	
		public Guid ElementId{get; private set;}
	
		public long SequenceId{get; private set;}
	
		public DateTime StartTimeUtc{get; private set;}

		/// <summary>
		/// This is the only property that can be set after construction. The constructor never
		/// fills it in, so it stays 0 until it is assigned.
		/// </summary>
		public int ConnectionNumber{get;set;}
	}
}
