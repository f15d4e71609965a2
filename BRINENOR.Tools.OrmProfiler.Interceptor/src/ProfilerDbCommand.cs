using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.ComponentModel;
using System.Reflection;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Interceptor
{
	/// <summary>
	/// Command object which is used by the profiling system and which is a wrapper around an ADO.NET database command.
	/// </summary>
	[DesignerCategory("Code")]
	public class ProfilerDbCommand : DbCommand
	{
		#region Class Member Declarations

		private DbCommand _wrappedCommand;
		private ProfilerDbConnection _connection;
		private ProfilerDbTransaction _transaction;
		private ProfilerReporter _reporter;
		private bool _disposed;
		private bool _supportsCommandTimeout;

		// properties for ODP.NET bug workaround. See: http://forums.oracle.com/forums/thread.jspa?threadID=1099120
		private PropertyInfo _bindByNameProperty;
		private PropertyInfo _initialLONGFetchSizeProperty;
		private PropertyInfo _initialLOBFetchSizeProperty;

		#endregion

		#region Class Constructor

		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="commandToWrap">Command to wrap.</param>
		/// <param name="reporter">the reporter to send messages to if an event occured</param>
		/// <param name="supportsCommandTimeout">Flag which is true if the original provider supports the command.Timeout property, false otherwise</param>
		public ProfilerDbCommand(DbCommand commandToWrap, ProfilerReporter reporter, bool supportsCommandTimeout)
		{
			ArgumentVerifier.CantBeNull(commandToWrap, "commandToWrap");
			ArgumentVerifier.CantBeNull(reporter, "reporter");

			_wrappedCommand = commandToWrap;
			_reporter = reporter;
			_supportsCommandTimeout = supportsCommandTimeout;
			Id = Guid.NewGuid();
			// Looks these properties up by name on the concrete command type, declared there and
			// public, with the exact property type. A provider without them gets null here, and
			// the wrapper properties below then do nothing.
			_bindByNameProperty = _wrappedCommand.GetType().GetProperty("BindByName", BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly, null, typeof(bool), Type.EmptyTypes, null);
			_initialLONGFetchSizeProperty = _wrappedCommand.GetType().GetProperty("InitialLONGFetchSize", BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly, null, typeof(int), Type.EmptyTypes, null);
			_initialLOBFetchSizeProperty = _wrappedCommand.GetType().GetProperty("InitialLOBFetchSize", BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly, null, typeof(int), Type.EmptyTypes, null);
		}

		#endregion

		#region Class Methods

		/// <summary>
		/// Cancels this instance.
		/// </summary>
		public override void Cancel()
		{
			_wrappedCommand.Cancel();
		}
		

		/// <summary>
		/// Executes the non query.
		/// </summary>
		/// <returns></returns>
		public override int ExecuteNonQuery()
		{
			try
			{
				// Each execution gets a fresh Id, so start, end and exception messages for one run
				// all share the same id.
				Id = Guid.NewGuid();
				_reporter.ReportCommandExecutionStarted(this, CommandExecutionType.ExecuteNonQuery);
				Stopwatch sw = new Stopwatch();
				sw.Start();
				int toReturn = _wrappedCommand.ExecuteNonQuery();
				sw.Stop();
				// The reported time covers only the provider call, not the start report before it.
				_reporter.ReportCommandExecutionEnded(this, toReturn, sw.Elapsed.TotalMilliseconds);
				return toReturn;
			}
			catch (Exception ex)
			{
				// The error is reported and then rethrown unchanged, so callers still see the
				// provider's exception.
				ReportException(ex);
				throw;
			}
		}


		/// <summary>
		/// Executes the scalar.
		/// </summary>
		/// <returns></returns>
		public override object ExecuteScalar()
		{
			try
			{
				Id = Guid.NewGuid();
				_reporter.ReportCommandExecutionStarted(this, CommandExecutionType.ExecuteScalar);
				Stopwatch sw = new Stopwatch();
				sw.Start();
				object toReturn = _wrappedCommand.ExecuteScalar();
				sw.Stop();
				// This overload doesn't pass a row count, unlike the non-query and reader paths.
				_reporter.ReportCommandExecutionEnded(this, sw.Elapsed.TotalMilliseconds);
				return toReturn;
			}
			catch (Exception ex)
			{
				ReportException(ex);
				throw;
			}
		}
		

		/// <summary>
		/// Prepares this command for execution.
		/// </summary>
		public override void Prepare()
		{
			_wrappedCommand.Prepare();
		}


		/// <summary>
		/// Returns a <see cref="T:System.String"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.String"/> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			return _wrappedCommand.ToString();
		}

		
		/// <summary>
		/// <see cref="M:System.ComponentModel.Component.Dispose"/> should call Dispose(true). 
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			// Disposal can run more than once, but the wrapped command is disposed only on the
			// first explicit Dispose. A finalizer run, where disposing is false, leaves it alone.
			if(disposing && !_disposed)
			{
				_wrappedCommand.Dispose();
				_disposed = true;
			}
		}

		
		/// <summary>
		/// When implemented in a derived class, creates a new instance of a <see cref="T:System.Data.Common.DbParameter"/> object.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.Data.Common.DbParameter"/> object.
		/// </returns>
		protected override DbParameter CreateDbParameter()
		{
			return _wrappedCommand.CreateParameter();
		}

		
		/// <summary>
		/// Executes the database reader.
		/// </summary>
		/// <param name="behavior">The behavior.</param>
		/// <returns></returns>
		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			try
			{
				Id = Guid.NewGuid();
				Stopwatch sw = new Stopwatch();
				_reporter.ReportCommandExecutionStarted(this, CommandExecutionType.ExecuteReader);
				sw.Start();
				DbDataReader toReturn = _wrappedCommand.ExecuteReader(behavior);
				sw.Stop();
				// Passes -1 because a reader has no affected-row count. The time measured covers
				// only opening the reader, not reading its rows.
				_reporter.ReportCommandExecutionEnded(this, -1, sw.Elapsed.TotalMilliseconds);
				// The reader is wrapped so that reading it can also be profiled. It carries this
				// command and its behavior.
				return new ProfilerDbDataReader(toReturn, _reporter, this, behavior);
			}
			catch (Exception ex)
			{
				ReportException(ex);
				throw;
			}
		}


		/// <summary>
		/// Reports the exception passed to the reporter.
		/// </summary>
		/// <param name="ex">The ex.</param>
		private void ReportException(Exception ex)
		{
			ProfilerDbConnection connection = Connection as ProfilerDbConnection;
			// When no profiler connection is attached, empty ids are reported instead.
			Guid connectionId = (connection == null) ? Guid.Empty : connection.Id;
			Guid usagePeriodId = (connection == null) ? Guid.Empty : connection.UsagePeriodId;
			_reporter.ReportExceptionCaught(connectionId, usagePeriodId, this.Id, this.ContainingTransactionId, ex);
		}

		
		#endregion

		#region Class Property Definitions

		/// <summary>
		/// Gets the command wrapped.
		/// </summary>
		internal DbCommand WrappedCommand { get { return _wrappedCommand; } }

		
		/// <summary>
		/// Gets the containing transaction id.
		/// </summary>
		internal Guid ContainingTransactionId
		{
			get	{ return (this.Transaction as ProfilerDbTransaction) != null ? ((ProfilerDbTransaction)this.Transaction).Id : Guid.Empty; }
		}
		
		/// <summary>
		/// Gets or sets the command text.
		/// </summary>
		/// <value>The command text.</value>
		public override string CommandText
		{ 
			get { return _wrappedCommand.CommandText; }
			set {_wrappedCommand.CommandText = value; }
		}

		
		/// <summary>
		/// Gets or sets the command timeout.
		/// </summary>
		/// <value>The command timeout.</value>
		public override int CommandTimeout
		{ 
			get { return _wrappedCommand.CommandTimeout; }
			set 
			{
				// Providers that don't support a timeout silently drop the value, and the getter
				// then returns the provider's own value.
				if(_supportsCommandTimeout)
				{
					_wrappedCommand.CommandTimeout = value; 
				}
			}
		}

		
		/// <summary>
		/// Gets or sets the type of the command.
		/// </summary>
		/// <value>The type of the command.</value>
		public override CommandType CommandType
		{ 
			get { return _wrappedCommand.CommandType; }
			set { _wrappedCommand.CommandType = value; }
		}


		/// <summary>
		/// Gets/sets the connection
		/// </summary>
		protected override DbConnection DbConnection
		{
			get 
			{
				return _connection;
			}
			set
			{
				// Any connection that isn't a profiler connection is stored as null, but is passed
				// to the wrapped command as is.
				_connection = value as ProfilerDbConnection;
				_wrappedCommand.Connection = (_connection == null) ? value : _connection.WrappedConnection;
			}
		}

		
		/// <summary>
		/// Gets the parameters collection
		/// </summary>
		protected override DbParameterCollection DbParameterCollection
		{
			get
			{
				return _wrappedCommand.Parameters;
			}
		}


		/// <summary>
		/// Gets/Sets the DbTransaction
		/// </summary>
		protected override DbTransaction DbTransaction
		{
			get 
			{
				return _transaction;
			}
			set
			{
				ProfilerDbTransaction transaction = value as ProfilerDbTransaction;
				// Other transaction types are passed through to the wrapped command as they are,
				// but the wrapper then stores null, and ContainingTransactionId reports an empty
				// id.
				_wrappedCommand.Transaction = (transaction == null) ? value : transaction.WrappedTransaction;
				_transaction = transaction;
			}
		}

		
		/// <summary>
		/// Gets or sets a value indicating whether [design time visible].
		/// </summary>
		/// <value><c>true</c> if [design time visible]; otherwise, <c>false</c>.</value>
		public override bool DesignTimeVisible
		{ 
			get { return _wrappedCommand.DesignTimeVisible; }
			set {_wrappedCommand.DesignTimeVisible = value; }
		}

		
		/// <summary>
		/// Gets or sets the updated row source.
		/// </summary>
		/// <value>The updated row source.</value>
		public override UpdateRowSource UpdatedRowSource
		{ 
			get { return _wrappedCommand.UpdatedRowSource; }
			set { _wrappedCommand.UpdatedRowSource = value; }
		}

		/// <summary>
		/// Gets or sets the id of this command.
		/// </summary>
		public Guid Id { get; set; }


		/// <summary>
		/// Gets or sets the site used
		/// </summary>
		public override System.ComponentModel.ISite Site
		{ 
			get { return _wrappedCommand.Site; }
			set { _wrappedCommand.Site = value; }
		}

		
		/// <summary>
		/// Gets or sets a value indicating whether [bind by name]. Not supported by all data access libraries.
		/// </summary>
		/// <value><c>true</c> if [bind by name]; otherwise, <c>false</c>.</value>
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
		/// Gets or sets the size of the initial LONG fetch. Not supported by all data access libraries.
		/// </summary>
		/// <value>The size of the initial LONG fetch.</value>
		public int InitialLONGFetchSize
		{
			get
			{
				if(_initialLONGFetchSizeProperty == null)
				{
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
		/// Gets or sets the size of the initial LOB fetch. Not supported by all data access libraries.
		/// </summary>
		/// <value>The size of the initial LOB fetch.</value>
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
