using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using BRINENOR.Tools.OrmProfiler.Shared;
using System.Data.SqlClient;

namespace BRINENOR.Tools.OrmProfiler.Interceptor
{
	/// <summary>
	/// Wrapping DbDataReader implementation, which will report DataReader results to the profiler.
	/// </summary>
	/// <remarks>Need to implement GetSchemaTable() and NextResult() to have support for .NET's DynamicSqlQuery class.</remarks>
	[DesignerCategory("Code")]
	public class ProfilerDbDataReader : DbDataReader
	{
		#region Class Member Declarations
		/// <summary>
		/// Every ADO.NET call on this type is forwarded to this reader; only Read, Close and
		/// Dispose add profiling work.
		/// </summary>
		private DbDataReader _wrappedReader;
		private ProfilerReporter _reporter;
		private ProfilerDbCommand _executingCommand;
		/// <summary>
		/// Counts only the Read calls that returned true, so a reader closed before reaching the
		/// end reports just the rows actually consumed.
		/// </summary>
		private int _rowsRead;
		private bool _disposed;
		/// <summary>
		/// Close and Dispose both call ReportRowsRead; this flag makes sure the read-ended message
		/// is sent at most once per reader.
		/// </summary>
		private bool _rowsReadReported;
		/// <summary>
		/// Set by the first Read call. The read-started message and the stopwatch therefore begin
		/// at the first fetch, not when the reader is created.
		/// </summary>
		private bool _readStarted;
		/// <summary>
		/// Flag indicating if Close or Dispose were called already, causing the data to be sent already.
		/// </summary>
		private bool _closed;
		/// <summary>
		/// Runs only from the first Read until ReportRowsRead stops it. A reader that is never read
		/// reports an elapsed time of zero.
		/// </summary>
		private Stopwatch _stopwatch;
		/// <summary>
		/// Captured at construction so the read-ended and exception messages still carry the right
		/// ids if the connection state changes before the reader is closed.
		/// </summary>
		private Guid _connectionId;
		private Guid _connectionUsagePeriodId;

		/// <summary>
		/// Kept so Close can close the connection itself when the command ran with CloseConnection,
		/// because the wrapped reader only knows about the inner connection.
		/// </summary>
		private CommandBehavior _behavior;
		#endregion

		#region Ctor
		/// <summary>
		/// initializes a new instance of the <see cref="ProfilerDbDataReader" /> class.
		/// </summary>
		/// <param name="toWrap">DbDataReader instance to wrap.</param>
		/// <param name="reporter">Reporter instance to use for reporting data read activities to the profiler app.</param>
		/// <param name="executingCommand">The <see cref="ProfilerDbCommand"/> instance which executed the query leading to the reader to wrap.</param>
		/// <param name="behavior">The behavior.</param>
		public ProfilerDbDataReader(DbDataReader toWrap, ProfilerReporter reporter, ProfilerDbCommand executingCommand, CommandBehavior behavior)
		{
			// add checks for null
			ArgumentVerifier.CantBeNull(toWrap, "toWrap");
			ArgumentVerifier.CantBeNull(reporter, "reporter");
			ArgumentVerifier.CantBeNull(executingCommand, "executingCommand");
			_behavior = behavior;
			_wrappedReader = toWrap;
			_executingCommand = executingCommand;
			_reporter = reporter;
			_stopwatch = new Stopwatch();
			_readStarted = false;
			// A command whose connection is not a ProfilerDbConnection gets Guid.Empty ids rather
			// than a null reference.
			ProfilerDbConnection pdc = executingCommand.Connection as ProfilerDbConnection;
			_connectionId = pdc == null ? Guid.Empty : pdc.Id;
			_connectionUsagePeriodId = pdc == null ? Guid.Empty : pdc.UsagePeriodId;
		}
		#endregion

		/// <summary>
		/// Returns a <see cref="System.String" /> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String" /> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			return _wrappedReader.ToString();
		}


