using System;
namespace BRINENOR.Tools.OrmProfiler.Shared
{
	/// <summary>
	/// Basic interface for all message classes.
	/// </summary>
	public interface IMessage
	{
		/// <summary>
		/// Gets or sets the Id of the message
		/// </summary>
		Guid MessageId { get; set; }


		/// <summary>
		/// Gets or sets the message originator.
		/// </summary>
		string Originator { get; set; }


		/// <summary>
		/// Gets or sets the recipient of the message.
		/// </summary>
		string Recipient { get; set; }


		/// <summary>
		/// Gets or sets the message date time (in UTC)
		/// </summary>
		DateTime MessageDateTime { get; set; }


		/// <summary>
		/// Gets or sets the type of the message.
		/// </summary>
		MessageType TypeOfMessage { get; set; }
	}
}
