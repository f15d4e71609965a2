using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Reflection;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Interceptor
{
	/// <summary>
	/// Wrapping DbCommand to intercept the various Execute / prepare methods so we can log calls / parameters / timings.
	/// </summary>
	[DesignerCategory("Code")]
	public class ProfilerDbCommand : DbCommand
	{
		#region Class Member Declarations
		/// <summary>
		/// Every member not profiled is forwarded to this command; it is disposed together with the
		/// wrapper.
		/// </summary>
		private DbCommand _wrappedCommand;
		private ProfilerDbConnection _connection;
		private ProfilerDbTransaction _transaction;
		private ProfilerReporter _reporter;
		private bool _disposed;
		// Used to find out if the command supports the CommandTimeout on the underlying type. DotConnect's OracleCommand assembly always
		// throws exceptions therefore we've to verify it on beforehand.
		private bool _supportsCommandTimeout;

		// For properties which aren't in DbCommand
		private PropertyInfo _bindByNameProperty;
		private PropertyInfo _initialLONGFetchSizeProperty;
		private PropertyInfo _initialLOBFetchSizeProperty;
		#endregion

		#region Class Methods
		/// <summary>
		/// Initializes a new instance of the <see cref="ProfilerDbCommand" /> class.
		/// </summary>
		/// <param name="commandToWrap">The command to wrap.</param>
		/// <param name="reporter">The reporter.</param>
		/// <param name="supportsCommandTimeout">If true, allows to overwrite the command timeout property if needed, false if the command or its assembly
		/// doesn't support the command timeout feature.</param>
		public ProfilerDbCommand(DbCommand commandToWrap, ProfilerReporter reporter, bool supportsCommandTimeout)
		{
			ArgumentVerifier.CantBeNull(commandToWrap, "commandToWrap");
			ArgumentVerifier.CantBeNull(reporter, "reporter");

			_wrappedCommand = commandToWrap;
			_reporter = reporter;
			_supportsCommandTimeout = supportsCommandTimeout;
			// Replaced at every execute, so each execution shows up in the profiler as a separate
			// command.
			this.Id = Guid.NewGuid();
			// Used for properties which aren't in DbCommand
			_bindByNameProperty = _wrappedCommand.GetType().GetProperty("BindByName",
																		BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly,
																		null, typeof(bool), new Type[0], null);
			_initialLONGFetchSizeProperty = _wrappedCommand.GetType().GetProperty("InitialLONGFetchSize",
																				  BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly,
																				  null, typeof(int), new Type[0], null);
			_initialLOBFetchSizeProperty = _wrappedCommand.GetType().GetProperty("InitialLOBFetchSize",
																				 BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly,
																				 null, typeof(int), new Type[0], null);
		}


		/// <summary>
		/// When overridden in a derived class, attempts to cancel the execution of a <see cref="T:System.Data.Common.DbCommand"/>.
		/// </summary>
		public override void Cancel()
		{
			 _wrappedCommand.Cancel();
		}

		/// <summary>
		/// When overridden in a derived class, executes a SQL statement against the connection and returns the number of rows affected.
		/// </summary>
		/// <returns>
		/// The number of rows affected.
		/// </returns>
		/// <exception cref="T:System.InvalidOperationException">The connection does not exist.-or- The connection is not open.</exception>
		public override int ExecuteNonQuery()
		{
			try
			{
				// A new id is taken before the start report, so start, end and any exception share
				// one id.
				this.Id = Guid.NewGuid();
				_reporter.ReportCommandExecutionStarted(this, CommandExecutionType.ExecuteNonQuery);
				Stopwatch sw = new Stopwatch();
				sw.Start();
				int toReturn = _wrappedCommand.ExecuteNonQuery();
				sw.Stop();
				// Timing covers only the provider call, not the reporting around it.
				_reporter.ReportCommandExecutionEnded(this, toReturn, sw.Elapsed.TotalMilliseconds);
				return toReturn;
			}
			catch(Exception ex)
			{
				ReportException(ex);
				// Rethrows after reporting, so callers see the provider exception unchanged.
				throw;
			}
		}


		/// <summary>
		/// When overridden in a derived class, executes the query, and returns the first column of the first row in the result set returned by the query. 
		/// All other columns and rows are ignored.
		/// </summary>
		/// <returns>
		/// The first column of the first row in the result set, or a null reference (Nothing in Visual Basic) if the result set is empty.
		/// </returns>
		/// <exception cref="T:System.InvalidOperationException">The connection does not exist.-or- The connection is not open.</exception>
		public override object ExecuteScalar()
		{
			try
			{
				this.Id = Guid.NewGuid();
				_reporter.ReportCommandExecutionStarted(this, CommandExecutionType.ExecuteScalar);
				Stopwatch sw = new Stopwatch();
				sw.Start();
				object toReturn = _wrappedCommand.ExecuteScalar();
				sw.Stop();
				_reporter.ReportCommandExecutionEnded(this, sw.Elapsed.TotalMilliseconds);
				return toReturn;
			}
			catch(Exception ex)
			{
				this.ReportException(ex);
				throw;
			}
		}


		/// <summary>
		/// When overridden in a derived class, creates a prepared version of the command on the data source.
		/// </summary>
		/// <exception cref="T:System.InvalidOperationException">The <see cref="P:System.Data.Common.DbCommand.Connection"/> property was not set.-or- The connection is not open.</exception>
		/// <exception cref="T:System.ObjectDisposedException">The connection was closed after the command was prepared.</exception>
		public override void Prepare()
		{
			 _wrappedCommand.Prepare();
		}


		public override string ToString()
		{
			return _wrappedCommand.ToString();
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="T:System.Data.Common.DbCommand"/> and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// The wrapped command is disposed once, only on explicit disposal, never from a
			// finalizer.
			base.Dispose(disposing);
			if(disposing && !_disposed)
			{
				_wrappedCommand.Dispose();
				_disposed = true;
			}
		}


		/// <summary>
		/// Creates the db parameter.
		/// </summary>
		/// <returns></returns>
		protected override DbParameter CreateDbParameter()
		{
			return _wrappedCommand.CreateParameter();
		}


		/// <summary>
		/// Executes the db data reader.
		/// </summary>
		/// <param name="behavior">The behavior.</param>
		/// <returns></returns>
		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			DbDataReader toReturn = null;
			try
			{
				this.Id = Guid.NewGuid();
				Stopwatch sw = new Stopwatch();
				_reporter.ReportCommandExecutionStarted(this, CommandExecutionType.ExecuteReader);
				sw.Start();
				toReturn = _wrappedCommand.ExecuteReader(behavior);
				sw.Stop();
				// The rows affected value of -1 marks a reader; time spent reading rows is not
				// counted here.
				_reporter.ReportCommandExecutionEnded(this, -1, sw.Elapsed.TotalMilliseconds);
				// The returned reader is wrapped so reads can be reported against this command.
				return new ProfilerDbDataReader(toReturn, _reporter, this, behavior);
			}
			catch(Exception ex)
			{
				this.ReportException(ex);
				throw;
			}
		}

		
		/// <summary>
		/// Reports the exception to the reporter
		/// </summary>
		/// <param name="ex">The exception to report.</param>
		private void ReportException(Exception ex)
		{
			var profilingConnection = this.Connection as ProfilerDbConnection;
			// Without a profiling connection, empty GUIDs are reported for connection and usage
			// period.
			Guid connectionId = (profilingConnection == null) ? Guid.Empty : profilingConnection.Id;
			Guid connectionUsageId = (profilingConnection == null) ? Guid.Empty : profilingConnection.UsagePeriodId;
			this._reporter.ReportExceptionCaught(connectionId, connectionUsageId, this.Id, ContainingTransactionId, ex);
		}
		#endregion

		#region Class Property Declarations
		/// <summary>
		/// Gets the wrapped command.
		/// </summary>
		/// <value>
		/// The wrapped command.
		/// </value>
		internal DbCommand WrappedCommand
		{
			get { return _wrappedCommand; }
		}

		/// <summary>
		/// Gets the id of the transaction of the containing connection
		/// </summary>
		internal Guid ContainingTransactionId
		{
			get
			{
				var transactionInstance = this.Transaction as ProfilerDbTransaction;
				return (transactionInstance == null) ? Guid.Empty : transactionInstance.Id;
			}
		}


		/// <summary>
		/// When overridden in a derived class, gets or sets the text command to run against the data source.
		/// </summary>
		/// <returns>
		/// The text command to execute. The default value is an empty string ("").
		/// </returns>
		public override string CommandText
		{
			get { return _wrappedCommand.CommandText; }
			set { _wrappedCommand.CommandText = value; }
		}


		/// <summary>
		/// When overridden in a derived class, gets or sets the wait time before terminating the attempt to execute a command and generating an error.
		/// </summary>
		/// <returns>
		/// The time in seconds to wait for the command to execute. The default value is 30 seconds.
		/// </returns>
		public override int CommandTimeout
		{
			get { return _wrappedCommand.CommandTimeout; }
			set		
			{ 
				// When unsupported the value is dropped, and the getter keeps returning the
				// provider value.
				if(_supportsCommandTimeout)
				{
					_wrappedCommand.CommandTimeout = value; 
				}
			}
		}


		/// <summary>
		/// When overridden in a derived class, indicates or specifies how the <see cref="P:System.Data.Common.DbCommand.CommandText"/> property is interpreted.
		/// </summary>
		/// <returns>
		/// One of the <see cref="T:System.Data.CommandType"/> values. The default is Text.
		/// </returns>
		public override CommandType CommandType
		{
			get { return _wrappedCommand.CommandType; }
			set { _wrappedCommand.CommandType = value; }
		}


		/// <summary>
		/// When overridden in a derived class, gets or sets the <see cref="T:System.Data.Common.DbConnection"/> used by this instance of the <see cref="T:System.Data.Common.DbCommand"/>.
		/// </summary>
		/// <returns>
		/// The connection to the data source.
		/// </returns>
		protected override DbConnection DbConnection
		{
			get { return _connection; }
			set
			{
				// A non-profiling connection is stored as null, but is passed to the wrapped command
				// as is.
				_connection = value as ProfilerDbConnection;
				_wrappedCommand.Connection = (_connection == null) ? value : _connection.WrappedConnection;
			}
		}

		/// <summary>
		/// When overridden in a derived class, gets the <see cref="T:System.Data.Common.DbParameterCollection"/>.
		/// </summary>
		/// <returns>
		/// The parameters of the SQL statement or stored procedure.
		/// </returns>
		protected override DbParameterCollection DbParameterCollection
		{
			get { return _wrappedCommand.Parameters; }
		}


		/// <summary>
		/// When overridden in a derived class, gets or sets the <see cref="T:System.Data.Common.DbTransaction"/> within which this <see cref="T:System.Data.Common.DbCommand"/> object executes.
		/// </summary>
		/// <returns>
		/// The transaction within which the command executes.
		/// </returns>
		protected override DbTransaction DbTransaction
		{
			get { return _transaction; }
			set
			{
				var transactionInstance = value as ProfilerDbTransaction;
				// A real transaction is passed to the wrapped command, but the getter then returns
				// null because only profiling transactions are kept.
				_wrappedCommand.Transaction = (transactionInstance == null) ? value : transactionInstance.WrappedTransaction;
				_transaction = transactionInstance;
			}
		}

		/// <summary>
		/// When overridden in a derived class, gets or sets a value indicating whether the command object should be visible in a customized interface control.
		/// </summary>
		/// <returns>
		/// true, if the command object should be visible in a control; otherwise false. The default is true.
		/// </returns>
		public override bool DesignTimeVisible
		{
			get { return _wrappedCommand.DesignTimeVisible; }
			set { _wrappedCommand.DesignTimeVisible = value; }
		}

		/// <summary>
		/// When overridden in a derived class, gets or sets how command results are applied to the <see cref="T:System.Data.DataRow"/> when used by the <see cref="Overload:System.Data.Common.DbDataAdapter.Update"/> method of a <see cref="T:System.Data.Common.DbDataAdapter"/>.
		/// </summary>
		/// <returns>
		/// One of the <see cref="T:System.Data.UpdateRowSource"/> values.
		/// </returns>
		public override UpdateRowSource UpdatedRowSource
		{
			get { return _wrappedCommand.UpdatedRowSource; }
			set { _wrappedCommand.UpdatedRowSource = value; }
		}

		/// <summary>
		/// Gets the id of this command and the underlying wrapped command.
		/// </summary>
		public Guid Id { get; set; }


		/// <summary>
		/// Gets or sets the site.
		/// </summary>
		/// <value>
		/// The site.
		/// </value>
		public override System.ComponentModel.ISite Site
		{
			get
			{
				return _wrappedCommand.Site;
			}
			set
			{
				_wrappedCommand.Site = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to bind by name or by position. Only supported by native providers.
		/// </summary>
		/// <value>
		///   <c>true</c> if [bind by name]; otherwise, <c>false</c>.
		/// </value>
		public bool BindByName
		{
			get
			{
				if(_bindByNameProperty == null)
				{
					return false;
				}
				return (bool)_bindByNameProperty.GetValue(_wrappedCommand, null);
			}
			set
			{
				if(_bindByNameProperty == null)
				{
					return;
				}
				_bindByNameProperty.SetValue(_wrappedCommand, value, null);
			}
		}


		/// <summary>
		/// Gets or sets the initial LONG fetch size.
		/// </summary>
		/// <value>
		/// The initial LONG fetch size.
		/// </value>
		public int InitialLONGFetchSize
		{
			get
			{
				if(_initialLONGFetchSizeProperty == null)
				{
					// Returns 0 when the provider command has no such property.
					return 0;
				}
				return (int)_initialLONGFetchSizeProperty.GetValue(_wrappedCommand, null);
			}
			set
			{
				if(_initialLONGFetchSizeProperty == null)
				{
					return;
				}
				_initialLONGFetchSizeProperty.SetValue(_wrappedCommand, value, null);
			}
		}


		/// <summary>
		/// Gets or sets the size of the initial LOB fetch.
		/// </summary>
		/// <value>
		/// The size of the initial LOB fetch.
		/// </value>
		public int InitialLOBFetchSize
		{
			get
			{
				if(_initialLOBFetchSizeProperty == null)
				{
					return 0;
				}
				return (int)_initialLOBFetchSizeProperty.GetValue(_wrappedCommand, null);
			}
			set
			{
				if(_initialLOBFetchSizeProperty == null)
				{
					return;
				}
				_initialLOBFetchSizeProperty.SetValue(_wrappedCommand, value, null);
			}
		}
		#endregion
	}
}
