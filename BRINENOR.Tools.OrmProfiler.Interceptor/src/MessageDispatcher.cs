using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BRINENOR.Tools.OrmProfiler.Interceptor.Channels;
using BRINENOR.Tools.OrmProfiler.Shared.Messages;

namespace BRINENOR.Tools.OrmProfiler.Interceptor
{
	/// <summary>
	/// Class which accepts messages to send and takes care of thread-safe dispatching available messages to
	/// the registered channels.
	/// </summary>
	internal static class MessageDispatcher
	{
		#region Class Member Declarations
		/// <summary>
		/// Dispatch takes the read lock, so many threads can send at once. Registration takes the
		/// write lock and waits for sends in progress to finish.
		/// </summary>
		private static ReaderWriterLockSlim _channelLock = new ReaderWriterLockSlim();
		private static List<IChannel> _channels = new List<IChannel>();
		private static bool _namedPipeChannelRegistered = false;
		private static object _namedPipeChannelRegisterLock = new object();
		#endregion


		/// <summary>
		/// Registers the named pipe channel, the default channel used by the profiler when no other channels are supplied.
		/// </summary>
		/// <param name="pipeName">Name of the pipe.</param>
		internal static void RegisterNamedPipeChannel(string pipeName)
		{
			lock(_namedPipeChannelRegisterLock)
			{
				// Keeps the default pipe channel to a single instance, whatever pipe names later
				// calls pass in.
				if(!_namedPipeChannelRegistered)
				{
					RegisterChannel(new NamedPipeChannel(pipeName));
					_namedPipeChannelRegistered = true;
				}
			}
		}


		/// <summary>
		/// Registers the channel supplied. Profile messages will be sent to registered channels.
		/// </summary>
		/// <param name="toRegister">To register.</param>
		internal static void RegisterChannel(IChannel toRegister)
		{
			// A null channel is silently ignored and never added to the list.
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
		/// Dispatches the message to all registered channels.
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
				// Channels receive each message in the order they were registered. If one Send
				// throws, the channels after it don't get that message.
				foreach(IChannel c in _channels)
				{
					c.Send(toDispatch);
				}
			}
			finally
			{
				_channelLock.ExitReadLock();
			}
		}

		
		/// <summary>
		/// Flushes all channels.
		/// </summary>
		internal static void Flush()
		{
			// Works on a snapshot, so a channel's Flush runs without holding the lock, and
			// registrations can proceed meanwhile.
			IEnumerable<IChannel> channelsToFlush = SaveObtainRegisteredChannelsList();

			// flush the messages of all the channels
			foreach(IChannel c in channelsToFlush)
			{
				c.Flush();
			}
		}


		/// <summary>
		/// Disables the message sending.
		/// </summary>
		internal static void DisableMessageSending()
		{
			IEnumerable<IChannel> channelsToDisable = SaveObtainRegisteredChannelsList();

			foreach(IChannel c in channelsToDisable)
			{
				c.DisableMessageSending();
			}
		}


		/// <summary>
		/// Enables the message sending.
		/// </summary>
		internal static void EnableMessageSending()
		{
			IEnumerable<IChannel> channelsToEnable = SaveObtainRegisteredChannelsList();

			foreach(IChannel c in channelsToEnable)
			{
				c.EnableMessageSending();
			}
		}
		

		/// <summary>
		/// Thread-save extraction of the available channels. Locks the channel list, takes a copy of it and
		/// returns the copy as a list which can be processed in a thread save manner.
		/// </summary>
		/// <returns>Channel list to send a message to</returns>
		private static List<IChannel> SaveObtainRegisteredChannelsList()
		{
			List<IChannel> channelsCopy = null;
			_channelLock.EnterReadLock();
			try
			{
				// ToList makes a copy, so channels registered after this point are left out of the
				// snapshot.
				channelsCopy = _channels.ToList();
			}
			finally
			{
				_channelLock.ExitReadLock();
			}
			return channelsCopy;
		}
	}
}
