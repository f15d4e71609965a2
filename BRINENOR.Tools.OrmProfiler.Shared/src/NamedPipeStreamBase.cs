using System;
using BRINENOR.Tools.Algorithmia.GeneralDataStructures.EventArguments;
using BRINENOR.Tools.BCLExtensions.SystemRelated;


namespace BRINENOR.Tools.OrmProfiler.Shared
{
	/// <summary>
	/// Base class for NamedPipeStreamConnection and NamedPipeStreamServer
	/// </summary>
	/// <remarks>The read buffer is large enough to transport the message along. Files of &lt;1.5MB transported correctly.</remarks>
	public abstract class NamedPipeStreamBase : IDisposable
	{
		#region Class Member Declarations
		/// <summary>
		/// Length of the buffer used for reading messages
		/// </summary>
		public static readonly int BUFFER_LENGTH = 1048576;
		
		// No need for volatile here, as the lock object precedes the member var in each usage and that enforces volatility.
		private EventHandler<ContainerEventArgs<byte[]>> _messageReceived;
		private readonly string _pipeName;
		#endregion


		/// <summary>
		/// Event which is fired if the named pipe has received a message
		/// </summary>
		/// <remarks>This event handle is synchronized</remarks>
		public event EventHandler<ContainerEventArgs<byte[]>> MessageReceived
		{
			add
			{
				// Subscribing under the same lock as Disconnect and OnMessageReceived keeps each
				// change atomic against a concurrent clear or raise.
				lock(_eventLock)
				{
					_messageReceived += value;
				}
			}
			remove
			{
				lock(_eventLock)
				{
					_messageReceived -= value;
				}
			}
		}


		/// <summary>
		/// Finalizer, present as backup disposal
		/// </summary>
		~NamedPipeStreamBase()
		{
			// Finalizer path: passes false, so derived classes touch only unmanaged state.
			Dispose(false);
		}


		/// <summary>
		/// Disposes the named pipe
		/// </summary>
		public void Dispose()
		{
			// Dispose(true) also suppresses the finalizer, so cleanup is not run a second time.
			Dispose(true);
		}


		#region Class Property Definitions
		/// <summary>
		/// Gets the name of the pipe.
		/// </summary>
		protected string PipeName
		{
			get
			{
				return this._pipeName;
			}
		}
		#endregion

		#region Protected methods
		/// <summary>
		/// Disconnects this instance.
		/// </summary>
		public virtual void Disconnect()
		{
			lock(_eventLock)
			{
				// This drops every subscriber at once. An override that skips base.Disconnect
				// leaves handlers attached.
				_messageReceived = null;
			}
		}


		/// <summary>
		/// Disposes the specified disposing.
		/// </summary>
		/// <param name="disposing">if set to <c>true</c> disposing is occurring.</param>
		protected virtual void Dispose(bool disposing)
		{
			// do not need to dispose anything in .NET
			if(disposing)
			{
				// Once disposed explicitly, the finalizer is not needed and would only call
				// Dispose(false) again.
				GC.SuppressFinalize(this); // like destructors in C++
			}
		}


		/// <summary>
		/// Called when [message received].
		/// </summary>
		/// <param name="args">The event data containing the received bytes.</param>
		protected virtual void OnMessageReceived(ContainerEventArgs<byte[]> args)
		{
			EventHandler<ContainerEventArgs<byte[]>> eventHandler;
			lock(_eventLock)
			{
				// The delegate is copied under the lock and raised outside it. Handlers can then
				// subscribe or unsubscribe without deadlock, and later changes don't affect this
				// copy.
				eventHandler = _messageReceived;
			}
			eventHandler.RaiseEvent(this, args);
		}
		#endregion
		
		#region Class Member Declarations
		/// <summary>
		/// A field initializer runs before any constructor body, so the lock exists before any
		/// member can use it, wherever it is declared.
		/// </summary>
		private readonly object _eventLock = new object();
		#endregion

		#region Class Constructors
		/// <summary>
		/// CTor
		/// </summary>
		protected NamedPipeStreamBase(string pipeName)
		{
			_pipeName = pipeName;
		}
		#endregion
	}
}
