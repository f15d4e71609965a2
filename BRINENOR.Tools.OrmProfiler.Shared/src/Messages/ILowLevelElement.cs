using System;
namespace BRINENOR.Tools.OrmProfiler.Shared.Messages
{
	/// <summary>
	/// interface for all low level elements like commands, transactions etc.
	/// </summary>
	public interface ILowLevelElement
	{
		/// <summary>
		/// Gets the type of the element.
		/// </summary>
		LowLevelElementType ElementType { get; }

		/// <summary>
		/// Gets the description the action.
		/// </summary>
		string ActionDescription { get; }

		/// <summary>
		/// Gets the ThreadID of the thread this element has been occurred on.
		/// </summary>
		int ThreadId { get; }

		/// <summary>
		/// Gets the connection id this element was using
		/// </summary>
		Guid RelatedConnectionId { get; }

		/// <summary>
		/// Gets the elementID, used for tracking the connection lifetime
		/// </summary>
		Guid ElementId { get; }

		/// <summary>
		/// Gets the sequence id of this element.
		/// </summary>
		long SequenceId { get; }

		/// <summary>
		///  Gets the time the action started
		/// </summary>
		DateTime StartTimeUtc { get; }
	}
}
