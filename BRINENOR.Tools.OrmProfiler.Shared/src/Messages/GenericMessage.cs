using System;
namespace BRINENOR.Tools.OrmProfiler.Shared.Messages
{
	/// <summary>
	/// Base class for all messages used in the system.
	/// </summary>
	[Serializable]
	public abstract class GenericMessage : IMessage
	{
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="originator">The originator.</param>
		/// <param name="recipient">The recipient.</param>
		/// <param name="typeOfMessage">The type of message.</param>
		protected GenericMessage(string originator, string recipient, MessageType typeOfMessage)
		{
			// Every message gets a fresh id, including clones made later only if the caller resets
			// it; MemberwiseClone copies this id.
			this.MessageId = Guid.NewGuid();
			this.Originator = originator;
			this.Recipient = recipient;
			// Creation time in UTC; derived messages keep their own action timestamps alongside
			// this one.
			this.MessageDateTime = DateTime.UtcNow;
			this.TypeOfMessage = typeOfMessage;
		}
		#region Class Property Declarations
		/// <summary>
		/// Gets or sets the Id of the message
		/// </summary>
		public Guid MessageId { get; set; }

		/// <summary>
		/// Gets or sets the message originator.
		/// </summary>
		public string Originator { get; set; }

		/// <summary>
		/// Gets or sets the recipient of the message.
		/// </summary>
		public string Recipient { get; set; }

		/// <summary>
		/// Gets or sets the message date time (in UTC)
		/// </summary>
		public DateTime MessageDateTime { get; set; }

		/// <summary>
		/// Gets or sets the type of the message.
		/// </summary>
		public MessageType TypeOfMessage { get; set; }
		#endregion
	}
}
