using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.OrmProfiler.Shared.Messages;
using BRINENOR.Tools.OrmProfiler.Interceptor.Channels;

namespace BRINENOR.Tools.OrmProfiler.Interceptor
{
	/// <summary>
	/// Static class for dispatching messages to OrmProfiler. Implements lazy initialization for the client side OrmProfiler
	/// reporting.
	/// </summary>
	internal static class MessageDispatcher
	{
		#region Class Member Declarations
		// The lock object and channels. 
		private static ReaderWriterLockSlim _channelLock = new ReaderWriterLockSlim();
		/// <summary>
		/// Written only under the write lock; readers take a copy or hold the read lock while
		/// iterating.
		/// </summary>
		private static List<IChannel> _channels = new List<IChannel>();
		private static bool _namedPipeChannelRegistered = false;
		private static object _namedPipeChannelRegisterLock = new object();
		#endregion

		#region Class Methods
		/// <summary>
		/// The first pipe name wins; a later call with another name is silently ignored.
		/// </summary>
		internal static void RegisterNamedPipeChannel(string pipeName)
		{
			// only one such channel is allowed. This works per AppDomain instance: only one client can listen on the other side
			// per appdomain instance. 
			lock(_namedPipeChannelRegisterLock)
			{
				if(!_namedPipeChannelRegistered)
				{
					RegisterChannel(new NamedPipeChannel(pipeName));
					_namedPipeChannelRegistered = true;
				}
			}
		}



		/// <summary>
		/// Registers the channel given for sending messages out.
		/// </summary>
		/// <param name="toRegister">To register.</param>
		internal static void RegisterChannel(IChannel toRegister)
		{
			if(toRegister == null)
			{
				return;
			}
			_channelLock.EnterWriteLock();
			try
			{
				_channels.Add(toRegister);
			}
			finally
			{
				_channelLock.ExitWriteLock();
			}
		}



		/// <summary>
		/// Dispatches the message to all channels.
		/// </summary>
		/// <param name="toDispatch">To dispatch.</param>
		internal static void DispatchMessage(ProfilerMessage toDispatch)
		{
			if(toDispatch == null)
			{
				return;
			}

			_channelLock.EnterReadLock();
			try
			{
				foreach(var channel in _channels)
				{
					// A channel that throws stops delivery to the channels after it and passes the
					// exception to the caller.
					channel.Send(toDispatch);
				}
			}
			finally
			{
				_channelLock.ExitReadLock();
			}
		}


		internal static void Flush()
		{
			// Works on a snapshot so channel calls run outside the lock and registration during a
			// flush cannot deadlock or break the enumeration.
			var listOfChannels = SaveObtainRegisteredChannelsList();
			foreach(var channel in listOfChannels)
			{
				channel.Flush();
			}
		}


		/// <summary>
		/// Disables the message sending to OrmProfiler.
		/// </summary>
		internal static void DisableMessageSending()
		{
			var listOfChannels = SaveObtainRegisteredChannelsList();
			foreach(var channel in listOfChannels)
			{
				channel.DisableMessageSending();
			}
		}


		/// <summary>
		/// Enables message sending to OrmProfiler again.
		/// </summary>
		internal static void EnableMessageSending()
		{
			var listOfChannels = SaveObtainRegisteredChannelsList();
			foreach(var channel in listOfChannels)
			{
				channel.EnableMessageSending();
			}
		}


		/// <summary>
		/// Saves the obtain registered channels list.
		/// </summary>
		/// <returns></returns>
		private static List<IChannel> SaveObtainRegisteredChannelsList()
		{
			List<IChannel> toReturn = null;
			_channelLock.EnterReadLock();
			try
			{
				toReturn = _channels.ToList();
			}
			finally
			{
				_channelLock.ExitReadLock();
			}
			return toReturn;
		}
		#endregion
	}
}
