namespace BRINENOR.Tools.OrmProfiler.Interceptor
{
	using System;
	using System.Data;
	using System.Data.Common;
	using System.Diagnostics;
	using System.Reflection;
	using BRINENOR.Tools.OrmProfiler.Shared;

	/// <summary>
	/// Transaction class which wraps another transaction and profiles the use of it.
	/// </summary>
	public class ProfilerDbTransaction : DbTransaction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ProfilerDbTransaction"/> class.
		/// </summary>
		/// <param name="transactionToWrap">The transaction to wrap.</param>
		/// <param name="wrappingConnection">The wrapping connection.</param>
		/// <param name="reporter">The reporter.</param>
		public ProfilerDbTransaction(DbTransaction transactionToWrap, DbConnection wrappingConnection, ProfilerReporter reporter)
		{
			ArgumentVerifier.CantBeNull(transactionToWrap, "transactionToWrap");
			ArgumentVerifier.CantBeNull(wrappingConnection, "wrappingConnection");
			ArgumentVerifier.CantBeNull(reporter, "reporter");
			_wrappedTransaction = transactionToWrap;
			_wrappingConnection = wrappingConnection;
			_reporter = reporter;
			// Save and Rollback(string) are looked up by reflection, because savepoints are
			// provider-specific and not part of DbTransaction. Either may be null.
			_saveMethod = _wrappedTransaction.GetType().GetMethod("Save");
			_rollbackMethod = _wrappedTransaction.GetType().GetMethod("Rollback", new[] { typeof(string) });

			this.Id = Guid.NewGuid();
			_stopwatch = new Stopwatch();
			// Timing starts at construction, so the reported duration covers the whole time from
			// begin to commit or rollback.
			_stopwatch.Start();
		}


		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string representation of the current wrapped transaction.</returns>
		public override string ToString()
		{
			return _wrappedTransaction.ToString();
		}


		/// <summary>
		/// Commits the database transaction.
		/// </summary>
		public override void Commit()
		{
			try
			{
				// The transaction end is reported only after the wrapped Commit succeeds. A failed
				// commit is reported as an exception instead.
				_wrappedTransaction.Commit();
				_stopwatch.Stop();
				_reporter.ReportTransactionEnded(this, TransactionEndAction.Commit, _stopwatch.Elapsed.TotalMilliseconds);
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
				_wrappedTransaction.Rollback();
				_stopwatch.Stop();
				_reporter.ReportTransactionEnded(this, TransactionEndAction.Rollback, _stopwatch.Elapsed.TotalMilliseconds);
			}
			catch(Exception ex)
			{
				ReportException(ex);
				throw;
			}
		}
		

		/// <summary>
		/// Saves the sate of the transaction at the moment this method is called, by adding the name of the savepoint to the transaction.
		/// </summary>
		/// <param name="savePointName">Name of the savepoint</param>
		public void Save(string savePointName)
		{
			if(_saveMethod != null)
			{
				// A null name is replaced by a fixed default name. When the provider has no
				// matching method, the call does nothing.
				_saveMethod.Invoke(_wrappedTransaction, new object[] { savePointName ?? "SavePoint" });
			}
		}


		/// <summary>
		/// Rolls back a transaction from a pending state.
		/// </summary>
		/// <param name="savePointName">Name of the savepoint.</param>
		public void Rollback(string savePointName)
		{
			if(_rollbackMethod != null)
			{
				// A savepoint rollback is not timed or reported, and the transaction stays open.
				_rollbackMethod.Invoke(_wrappedTransaction, new object[] { savePointName ?? "SavePoint" });
			}
		}
		

		/// <summary>
		/// Disposes resources used in the wrapped transaction object
		/// </summary>
		/// <param name="disposing">If true, dispose</param>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			if(disposing && !_disposed)
			{
				_wrappedTransaction.Dispose();
				_disposed = true;
			}
		}
		

		/// <summary>
		/// Reports the exception to the reporter, for error reporting.
		/// </summary>
		/// <param name="ex">The exception to report.</param>
		private void ReportException(Exception ex)
		{
			var connection = this.Connection as ProfilerDbConnection;
			Guid connectionId = (connection == null) ? Guid.Empty : connection.Id;
			Guid connectionUsagePeriodId = (connection == null) ? Guid.Empty : connection.UsagePeriodId;
			
			// The transaction's own id goes in the third position, where the connection reports
			// pass an empty command id.
			_reporter.ReportExceptionCaught(connectionId, connectionUsagePeriodId, this.Id, ex);
		}


		/// <summary>
		/// Gets the DbConnection object associated with the transaction.
		/// </summary>
		/// <value></value>
		/// <returns>
		/// The DbConnection object associated with the transaction.
		/// </returns>
		protected override DbConnection DbConnection
		{
			get { return _wrappingConnection; }
		}


		/// <summary>
		/// Specifies the <see cref="IsolationLevel"/> for this transaction.
		/// </summary>
		/// <value></value>
		/// <returns>
		/// The <see cref="IsolationLevel"/> for this transaction.
		/// </returns>
		public override IsolationLevel IsolationLevel
		{
			get { return _wrappedTransaction.IsolationLevel; }
		}


		/// <summary>
		/// Gets the id of the transaction.
		/// </summary>
		/// <value>The id.</value>
		public Guid Id { get; set; }


		/// <summary>
		/// Returns wrapped transaction object
		/// </summary>
		public DbTransaction WrappedTransaction
		{
			get { return _wrappedTransaction; }
		}


		#region Class Member Declarations
		private DbTransaction _wrappedTransaction;
		private DbConnection _wrappingConnection;
		private ProfilerReporter _reporter;
		private MethodInfo _saveMethod, _rollbackMethod;
		private bool _disposed;
		private Stopwatch _stopwatch;
		#endregion
	}
}
