using System;
using System.Security.Principal;
using System.IO.Pipes;
using System.Collections.Generic;

namespace BRINENOR.Tools.OrmProfiler.Shared
{
	/// <summary>
	/// A namedpipestream based server.
	/// </summary>
	public class NamedPipeStreamServer : NamedPipeStreamBase
	{
		#region Class Member Declarations
		private List<NamedPipeStreamConnection> _connections;
		private object _connectionsSemaphore;
		#endregion


		/// <summary>
		/// Constructor which initializes the pipe with the name provided.
		/// </summary>
		/// <param name="pipeName">Name of the pipe.</param>
		public NamedPipeStreamServer(string pipeName) : base(pipeName)
		{
			_connectionsSemaphore = new object();
			_connections = new List<NamedPipeStreamConnection>();

			// start at least 1 async connection call. Mono supports neither message mode nor pipe security, so the pipe is a
			// byte-mode pipe with default security, and NamedPipeStreamConnection reassembles the length-prefixed messages.
			NamedPipeServerStream pipeStream = CreateNamedPipeServerStream();
			pipeStream.BeginWaitForConnection(new AsyncCallback(this.ClientConnected), pipeStream);
		}


		/// <summary>
		/// Finalizer, present as backup disposal
		/// </summary>
		~NamedPipeStreamServer()
		{
			Dispose(false);
		}
		

		/// <summary>
		/// Disconnects this instance.
		/// </summary>
		public override void Disconnect()
		{
			lock(_connectionsSemaphore)
			{
				foreach(var connection in _connections)
				{
					try
					{
						if(connection.IsConnected)
						{
							connection.Disconnect();
						}
					}
					catch
					{
						// no op
					}
				}
				_connections.Clear();
			}
		}


		#region Private methods
		/// <summary>
		/// drops in when a client is connected.
		/// </summary>
		/// <param name="result">The client connection result.</param>
		private void ClientConnected(IAsyncResult result)
		{
			NamedPipeServerStream server = result.AsyncState as NamedPipeServerStream;
			if(server == null)
				return;

			// finish the call
			server.EndWaitForConnection(result);
			if(server.IsConnected)
			{
				var conn = new NamedPipeStreamConnection(server, PipeName, Connection_MessageReceived);
				lock(_connectionsSemaphore)
				{
					_connections.Add(conn);
				}
			}

			// start async call again. Client sampe be connected at this time already
			NamedPipeServerStream newPipeStream = CreateNamedPipeServerStream();
			newPipeStream.BeginWaitForConnection(new AsyncCallback(this.ClientConnected), newPipeStream);
		}


		/// <summary>
		/// Creates an instance of the NamedPipeServerStream class.
		/// </summary>
		private NamedPipeServerStream CreateNamedPipeServerStream()
		{
			return new NamedPipeServerStream(
				this.PipeName, PipeDirection.InOut,
				NamedPipeServerStream.MaxAllowedServerInstances,
				PipeTransmissionMode.Byte,
				PipeOptions.Asynchronous, 
				0, 0);
		}


		/// <summary>
		/// Handles the MessageReceived event of the connection control.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The <see cref="SD.Tools.Algorithmia.GeneralDataStructures.EventArguments.ContainerEventArgs{T}"/> instance containing the event data.</param>
		private void Connection_MessageReceived(object sender, BRINENOR.Tools.Algorithmia.GeneralDataStructures.EventArguments.ContainerEventArgs<byte[]> args)
		{
			this.OnMessageReceived(args);
		}
		#endregion
	}
}
