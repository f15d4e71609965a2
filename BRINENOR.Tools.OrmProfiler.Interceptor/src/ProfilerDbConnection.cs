using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Transactions;
using System.ComponentModel;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Interceptor
{
	/// <summary>
	/// Connection object which is used by the profiling system and which is a wrapper around an ADO.NET database connection
	/// </summary>
	[DesignerCategory("Code")]
	public class ProfilerDbConnection : DbConnection
	{
		/// <summary>
		/// Wrapped connection
		/// </summary>
		private DbConnection _wrappedConnection;

		/// <summary>
		/// Wrapped factory
		/// </summary>
		private DbProviderFactory _factory;

		/// <summary>
		/// reporter to send messages to the profiler application
		/// </summary>
		private ProfilerReporter _reporter;

		/// <summary>
		/// flag if already disposed
		/// </summary>
		private bool _disposed;

		/// <summary>
		/// used for finding connection timings
		/// </summary>
		private Stopwatch _stopwatch;
		
		#region Class Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="ProfilerDbConnection"/> class.
		/// </summary>
		/// <param name="connectionToWrap">connection to wrap</param>
		/// <param name="factory">the factory creating this object.</param>
		/// <param name="reporter">the reporter to send messages to if an event occured</param>
		public ProfilerDbConnection(DbConnection connectionToWrap, DbProviderFactory factory, ProfilerReporter reporter)
		{
			ArgumentVerifier.CantBeNull(connectionToWrap, "connectionToWrap");
			ArgumentVerifier.CantBeNull(factory, "factory");
			ArgumentVerifier.CantBeNull(reporter, "reporter");

			_wrappedConnection = connectionToWrap;
			_factory = factory;
			_reporter = reporter;
			_stopwatch = new Stopwatch();
			Id = Guid.NewGuid();
			UsagePeriodId = Guid.Empty;
			// Passes the real connection's state changes on to this wrapper's subscribers.
			_wrappedConnection.StateChange += new StateChangeEventHandler(_wrappedConnection_StateChange);
		}
		#endregion
		
		/// <summary>
		/// Returns the schema table of the underlying connection
		/// </summary>
		/// <returns>schema table</returns>
		public override DataTable GetSchema()
		{
			return _wrappedConnection.GetSchema();
		}
		
		
		/// <summary>
		/// Returns the schema table of the underlying connection
		/// </summary>
		/// <param name="collectionName">Name of schema collection to return</param>
		/// <returns>schema table</returns>
		public override DataTable GetSchema(string collectionName)
		{
			return _wrappedConnection.GetSchema(collectionName);
		}
		

		/// <summary>
		/// Returns the schema table of the underlying connection
		/// </summary>
		/// <param name="collectionName">Name of schema collection to return</param>
		/// <param name="restrictionValues">The restriction values.</param>
		/// <returns>
		/// schema table
		/// </returns>
		public override DataTable GetSchema(string collectionName, string[] restrictionValues)
		{
			return _wrappedConnection.GetSchema(collectionName, restrictionValues);
		}

		
		/// <summary>
		/// Returns a string which represents this instance
		/// </summary>
		/// <returns>string with info about this instance</returns>
		public override string ToString()
		{
			return _wrappedConnection.ToString();
		}


		/// <summary>
		/// Changes the database to use for this connection
		/// </summary>
		/// <param name="databaseName">Name of the database.</param>
		public override void ChangeDatabase(string databaseName)
		{
			_wrappedConnection.ChangeDatabase(databaseName);
		}


		/// <summary>
		/// Enlists the connection in a transaction.
		/// </summary>
		/// <param name="transaction">the transaction to enlist in</param>
		public override void EnlistTransaction(Transaction transaction)
		{
			_wrappedConnection.EnlistTransaction(transaction);
			if(transaction != null)
			{
				// Enlisting with null sends no report. Otherwise both the local and the
				// distributed transaction ids are sent.
				_reporter.ReportConnectionEnlistInDtcTransaction(this, transaction.TransactionInformation.LocalIdentifier, transaction.TransactionInformation.DistributedIdentifier);
			}
		}
		
		
		/// <summary>
		/// Opens this instance.
		/// </summary>
		public override void Open()
		{
			try
			{
				// The open is reported and the timer started before the real Open, so a failed
				// open has already been reported as opened.
				PrepareOpen();
				_wrappedConnection.Open();
			}
			catch(Exception ex)
			{
				// The command id is empty because no command is involved.
				_reporter.ReportExceptionCaught(this.Id, this.UsagePeriodId, Guid.Empty, ex);
				throw;
			}
		}


		/// <summary>
		/// Closes this instance.
		/// </summary>
		public override void Close()
		{
			try
			{
				// Closing an already closed connection still stops the timer and reports a close.
				if(_wrappedConnection.State != System.Data.ConnectionState.Closed)
				{
					_wrappedConnection.Close();
				}
				_stopwatch.Stop();
				_reporter.ReportConnectionClosed(this, _stopwatch.Elapsed.TotalMilliseconds);
				// Clearing the id makes the next Open start a new usage period.
				this.UsagePeriodId = Guid.Empty;
			}
			catch(Exception ex)
			{
				_reporter.ReportExceptionCaught(this.Id, this.UsagePeriodId, Guid.Empty, ex);
				throw;
			}
		}


		/// <summary>
		/// When overridden in a derived class, creates and returns a <see cref="T:System.Data.Common.DbCommand"/> 
		/// object associated with the current connection.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.Data.Common.DbCommand"/> object.
		/// </returns>
		protected override DbCommand CreateDbCommand()
		{
			// The factory is the profiler factory, so the command it creates is a profiler
			// command. Setting Connection to this wrapper goes through the wrapper's own
			// Connection setter.
			DbCommand toReturn = _factory.CreateCommand();
			toReturn.Connection = this;
			return toReturn;
		}


		/// <summary>
		/// Begins the database transaction. 
		/// </summary>
		/// <returns>
		/// An object representing the new transaction.
		/// </returns>
		protected override DbTransaction BeginDbTransaction(System.Data.IsolationLevel isolationLevel)
		{
			ProfilerDbTransaction transaction = null;
			try
			{
				// The transaction is reported only after the provider has begun it successfully.
				transaction = new ProfilerDbTransaction(_wrappedConnection.BeginTransaction(isolationLevel), this, _reporter);
				_reporter.ReportTransactionStarted(transaction);
			}
			catch(Exception ex)
			{
				_reporter.ReportExceptionCaught(this.Id, this.UsagePeriodId, Guid.Empty, ex);
				throw;
			}
			return transaction;
		}


		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="T:System.ComponentModel.Component"/> and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if(disposing && !_disposed)
			{
				_wrappedConnection.Dispose();
				// Dispose is reported only once, even if it is called again.
				_reporter.ReportConnectionDisposed(this);
				_disposed = true;
			}
		}

		
		/// <summary>
		/// Prepares an open.
		/// </summary>
		private void PrepareOpen()
		{
			// Reopening within one usage period, before Close clears the id, keeps the same id.
			if(this.UsagePeriodId == Guid.Empty)
			{
				this.UsagePeriodId = Guid.NewGuid();
			}
			_reporter.ReportConnectionOpened(this);
			// Reading Transaction.Current or its ids can throw. That failure is swallowed so it
			// can't stop the connection from opening.
			try
			{
				Transaction currentTransaction = Transaction.Current;
				if(currentTransaction != null)
				{
					// resolve the id of the transaction(s) and sent them to the host. Couldn't be done
					// via statechange event.
					_reporter.ReportConnectionEnlistInDtcTransaction(this, currentTransaction.TransactionInformation.LocalIdentifier, currentTransaction.TransactionInformation.DistributedIdentifier);
				}
			}
			catch
			{
				// ignore
			}
			// start the timer
			_stopwatch.Reset();
			// Reset and then Start, so the close time measures only this open-to-close period.
			_stopwatch.Start();
		}

		/// <summary>
		/// handles state changed event of wrapped connection
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Data.StateChangeEventArgs"/> instance containing the event data.</param>
		void _wrappedConnection_StateChange(object sender, StateChangeEventArgs e)
		{
			this.OnStateChange(e);
		}
		#region Class Property Definitions

		/// <summary>
		/// The connection string to use for opening the connection
		/// </summary>
		/// <value></value>
		public override string ConnectionString
		{
			get
			{
				return _wrappedConnection.ConnectionString;
			}
			set
			{
				_wrappedConnection.ConnectionString = value;
			}
		}

		
		/// <summary>
		/// Data source of the underlying provider connection
		/// </summary>
		/// <value></value>
		public override string DataSource
		{
			get { return _wrappedConnection.DataSource; }
		}

		
		/// <summary>
		/// Database to use after opening
		/// </summary>
		/// <value></value>
		public override string Database
		{
			get { return _wrappedConnection.Database; }
		}

		/// <summary>
		/// gets the underlying server version
		/// </summary>
		/// <value></value>
		public override string ServerVersion
		{
			get { return _wrappedConnection.ServerVersion; }
		}

		/// <summary>
		/// the current state of the underlying connection
		/// </summary>
		/// <value></value>
		public override ConnectionState State
		{
			get { return _wrappedConnection.State; }
		}

		

		/// <summary>
		/// Gets the wrapped connection.
		/// </summary>
		public DbConnection WrappedConnection	{ get { return _wrappedConnection; } }


		/// <summary>
		/// Gets the id of this connection
		/// </summary>
		public Guid Id { get; private set; }
		
		/// <summary>
		/// Gets the id of the current usage period.
		/// </summary>
		public Guid UsagePeriodId { get; private set; }
		#endregion

		#region Class Property Overrides

		/// <summary>
		/// Gets the connection timeout.
		/// </summary>
		/// <value></value>
		public override int ConnectionTimeout
		{
			get { return _wrappedConnection.ConnectionTimeout; }
		}


		/// <summary>
		/// Gets the database provider factory which created this instance
		/// </summary>
		protected override DbProviderFactory DbProviderFactory
		{
			get 
			{
				return _factory;
			}
		}


		/// <summary>
		/// Gets or sets the site used
		/// </summary>
		public override System.ComponentModel.ISite Site
		{ 
			get { return _wrappedConnection.Site; }
			set { _wrappedConnection.Site = value; }
		}

		#endregion
	}
}
