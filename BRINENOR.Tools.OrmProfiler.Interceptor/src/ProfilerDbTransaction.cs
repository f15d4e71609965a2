using System;
using System.Data;
using System.Data.Common;
using System.Reflection;
using BRINENOR.Tools.OrmProfiler.Shared;
using System.Diagnostics;


namespace BRINENOR.Tools.OrmProfiler.Interceptor
{
	/// <summary>
	/// Wrapping DbTransaction implementation, which will report transaction events to the profiler
	/// </summary>
	public class ProfilerDbTransaction : DbTransaction
	{
		#region Class Member Declarations
		/// <summary>
		/// Commit and Rollback are reported with timings; savepoint calls are forwarded but not
		/// reported.
		/// </summary>
		private DbTransaction _wrappedTransaction;
		/// <summary>
		/// This wrapping connection is returned from DbConnection, so ReportException and the
		/// reporter can read the profiler connection ids.
		/// </summary>
		private DbConnection _wrappingConnection;
		private ProfilerReporter _reporter;
		/// <summary>
		/// Looked up by reflection because savepoints are not on DbTransaction. Either field may be
		/// null when the provider has no such method.
		/// </summary>
		private MethodInfo _saveMethod;
		private MethodInfo _rollbackMethod;
		private bool _disposed;
		private Stopwatch _stopwatch;
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="ProfilerDbTransaction"/> class.
		/// </summary>
		/// <param name="transactionToWrap">The transaction to wrap.</param>
		/// <param name="wrappingConnection">The wrapping connection.</param>
		/// <param name="reporter">Reporter instance to use for reporting activity to the profiler app.</param>
		public ProfilerDbTransaction(DbTransaction transactionToWrap, DbConnection wrappingConnection, ProfilerReporter reporter)
		{
			// add checks for null
			ArgumentVerifier.CantBeNull(transactionToWrap, "transactionToWrap");
			ArgumentVerifier.CantBeNull(wrappingConnection, "wrappingConnection");
			ArgumentVerifier.CantBeNull(reporter, "reporter");
			this._wrappedTransaction = transactionToWrap;
			this._wrappingConnection = wrappingConnection;
			this._reporter = reporter;
			// check for Savepoint methods on the object, added at a later point.
			this._saveMethod = this._wrappedTransaction.GetType().GetMethod("Save");
			// Only the overload taking a single string is looked up; it is a different method from
			// the base Rollback with no arguments.
			this._rollbackMethod = this._wrappedTransaction.GetType().GetMethod("Rollback", new[] { typeof(string) });
			Id = Guid.NewGuid();
			this._stopwatch = new Stopwatch();
			// The timer starts at construction, so the reported duration runs from wrapping until
			// Commit or Rollback returns.
			this._stopwatch.Start();
		}

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			return _wrappedTransaction.ToString();
		}



		#region DbTransaction methods
		/// <summary>
		/// Commits the database transaction.
		/// </summary>
		public override void Commit()
		{
			try
			{
				this._wrappedTransaction.Commit();
				// The timer stops only after the inner commit succeeds. A failed commit is
				// reported as an exception and not as a transaction end.
				_stopwatch.Stop();
				this._reporter.ReportTransactionEnded(this, TransactionEndAction.Commit, _stopwatch.Elapsed.TotalMilliseconds);
			}
			catch(Exception ex)
			{
				ReportException(ex);
				throw;
			}
		}

		/// <summary>
		/// Rolls back a transaction from a pending state.
		/// </summary>
		public override void Rollback()
		{
			try
			{
				this._wrappedTransaction.Rollback();
				_stopwatch.Stop();
				this._reporter.ReportTransactionEnded(this, TransactionEndAction.Rollback, _stopwatch.Elapsed.TotalMilliseconds);
			}
			catch(Exception ex)
			{
				ReportException(ex);
				throw;
			}
		}

		/// <summary>
		/// Saves the transaction. This method exists because it's not on the DbTransacton base class and could be provided
		/// by the wrapped transaction object
		/// </summary>
		/// <param name="savePointName">Name of the save point.</param>
		public void Save(string savePointName)
		{
			if(this._saveMethod != null)
			{
				// When no name is given, "SavePoint" is used. If the provider has no Save method,
				// the call silently does nothing.
				this._saveMethod.Invoke(this._wrappedTransaction, new object[] { savePointName ?? "SavePoint" });
			}
		}
		
		/// <summary>
		/// Rolls back to a savepoint. This method exists because it's not on the DbTransacton base class and could be provided
		/// by the wrapped transaction object
		/// </summary>
		/// <param name="savePointName">Name of the save point.</param>
		public void Rollback(string savePointName)
		{
			if (this._rollbackMethod != null)
			{
				// The same "SavePoint" default as Save applies, so unnamed Save and Rollback calls
				// refer to the same savepoint.
				this._rollbackMethod.Invoke(this._wrappedTransaction, new object[] { savePointName ?? "SavePoint" });
			}
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (disposing && !this._disposed)
			{
				// Disposing does not send a transaction-ended message; only Commit and Rollback
				// report an end.
				this._wrappedTransaction.Dispose();
				this._disposed = true;
			}
		}
		#endregion

		private void ReportException(Exception ex)
		{
			var connection = Connection as ProfilerDbConnection;
			Guid connectionId = connection == null ? Guid.Empty : connection.Id;
			Guid connectionUsagePeriodId = connection == null ? Guid.Empty : connection.UsagePeriodId;

			// Here the transaction Id is passed as the transaction argument and the command id is
			// Guid.Empty.
			this._reporter.ReportExceptionCaught(connectionId, connectionUsagePeriodId, Id, ex);
		}

		#region Public Proeprties
		/// <summary>
		/// Gets the connection associated with the transaction
		/// </summary>
		/// <value>The connection instance associated with the transaction</value>
		protected override DbConnection DbConnection
		{
			get { return this._wrappingConnection; }
		}

		/// <summary>
		/// Specifies the System.Data.IsolationLevel for this transaction.
		/// </summary>
		public override IsolationLevel IsolationLevel
		{
			get { return this._wrappedTransaction.IsolationLevel; }
		}

		/// <summary>
		/// Gets or sets the id of the transaction.
		/// </summary>
		/// <value>The id of the transaction.</value>
		public Guid Id
		{
			get; set;
		}

		/// <summary>
		/// Gets the wrapped transaction.
		/// </summary>
		/// <value>The wrapped transaction.</value>
		public DbTransaction WrappedTransaction
		{
			get { return this._wrappedTransaction; }
		}
		#endregion

	}
}
