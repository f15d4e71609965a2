namespace BRINENOR.Tools.OrmProfiler.Interceptor
{
	using System;
	using System.Data;
	using System.Data.Common;
	using System.Diagnostics;
	using System.Transactions;
	using System.ComponentModel.Design;
	using System.ComponentModel;
	using BRINENOR.Tools.OrmProfiler.Shared;

	/// <summary>
	/// Connection class which wraps another connection and profiles the use of it. Used by the ProfilerDbProviderFactory class.
	/// </summary>
	[DesignerCategory("Code")]
	public class ProfilerDbConnection : DbConnection
	{
		/// <summary>
		/// Used to wrap a connection and to report profiling info to the reporter.
		/// </summary>
		/// <param name="connectionToWrap">Connection to wrap</param>
		/// <param name="factory">The factory calling the cnstructor</param>
		/// <param name="reporter">The reporter instance to use</param>
		public ProfilerDbConnection(DbConnection connectionToWrap, DbProviderFactory factory, ProfilerReporter reporter)
		{
			// All three dependencies are required, and every later call uses them without a null
			// check.
			ArgumentVerifier.CantBeNull(connectionToWrap, "connectionToWrap");
			ArgumentVerifier.CantBeNull(factory, "factory");
			ArgumentVerifier.CantBeNull(reporter, "reporter");

			_wrappedConnection = connectionToWrap;
			_factory = factory;
			_reporter = reporter;
			// The stopwatch is reset and started on each open, so one instance times each usage
			// period in turn.
			_stopwatch = new Stopwatch();
			// Id stays fixed for the life of this wrapper, while UsagePeriodId changes with each
			// open and close cycle.
			this.Id = Guid.NewGuid();
			this.UsagePeriodId = Guid.Empty;
			// State changes of the wrapped connection are raised again from this wrapper, so
			// listeners attached to the wrapper see the real open and close transitions.
			_wrappedConnection.StateChange += new StateChangeEventHandler(_wrappedConnection_StateChange);
		}


		#region Public DbConnection methods


		/// <summary>
		/// Gets the schema.
		/// </summary>
		/// <returns>The schema.</returns>
		public override DataTable GetSchema()
		{
			return _wrappedConnection.GetSchema();
		}

		/// <summary>
		/// Gets the schema.
		/// </summary>
		/// <param name="collectionName">Name of the collection.</param>
		/// <returns>The schema.</returns>
		public override DataTable GetSchema(string collectionName)
		{
			return _wrappedConnection.GetSchema(collectionName);
		}

		/// <summary>
		/// Gets the schema.
		/// </summary>
		/// <param name="collectionName">Name of the collection.</param>
		/// <param name="restrictionValues">The restriction values.</param>
		/// <returns>The schema.</returns>
		public override DataTable GetSchema(string collectionName, string[] restrictionValues)
		{
			return _wrappedConnection.GetSchema(collectionName, restrictionValues);
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string representation of the current connection to wrap.</returns>
		public override string ToString()
		{
			return _wrappedConnection.ToString();
		}

		/// <summary>
		/// Changes the database to a different database
		/// </summary>
		/// <param name="databaseName">Name of the database.</param>
		public override void ChangeDatabase(string databaseName)
		{
			_wrappedConnection.ChangeDatabase(databaseName);
		}

		/// <summary>
		/// Enlists the transaction.
		/// </summary>
		/// <param name="transaction">The DTC transaction to enlist into.</param>
		public override void EnlistTransaction(Transaction transaction)
		{
			// The wrapped connection enlists first, so a failed enlistment is never reported.
			// Enlisting with null is passed on but not reported.
			_wrappedConnection.EnlistTransaction(transaction);
			if(transaction != null)
			{
				_reporter.ReportConnectionEnlistInDtcTransaction(this, transaction.TransactionInformation.LocalIdentifier, transaction.TransactionInformation.DistributedIdentifier);
			}
		}

		/// <summary>
		/// Opens the connection.
		/// </summary>
		public override void Open()
		{
			try
			{
				// PrepareOpen runs before the real open so the usage period id exists when the
				// open is reported. If the real open throws, the exception is reported under that
				// same period.
				this.PrepareOpen();
				_wrappedConnection.Open();
			}
			catch(Exception ex)
			{
				// A failure is reported with an empty command id and then rethrown unchanged, so
				// callers see the original exception.
				_reporter.ReportExceptionCaught(this.Id, this.UsagePeriodId, Guid.Empty, ex);
				throw;
			}
		}

		/// <summary>
		/// Closes the connection.
		/// </summary>
		public override void Close()
		{
			try
			{
				// The wrapped Close is skipped when the connection is already closed, but the
				// close is still reported and the usage period is still cleared. Closing twice
				// therefore reports two closes.
				if(_wrappedConnection.State != ConnectionState.Closed)
				{
					_wrappedConnection.Close();
				}
				_stopwatch.Stop();
				// Elapsed covers the time from the last PrepareOpen up to this close.
				_reporter.ReportConnectionClosed(this, _stopwatch.Elapsed.TotalMilliseconds);
				// Clearing the id makes the next Open start a fresh usage period. Pooled
				// connections are reused, so each open gets its own period.
				this.UsagePeriodId = Guid.Empty;
			}
			catch(Exception ex)
			{
				_reporter.ReportExceptionCaught(this.Id, this.UsagePeriodId, Guid.Empty, ex);
				throw;
			}
		}

		#endregion


		#region Protected DbConnection methods
		/// <summary>
		/// Creates the instance of the DbCommand object which will execute the sqlStatement.
		/// </summary>
		/// <returns>DbCommand with this command set as the wrapped connection</returns>
		protected override DbCommand CreateDbCommand()
		{
			// The command comes from the wrapping factory rather than the wrapped connection, so
			// it is already a profiling command. Pointing it at this wrapper keeps its reports
			// tied to this connection's ids.
			DbCommand toReturn = _factory.CreateCommand();
			toReturn.Connection = this;
			return toReturn;
		}

		/// <summary>
		/// Begins the DB transaction.
		/// </summary>
		/// <param name="isolationLevel">The isolation level.</param>
		/// <returns>active transaction</returns>
		protected override DbTransaction BeginDbTransaction(System.Data.IsolationLevel isolationLevel)
		{
			ProfilerDbTransaction toReturn = null;
			try
			{
				// The real transaction is wrapped so that commit, rollback and errors are timed
				// and reported against this connection.
				toReturn = new ProfilerDbTransaction(_wrappedConnection.BeginTransaction(isolationLevel), this, _reporter);
				_reporter.ReportTransactionStarted(toReturn);
			}
			catch(Exception ex)
			{
				_reporter.ReportExceptionCaught(this.Id, this.UsagePeriodId, Guid.Empty, ex);
				throw;
			}
			return toReturn;
		}

		/// <summary>
		/// Disposes the specified disposing.
		/// </summary>
		/// <param name="disposing">if set to true [disposing].</param>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			// The _disposed flag keeps repeated Dispose calls from disposing the wrapped
			// connection twice or reporting the disposal twice.
			if(disposing && !_disposed)
			{
				_wrappedConnection.Dispose();
				_reporter.ReportConnectionDisposed(this);
				_disposed = true;
			}
		}
		#endregion


		#region Private methods
		/// <summary>
		/// Prepares the open.
		/// </summary>
		private void PrepareOpen()
		{
			// Keeps an existing period id when Open is called again before Close, so reports stay
			// in one period.
			if(this.UsagePeriodId == Guid.Empty)
			{
				this.UsagePeriodId = Guid.NewGuid();
			}
			_reporter.ReportConnectionOpened(this);

			// it could be this connection is enlisted in a DTC transaction. We do that in a try
			// statement as this can throw in Mono under certain conditions, given the Transaction.Current
			// isn't completely supported.
			try
			{
				var dtcTransaction = Transaction.Current;
				if(dtcTransaction != null)
				{
					// Reports an ambient System.Transactions transaction that the provider may
					// auto-enlist this connection into when it opens.
					_reporter.ReportConnectionEnlistInDtcTransaction(this, dtcTransaction.TransactionInformation.LocalIdentifier, dtcTransaction.TransactionInformation.DistributedIdentifier);
				}
			}
			catch
			{
			}
			// Timing starts only after the reporting calls, so reporter overhead is not counted in
			// the connection's open time.
			_stopwatch.Reset();
			_stopwatch.Start();
		}
		#endregion


		#region Event handlers for wrapped connection class
		/// <summary>
		/// Handles the StateChange event of the _wrappedConnection control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Data.StateChangeEventArgs"/> instance containing the event data.</param>
		private void _wrappedConnection_StateChange(object sender, StateChangeEventArgs e)
		{
			this.OnStateChange(e);
		}
		#endregion


		#region Public Properties
		/// <summary>
		/// Gets or sets the connection string.
		/// </summary>
		/// <value>The connection string.</value>
		public override string ConnectionString
		{
			get { return _wrappedConnection.ConnectionString; }
			set { _wrappedConnection.ConnectionString = value; }
		}


		/// <summary>
		/// Gets the data source.
		/// </summary>
		/// <value>The data source.</value>
		public override string DataSource
		{
			get { return _wrappedConnection.DataSource; }
		}


		/// <summary>
		/// Gets the database.
		/// </summary>
		/// <value>The database.</value>
		public override string Database
		{
			get { return _wrappedConnection.Database; }
		}


		/// <summary>
		/// Gets the server version.
		/// </summary>
		/// <value>The server version.</value>
		public override string ServerVersion
		{
			get { return _wrappedConnection.ServerVersion; }
		}


		/// <summary>
		/// Gets the state of the connection.
		/// </summary>
		/// <value>The state of the connection.</value>
		public override ConnectionState State
		{
			get { return _wrappedConnection.State; }
		}



		/// <summary>
		/// Gets the wrapped connection.
		/// </summary>
		/// <value>The wrapped connection.</value>
		public DbConnection WrappedConnection
		{
			get { return _wrappedConnection; }
		}


		/// <summary>
		/// Gets the unique id of these connection
		/// </summary>
		/// <value>The id.</value>
		public Guid Id { get; private set; }

		/// <summary>
		/// Gets the unique id of the current usage period, of this connection. The usage period is the period 
		/// between an Open and a Close of the connection. As connections are pooled in most situations.
		/// </summary>
		/// <value>The usage period id.</value>
		public Guid UsagePeriodId { get; private set; }

		/// <summary>
		/// Gets the time to wait while trying to establish a connection before terminating the attempt and generating an error.
		/// </summary>
		/// <value>The connection timeout.</value>
		public override int ConnectionTimeout
		{
			get
			{
				return _wrappedConnection.ConnectionTimeout;
			}
		}


		/// <summary>
		/// Gets the <see cref="T:System.Data.Common.DbProviderFactory"/> for this <see cref="T:System.Data.Common.DbConnection"/>.
		/// </summary>
		/// <value></value>
		/// <returns>The factory myst be a <see cref="ProfilerDbProviderFactory"/></returns>
		protected override DbProviderFactory DbProviderFactory
		{
			get
			{
				return _factory;
			}
		}


		/// <summary>
		/// Gets or sets the site chain: the component which contains the component which wraps the wrapped connection.
		/// </summary>
		public override System.ComponentModel.ISite Site
		{
			get
			{
				return _wrappedConnection.Site;
			}
			set
			{
				_wrappedConnection.Site = value;
			}
		}
		#endregion
		
		#region Class Member Declarations
		private DbConnection _wrappedConnection;
		private DbProviderFactory _factory;
		private ProfilerReporter _reporter;
		private bool _disposed;
		private Stopwatch _stopwatch;
		#endregion
	}
}