		#region DbDataReader methods
        /// <summary>
        /// Advances the reader to the next row in a result set.
        /// </summary>
        /// <returns>
        /// true if there are more rows; otherwise, false.
        /// </returns>
        public override bool Read()
        {
            try
            {
                // The first call reports the read start and starts the clock, so timing covers
                // fetching rows and not executing the query.
                if (!this._readStarted)
                {
                    this._reporter.ReportDataReaderReadStarted(this._executingCommand);
                    this._readStarted = true;
					this._stopwatch.Start();
                }
				bool hasMoreRows  = this._wrappedReader.Read();
                if (hasMoreRows)
                {
                    // On a reader with 3 rows, four Read calls return true, true, true, false and
                    // leave _rowsRead at 3.
                    this._rowsRead++;
                }
				return hasMoreRows;
            }
            catch (Exception ex)
            {
                // The exception is reported and then rethrown unchanged, so callers see the same
                // failure they would without the profiler.
                ReportException(ex);
                throw;
            }
        }


        public override void Close()
        {
            try
            {
                if (!this._closed)
                {
                    // SqlClient only: if rows are still unread outside a transaction, the command
                    // is cancelled so closing does not have to drain the remaining rows first.
                    SqlDataReader reader = this._wrappedReader as SqlDataReader;
                    // Calling reader.Read here advances the inner reader without touching
                    // _rowsRead, so this probe row is never counted.
                    if (reader != null && this._executingCommand != null && ((this._executingCommand != null) && (this._executingCommand.Transaction == null)) && !reader.IsClosed) { if (reader.Read()) { this._executingCommand.Cancel(); } }
                }
                // The wrapped reader is closed even on a repeated Close; only the reporting and
                // the connection close below are guarded by _closed.
                this._wrappedReader.Close();
                if (!this._closed)
                {
                    // Reporting comes after the inner close, so the stopwatch includes the time
                    // the close itself takes.
                    ReportRowsRead();

					if ((_behavior & CommandBehavior.CloseConnection) == CommandBehavior.CloseConnection && _executingCommand != null && _executingCommand.Connection != null)
                    {
						// This is the wrapping connection, so its own close-reporting runs;
						// closing only the inner connection would skip that.
						_executingCommand.Connection.Close();
                    }
                }
                this._closed = true;
            }
            catch (Exception ex)
            {
                ReportException(ex);
                throw;
            }
        }

        public override bool GetBoolean(int ordinal)
        {
            return this._wrappedReader.GetBoolean(ordinal);
        }

