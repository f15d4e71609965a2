using System;
using System.Collections.Generic;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;

namespace BRINENOR.Tools.OrmProfiler.Client.Core
{
	/// <summary>
	/// Event arguments which carry the model element an event is about.
	/// </summary>
	/// <typeparam name="T">The type of the model element</typeparam>
	public class ModelEventArgs<T> : EventArgs
		where T : ModelBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ModelEventArgs{T}"/> class.
		/// </summary>
		/// <param name="value">The element the event is about.</param>
		public ModelEventArgs(T value)
		{
			this.Value = value;
		}

		/// <summary>
		/// Gets the element the event is about.
		/// </summary>
		public T Value { get; private set; }
	}


	/// <summary>
	/// Event arguments for the removal of a connection with all its child elements.
	/// </summary>
	public class ConnectionRemovedEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ConnectionRemovedEventArgs"/> class.
		/// </summary>
		public ConnectionRemovedEventArgs(Connection removedConnection, IEnumerable<Guid> commandIds, IEnumerable<Guid> transactionIds,
										  IEnumerable<Guid> connectionUsagePeriodIds)
		{
			this.RemovedConnection = removedConnection;
			this.CommandIds = commandIds;
			this.TransactionIds = transactionIds;
			this.ConnectionUsagePeriodIds = connectionUsagePeriodIds;
		}

		/// <summary>Gets the removed connection.</summary>
		public Connection RemovedConnection { get; private set; }
		/// <summary>Gets the ids of the removed commands.</summary>
		public IEnumerable<Guid> CommandIds { get; private set; }
		/// <summary>Gets the ids of the removed transactions.</summary>
		public IEnumerable<Guid> TransactionIds { get; private set; }
		/// <summary>Gets the ids of the removed connection usage periods.</summary>
		public IEnumerable<Guid> ConnectionUsagePeriodIds { get; private set; }
	}
}
