using System;
using System.IO.Pipes;
using BRINENOR.Tools.Algorithmia.GeneralDataStructures.EventArguments;

namespace BRINENOR.Tools.OrmProfiler.Shared
{
	/// <summary>
	/// A namedpipestream based stream. Encapsulates the async reads. Per connection made there'll be one instance of this class, used by the server as well as the client
	/// </summary>
	public class NamedPipeStreamConnection : NamedPipeStreamBase
	{
		#region Class Member Declarations
		private readonly object _instanceLock;
		private PipeStream _stream;
		private byte[] _pending = new byte[0];
		#endregion


		/// <summary>
		/// Constructor which accepts the connected pipe as well as the name of the pipe
		/// </summary>
		/// <param name="stream">A connected pipe. The connection has to be made earlier, this class won't do anything.</param>
		/// <param name="pipeName">The name of the pipe, for inquiring purposes.</param>
		/// <param name="messageReceivedHandler">Subscribed to MessageReceived before the first read starts, as that read can
		/// complete and raise the event before this constructor returns.</param>
		public NamedPipeStreamConnection(PipeStream stream, string pipeName, EventHandler<ContainerEventArgs<byte[]>> messageReceivedHandler) : base(pipeName)
		{
			_instanceLock = new object();
			_stream = stream;
			this.MessageReceived += messageReceivedHandler;
			
			// start an async read.
			byte[] buffer = new byte[BUFFER_LENGTH];
			_stream.BeginRead(buffer, 0, BUFFER_LENGTH, new AsyncCallback(this.EndRead), buffer);
		}


		/// <summary>
		/// Finalizer, present as backup disposal
		/// </summary>
		~NamedPipeStreamConnection()
		{
			Dispose(false);
		}


		/// <summary>
		/// Disconnected the content of this pipe instance.
		/// </summary>
		public override void Disconnect()
		{
			lock(_instanceLock)
			{
				base.Disconnect();
				_stream.Close();
			}
		}


		#region Class Property Definitions
		/// <summary>
		/// Gets a value indicating whether this instance is connected.
		/// </summary>
		/// <value><c>true</c> if this instance is connected; otherwise, <c>false</c>.</value>
		public bool IsConnected
		{
			get
			{
				return _stream.IsConnected;
			}
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Used to handle the async read callback.
		/// </summary>
		/// <param name="result">The result object from the async read</param>
		private void EndRead(IAsyncResult result)
		{
			int i;
			try
			{
				i = _stream.EndRead(result);
			}
			catch(ObjectDisposedException)
			{
				return;
			}
			catch(System.IO.IOException)
			{
				return;
			}
			byte[] buffer = (byte[])result.AsyncState;

			// the pipe is a byte stream: each message comes as [4-byte length][message], and a read can hold part of one
			// or several. The bytes of an incomplete message wait in _pending for the next read.
			if(i > 0)
			{
				var readData = new byte[_pending.Length + i];
				Array.Copy(_pending, readData, _pending.Length);
				Array.Copy(buffer, 0, readData, _pending.Length, i);
				int start = 0;
				while((readData.Length - start >= 4) && (readData.Length - start - 4 >= BitConverter.ToInt32(readData, start)))
				{
					var message = new byte[BitConverter.ToInt32(readData, start)];
					Array.Copy(readData, start + 4, message, 0, message.Length);
					start += 4 + message.Length;
					OnMessageReceived(new ContainerEventArgs<byte[]>(message));
				}
				_pending = new byte[readData.Length - start];
				Array.Copy(readData, start, _pending, 0, _pending.Length);
			}

			lock(_instanceLock)
			{
				// a read of 0 bytes is the end of the stream: the client went away (Mono still says IsConnected then)
				if((i > 0) && _stream.IsConnected)
				{
					_stream.BeginRead(buffer, 0, BUFFER_LENGTH, new AsyncCallback(this.EndRead), buffer);
				}
			}
		}
		#endregion
	}
}