        public override byte GetByte(int ordinal)
        {
            return this._wrappedReader.GetByte(ordinal);
        }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            return this._wrappedReader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public override char GetChar(int ordinal)
        {
            return this._wrappedReader.GetChar(ordinal);
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            return this._wrappedReader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public override string GetDataTypeName(int ordinal)
        {
            return this._wrappedReader.GetDataTypeName(ordinal);
        }

        public override DateTime GetDateTime(int ordinal)
        {
            return this._wrappedReader.GetDateTime(ordinal);
        }

        public override decimal GetDecimal(int ordinal)
        {
            return this._wrappedReader.GetDecimal(ordinal);
        }

        public override double GetDouble(int ordinal)
        {
            return this._wrappedReader.GetDouble(ordinal);
        }

        public override IEnumerator GetEnumerator()
        {
            return this._wrappedReader.GetEnumerator();
        }

        public override Type GetFieldType(int ordinal)
        {
            return this._wrappedReader.GetFieldType(ordinal);
        }

        public override float GetFloat(int ordinal)
        {
            return this._wrappedReader.GetFloat(ordinal);
        }

        public override Guid GetGuid(int ordinal)
        {
            return this._wrappedReader.GetGuid(ordinal);
        }

        public override short GetInt16(int ordinal)
        {
            return this._wrappedReader.GetInt16(ordinal);
        }

        public override int GetInt32(int ordinal)
        {
            return this._wrappedReader.GetInt32(ordinal);
        }

        public override long GetInt64(int ordinal)
        {
            return this._wrappedReader.GetInt64(ordinal);
        }

        public override string GetName(int ordinal)
        {
            return this._wrappedReader.GetName(ordinal);
        }

        public override int GetOrdinal(string name)
        {
            return this._wrappedReader.GetOrdinal(name);
        }

        public override Type GetProviderSpecificFieldType(int ordinal)
        {
            return this._wrappedReader.GetProviderSpecificFieldType(ordinal);
        }

        public override object GetProviderSpecificValue(int ordinal)
        {
            return this._wrappedReader.GetProviderSpecificValue(ordinal);
        }

        public override int GetProviderSpecificValues(object[] values)
        {
            return this._wrappedReader.GetProviderSpecificValues(values);
        }

        /// <summary>
        /// Forwarded as-is; callers that inspect result schemas need this and NextResult.
        /// </summary>
        public override DataTable GetSchemaTable()
        {
            return this._wrappedReader.GetSchemaTable();
        }

        public override string GetString(int ordinal)
        {
            return this._wrappedReader.GetString(ordinal);
        }

        public override object GetValue(int ordinal)
        {
            return this._wrappedReader.GetValue(ordinal);
        }

        public override int GetValues(object[] values)
        {
            return this._wrappedReader.GetValues(values);
        }

        public override bool IsDBNull(int ordinal)
        {
            return this._wrappedReader.IsDBNull(ordinal);
        }

        /// <summary>
        /// Moving to the next result set does not reset _rowsRead, so rows across all result sets
        /// are added into one total.
        /// </summary>
        public override bool NextResult()
        {
            return this._wrappedReader.NextResult();
        }

        protected override void Dispose(bool disposing)
        {
            // When Dispose runs without Close, this is the path that sends the rows-read report;
            // _disposed keeps it to one run.
            base.Dispose(disposing);
            if (disposing && !this._disposed)
            {
                this._wrappedReader.Dispose(); 
                ReportRowsRead();
                this._disposed = true;
            }
        }
		#endregion

		/// <summary>
		/// The stopwatch is stopped here even if Read was never called. It then reports 0 rows and
		/// 0 ms.
		/// </summary>
		private void ReportRowsRead()
		{
			if (this._rowsReadReported)
			{
				return;
			}
			this._stopwatch.Stop();

			this._reporter.ReportDataReaderReadEnded(this._executingCommand, this._connectionId, this._connectionUsagePeriodId, this._rowsRead, this._stopwatch.Elapsed.TotalMilliseconds);

			this._rowsReadReported = true;
		}

		private void ReportException(Exception ex)
		{
			// Includes the command id, so the exception is tied to the command that produced this
			// reader.
			this._reporter.ReportExceptionCaught(this._connectionId, this._connectionUsagePeriodId, this._executingCommand.Id, this._executingCommand.ContainingTransactionId, ex);
		}
		#region Public Properties
		/// <summary>
		/// Gets a value indicating the depth of nesting for the current row.
		/// </summary>
        /// <returns>The level of nesting.</returns>
		public override int Depth
		{
			get { return this._wrappedReader.Depth; }
		}

		/// <summary>
		/// Gets the number of columns in the current row.
		/// </summary>
        /// <returns>The number of columns in the current row.</returns>
		public override int FieldCount
		{
			get { return this._wrappedReader.FieldCount; }
		}

		/// <summary>
		/// Gets a value indicating whether the data reader contains one or more rows.
		/// </summary>
        /// <returns>true if the <see cref="T:System.Data.Common.DbDataReader" /> contains one or more rows; otherwise false.</returns>
		public override bool HasRows
		{
			get { return this._wrappedReader.HasRows; }
		}

		/// <summary>
		/// Gets a value indicating whether the data reader is closed.
		/// </summary>
        /// <returns>true if the <see cref="T:System.Data.Common.DbDataReader" /> is closed; otherwise false.</returns>
		public override bool IsClosed
		{
			get { return this._wrappedReader.IsClosed; }
		}

		/// <summary>
		/// Gets the number of rows changed, inserted, or deleted by execution of the Transact-SQL statement.
		/// </summary>
        /// <returns>The number of rows changed, inserted, or deleted. -1 for SELECT statements; 0 if no rows were affected or the statement failed.</returns>
		public override int RecordsAffected
		{
			get { return this._wrappedReader.RecordsAffected; }
		}

		/// <summary>
		/// Gets the <see cref="System.Object"/> with the specified ordinal.
		/// </summary>
		public override object this[int ordinal]
		{
			get { return this._wrappedReader[ordinal]; }
		}

		/// <summary>
		/// Gets the <see cref="System.Object"/> with the specified name.
		/// </summary>
		public override object this[string name]
		{
			get { return this._wrappedReader[name]; }
		}

		/// <summary>
		/// Gets the number of fields in the <see cref="T:System.Data.IDataRecord" /> that are not hidden.
		/// </summary>
		/// <value>When not implemented by a provider, the default implementation returns 0.</value>
		public override int VisibleFieldCount
		{
			get { return this._wrappedReader.VisibleFieldCount; }
		}
		#endregion
	}
}
