using System;
using System.Collections.Generic;
using BRINENOR.Tools.BCLExtensions.SystemRelated;
using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis.RealTime;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;

namespace BRINENOR.Tools.OrmProfiler.Client.Core
{
	/// <summary>
	/// Singleton access to the event dispatcher.
	/// </summary>
	public static class EventDispatcherSingleton
	{
		private static readonly EventDispatcher _instance = new EventDispatcher();

		/// <summary>
		/// Gets the single event dispatcher instance.
		/// </summary>
		public static EventDispatcher GetInstance()
		{
			return _instance;
		}
	}


	/// <summary>
	/// Central point through which the model reports what happened to it, so viewers can subscribe once for all repositories.
	/// </summary>
	public class EventDispatcher
	{
		#region Events
		/// <summary>Raised when a repository receives its first message.</summary>
		public event EventHandler ReceivingData;
		/// <summary>Raised when an application instance was added to a repository.</summary>
		public event EventHandler<ModelEventArgs<ApplicationInstance>> ApplicationInstanceAdded;
		/// <summary>Raised when a command was added to a connection usage period.</summary>
		public event EventHandler<ModelEventArgs<Command>> CommandAdded;
		/// <summary>Raised when a command changed.</summary>
		public event EventHandler<ModelEventArgs<Command>> CommandChanged;
		/// <summary>Raised when a command was associated with a transaction.</summary>
		public event EventHandler<ModelEventArgs<Command>> CommandAssociatedWithTransaction;
		/// <summary>Raised when a connection was added to an application instance.</summary>
		public event EventHandler<ModelEventArgs<Connection>> ConnectionAdded;
		/// <summary>Raised when a connection changed.</summary>
		public event EventHandler<ModelEventArgs<Connection>> ConnectionChanged;
		/// <summary>Raised when a connection was removed with its child elements.</summary>
		public event EventHandler<ConnectionRemovedEventArgs> ConnectionRemoved;
		/// <summary>Raised when a connection usage period was added to a connection.</summary>
		public event EventHandler<ModelEventArgs<ConnectionUsagePeriod>> ConnectionUsagePeriodAdded;
		/// <summary>Raised when a connection usage period changed.</summary>
		public event EventHandler<ModelEventArgs<ConnectionUsagePeriod>> ConnectionUsagePeriodChanged;
		/// <summary>Raised when a transaction was added to a connection usage period.</summary>
		public event EventHandler<ModelEventArgs<Transaction>> TransactionAdded;
		/// <summary>Raised when a transaction changed.</summary>
		public event EventHandler<ModelEventArgs<Transaction>> TransactionChanged;
		/// <summary>Raised when an element received an alert from the real-time analysis.</summary>
		public event EventHandler<ModelEventArgs<ModelBase>> ElementReceivedAlert;
		#endregion

		#region Raise methods
		/// <summary>Raises ReceivingData.</summary>
		public void RaiseReceivingData(Repository sender)
		{
			this.ReceivingData.RaiseEvent(sender);
		}

		/// <summary>Raises ApplicationInstanceAdded.</summary>
		public void RaiseApplicationInstanceAdded(Repository sender, ApplicationInstance added)
		{
			this.ApplicationInstanceAdded.RaiseEvent(sender, new ModelEventArgs<ApplicationInstance>(added));
		}

		/// <summary>Raises ConnectionAdded.</summary>
		public void RaiseConnectionAdded(ApplicationInstance sender, Connection added)
		{
			this.ConnectionAdded.RaiseEvent(sender, new ModelEventArgs<Connection>(added));
		}

		/// <summary>Raises ConnectionChanged.</summary>
		public void RaiseConnectionChanged(Connection changed)
		{
			this.ConnectionChanged.RaiseEvent(changed, new ModelEventArgs<Connection>(changed));
		}

		/// <summary>Raises ConnectionRemoved.</summary>
		public void RaiseConnectionRemoved(RepositoryDataMap sender, Connection removed, HashSet<Guid> commandIds, HashSet<Guid> transactionIds,
										   HashSet<Guid> usagePeriodIds)
		{
			this.ConnectionRemoved.RaiseEvent(sender, new ConnectionRemovedEventArgs(removed, commandIds, transactionIds, usagePeriodIds));
		}

		/// <summary>Raises ConnectionUsagePeriodAdded.</summary>
		public void RaiseConnectionUsagePeriodAdded(Connection sender, ConnectionUsagePeriod added)
		{
			this.ConnectionUsagePeriodAdded.RaiseEvent(sender, new ModelEventArgs<ConnectionUsagePeriod>(added));
		}

		/// <summary>Raises ConnectionUsagePeriodChanged.</summary>
		public void RaiseConnectionUsagePeriodChanged(ConnectionUsagePeriod changed)
		{
			this.ConnectionUsagePeriodChanged.RaiseEvent(changed, new ModelEventArgs<ConnectionUsagePeriod>(changed));
		}

		/// <summary>Raises CommandAdded.</summary>
		public void RaiseCommandAdded(ConnectionUsagePeriod sender, Command added)
		{
			this.CommandAdded.RaiseEvent(sender, new ModelEventArgs<Command>(added));
		}

		/// <summary>Raises CommandAssociatedWithTransaction.</summary>
		public void RaiseCommandAssociatedWithTransaction(ConnectionUsagePeriod sender, Command associated)
		{
			this.CommandAssociatedWithTransaction.RaiseEvent(sender, new ModelEventArgs<Command>(associated));
		}

		/// <summary>Raises CommandChanged.</summary>
		public void RaiseCommandChanged(Command changed)
		{
			this.CommandChanged.RaiseEvent(changed, new ModelEventArgs<Command>(changed));
		}

		/// <summary>Raises TransactionAdded.</summary>
		public void RaiseTransactionAdded(ConnectionUsagePeriod sender, Transaction added)
		{
			this.TransactionAdded.RaiseEvent(sender, new ModelEventArgs<Transaction>(added));
		}

		/// <summary>Raises TransactionChanged.</summary>
		public void RaiseTransactionChanged(Transaction changed)
		{
			this.TransactionChanged.RaiseEvent(changed, new ModelEventArgs<Transaction>(changed));
		}

		/// <summary>Raises ElementReceivedAlert.</summary>
		public void RaiseElementReceivedAlert(RealTimeAnalyzer sender, ModelBase element)
		{
			this.ElementReceivedAlert.RaiseEvent(sender, new ModelEventArgs<ModelBase>(element));
		}
		#endregion
	}
}
