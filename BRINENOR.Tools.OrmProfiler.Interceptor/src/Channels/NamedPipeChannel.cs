using System;
using System.Collections.Concurrent;
using System.IO.Pipes;
using System.Threading;
using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.OrmProfiler.Shared.Messages;

namespace BRINENOR.Tools.OrmProfiler.Interceptor.Channels
{
	/// <summary>
	/// Channel which writes the messages to the profiler's named pipe, each as [4-byte length][serialized message].
	/// Send only queues; one background thread connects and writes. While nobody listens the messages are dropped.
	/// </summary>
	public class NamedPipeChannel : IChannel
	{
		#region Class Member Declarations
		private readonly string _serverName;
		private readonly string _pipeName;
		/// <summary>
		/// The messages to write, in the order they were sent. A null element asks the writer to close the pipe.
		/// </summary>
		private readonly BlockingCollection<ProfilerMessage> _queue;
		private readonly object _pendingLock;
		private int _pending;
		private volatile bool _sendingEnabled;
		private NamedPipeClientStream _pipe;
		private DateTime _nextConnectAttemptUtc;
		#endregion


		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="pipeName">Name of the pipe on this machine, or "\server\pipe" for a pipe on another machine.</param>
		public NamedPipeChannel(string pipeName)
		{
			_serverName = ".";
			_pipeName = pipeName;
			if(pipeName.StartsWith(@"\"))
			{
				var parts = pipeName.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
				_serverName = parts[0];
				_pipeName = parts[1];
			}
			_queue = new BlockingCollection<ProfilerMessage>();
			_pendingLock = new object();
			_sendingEnabled = true;
			_nextConnectAttemptUtc = DateTime.MinValue;
			new Thread(WriteQueuedMessages) { IsBackground = true, Name = "OrmProfiler named pipe channel" }.Start();
		}


		#region IChannel Members
		/// <summary>
		/// Queues the message for the writer thread.
		/// </summary>
		/// <param name="message">The message to send.</param>
		public void Send(ProfilerMessage message)
		{
			if(_sendingEnabled)
			{
				Enqueue(message);
			}
		}


		/// <summary>
		/// Waits until the writer thread has handled every queued message.
		/// </summary>
		public void Flush()
		{
			lock(_pendingLock)
			{
				while(_pending > 0)
				{
					Monitor.Wait(_pendingLock);
				}
			}
		}


		/// <summary>
		/// Stops queueing, lets the writer finish what is queued, then closes the pipe.
		/// </summary>
		public void DisableMessageSending()
		{
			_sendingEnabled = false;
			Enqueue(null);
			Flush();
		}


		/// <summary>
		/// Queues messages again; the pipe is connected again with the next message.
		/// </summary>
		public void EnableMessageSending()
		{
			_sendingEnabled = true;
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Counts the element as pending and queues it.
		/// </summary>
		private void Enqueue(ProfilerMessage message)
		{
			lock(_pendingLock)
			{
				_pending++;
			}
			_queue.Add(message);
		}


		/// <summary>
		/// The writer thread's loop: writes each queued message, or closes the pipe for a null element.
		/// </summary>
		private void WriteQueuedMessages()
		{
			foreach(var message in _queue.GetConsumingEnumerable())
			{
				if(message == null)
				{
					ClosePipe();
					_nextConnectAttemptUtc = DateTime.MinValue;
				}
				else
				{
					Write(message);
				}
				lock(_pendingLock)
				{
					_pending--;
					Monitor.PulseAll(_pendingLock);
				}
			}
		}


		/// <summary>
		/// Writes one message as a frame, connecting first if needed. Without a listener (tried at most once a
		/// second) or on a failed write the message is dropped.
		/// </summary>
		private void Write(ProfilerMessage message)
		{
			try
			{
				if(_pipe == null)
				{
					if(DateTime.UtcNow < _nextConnectAttemptUtc)
					{
						return;
					}
					_nextConnectAttemptUtc = DateTime.UtcNow.AddSeconds(1);
					_pipe = new NamedPipeClientStream(_serverName, _pipeName, PipeDirection.Out);
					_pipe.Connect(100);
				}
				byte[] payload = MessageSerializers.SerializeMessage(message);
				byte[] frame = new byte[payload.Length + 4];
				BitConverter.GetBytes(payload.Length).CopyTo(frame, 0);
				payload.CopyTo(frame, 4);
				_pipe.Write(frame, 0, frame.Length);
			}
			catch
			{
				// nobody listens, the listener went away, or the pipe can't be had here (a remote pipe under Mono).
				ClosePipe();
			}
		}


		/// <summary>
		/// Closes the pipe, if any.
		/// </summary>
		private void ClosePipe()
		{
			if(_pipe != null)
			{
				try
				{
					_pipe.Dispose();
				}
				catch
				{
					// the pipe is already broken
				}
				_pipe = null;
			}
		}
		#endregion
	}
}
