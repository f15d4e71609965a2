namespace BRINENOR.Tools.OrmProfiler.Interceptor
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Data;
	using System.Data.Common;
	using System.Data.SqlClient;
	using System.Diagnostics;
	using System.ComponentModel.Design;
	using BRINENOR.Tools.OrmProfiler.Shared;

	/// <summary>
	/// DataReader which wraps another datareader and profiles the use of it.
	/// </summary>
	[DesignerCategory("Code")]
	public class ProfilerDbDataReader : DbDataReader
	{
		/// <summary>
		/// Initializes a new instance of the ProfilerDbDataReader class.
		/// </summary>
		/// <param name="toWrap">Item to wrap.</param>
		/// <param name="reporter">Reporter instance to report to.</param>
		/// <param name="executingCommand">The executing command.</param>
		/// <param name="behavior">The command behavior indicating the actions which command needs to take before and after running the command with the reader.</param>
		public ProfilerDbDataReader(DbDataReader toWrap, ProfilerReporter reporter, ProfilerDbCommand executingCommand, CommandBehavior behavior)
		{
			ArgumentVerifier.CantBeNull(toWrap, "toWrap");
			ArgumentVerifier.CantBeNull(reporter, "reporter");
			ArgumentVerifier.CantBeNull(executingCommand, "executingCommand");
			_behavior = behavior;
			_wrappedReader = toWrap;
			_executingCommand = executingCommand;
			_reporter = reporter;
			_stopwatch = new Stopwatch();
			_readStarted = false;
			// The ids are captured at construction. A report made after the connection closes, or
			// after a new usage period starts, still names the period in which the reader was
			// created. A command on a non-profiling connection reports empty ids.
			var connection = executingCommand.Connection as ProfilerDbConnection;
			_connectionId = (connection == null) ? Guid.Empty : connection.Id;
			_connectionUsagePeriodId = (connection == null) ? Guid.Empty : connection.UsagePeriodId;
		}


		#region Public wrapping methods
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string representation of the current DataReader object.</returns>
		public override string ToString()
		{
			return _wrappedReader.ToString();
		}


		/// <summary>
		/// Reads the next record from the datareader.
		/// </summary>
		/// <returns>True if data is available to read, false otherwise.</returns>
		public override bool Read()
		{
			try
			{
				// Read-start is reported and timing begins only on the first Read, so a reader
				// that is never read reports zero rows and zero elapsed time.
				if(!_readStarted)
				{
					// start stopwatch, first read
					_reporter.ReportDataReaderReadStarted(_executingCommand);
					_readStarted = true;
					_stopwatch.Start();
				}

				bool toReturn = _wrappedReader.Read();
				if(toReturn)
				{
					// Only successful reads are counted. For example, three rows give four Read
					// calls, the last returning false, and _rowsRead ends at 3.
					_rowsRead++;
				}
				return toReturn;
			}
			catch(Exception ex)
			{
				ReportException(ex);
				throw;
			}
		}


		/// <summary>
		/// Closes the datareader.
		/// </summary>
		public override void Close()
		{
			try
			{
				if(!_closed)
				{
					// when a sqldatareader is closed without having been fully read, it actually reads it more data, as 
					// the sqldatareader only reads in pages of data pushed to it, so to prevent unnecessary database load after 
					// closing a datareader which was used for getting output params or a couple of selective reads, we cancel the command
					// first if we're using sql server, and there are rows to read.
					SqlDataReader wrappedSqlDataReader = _wrappedReader as SqlDataReader;
					// This cancel path applies only to SqlClient readers on a command without a
					// transaction.
					if(wrappedSqlDataReader != null && _executingCommand != null)
					{
						if((_executingCommand != null) && (_executingCommand.Transaction == null))
						{
							// called outside a transaction, with an open reader on sql server: cancel command and close reader.
							if(!wrappedSqlDataReader.IsClosed)
							{
								// This Read moves past one row to check for more. That row is not
								// counted in _rowsRead.
								if(wrappedSqlDataReader.Read())
								{
									// still rows to read, cancel
									_executingCommand.Cancel();
								}
							}
						}
					}
				}
				// The wrapped Close runs on every call, but rows are reported and the connection
				// is closed only on the first one.
				_wrappedReader.Close();
				if(!_closed)
				{
					ReportRowsRead();

					// The flag test means a behavior combining CloseConnection with
					// other flags also closes the connection here.
					if((_behavior & CommandBehavior.CloseConnection) == CommandBehavior.CloseConnection)
					{
						// 'If the associated command was created by calling ExecuteReader with the CommandBehavior.CloseConnection option, closing the DataReader will close the connection also.'
						if(_executingCommand != null)
						{
							if(_executingCommand.Connection != null)
							{
								// This closes the connection through the command's Connection, so
								// a profiling connection reports its own close.
								_executingCommand.Connection.Close();
							}
						}
					}
				}
				_closed = true;
			}
			catch(Exception ex)
			{
				ReportException(ex);
				throw;
			}
		}


		/// <summary>
		/// Gets the value of the specified column as a Boolean.
		/// </summary>
		/// <param name="ordinal">The zero-based column ordinal.</param>
		/// <returns>A Boolean that contains the column value.</returns>
		public override bool GetBoolean(int ordinal)
		{
			return _wrappedReader.GetBoolean(ordinal);
		}

		/// <summary>
		/// Gets the value of the specified column as a byte.
		/// </summary>
		/// <param name="ordinal">The zero-based column ordinal.</param>
		/// <returns>The value of the specified column as a byte.</returns>
		public override byte GetByte(int ordinal)
		{
			return _wrappedReader.GetByte(ordinal);
		}


		/// <summary>
		/// Reads a stream of bytes from the specified column, starting at location indicated by dataIndex, into the buffer, starting at the location indicated by bufferIndex.
		/// </summary>
		/// <param name="ordinal">The zero-based column ordinal.</param>
		/// <param name="dataOffset">The index within the row from which to begin the read operation.</param>
		/// <param name="buffer">The buffer into which to copy the data.</param>
		/// <param name="bufferOffset">The index with the buffer to which the data will be copied.</param>
		/// <param name="length">The maximum length to copy into the buffer.</param>
		/// <returns>The actual number of bytes read.</returns>
		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
		{
			return _wrappedReader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
		}


		/// <summary>
		/// Gets the value of the specified column as a single character.
		/// </summary>
		/// <param name="ordinal">The zero-based column ordinal.</param>
		/// <returns>The value of the specified column as a single character.</returns>
		public override char GetChar(int ordinal)
		{
			return _wrappedReader.GetChar(ordinal);
		}


		/// <summary>
		/// Reads a stream of characters from the specified column, starting at location indicated by dataIndex, into the buffer, starting at the location indicated by bufferIndex.
		/// </summary>
		/// <param name="ordinal">The zero-based column ordinal.</param>
		/// <param name="dataOffset">The index within the row from which to begin the read operation.</param>
		/// <param name="buffer">The buffer into which to copy the data.</param>
		/// <param name="bufferOffset">The index with the buffer to which the data will be copied.</param>
		/// <param name="length">The maximum length to copy into the buffer.</param>
		/// <returns>The actual number of characters read.</returns>
		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
		{
			return _wrappedReader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
		}


		/// <summary>
		/// Gets the name of the source data type.
		/// </summary>
		/// <param name="ordinal">The zero-based column ordinal.</param>
		/// <returns>A string representing the name of the data type.</returns>
		public override string GetDataTypeName(int ordinal)
		{
			return _wrappedReader.GetDataTypeName(ordinal);
		}


		/// <summary>
		/// Gets the value of the specified column as a DateTime object.
		/// </summary>
		/// <param name="ordinal">The zero-based column ordinal.</param>
		/// <returns>The value of the specified column as a DateTime.</returns>
		public override DateTime GetDateTime(int ordinal)
		{
			return _wrappedReader.GetDateTime(ordinal);
		}


		/// <summary>
		/// Gets the value of the specified column as a Decimal object.
		/// </summary>
		/// <param name="ordinal">The zero-based column ordinal.</param>
		/// <returns>The value of the specified column as a Decimal.</returns>
		public override decimal GetDecimal(int ordinal)
		{
			return _wrappedReader.GetDecimal(ordinal);
		}


		/// <summary>
		/// Gets the value of the specified column as a double-precision floating point number.
		/// </summary>
		/// <param name="ordinal">The zero-based column ordinal.</param>
		/// <returns>The value of the specified column as a double-precision floating point number.
		/// </returns>
		public override double GetDouble(int ordinal)
		{
			return _wrappedReader.GetDouble(ordinal);
		}


		/// <summary>
		/// Returns an System.Collections.IEnumerator that can be used to iterate through the rows in the data reader.
		/// </summary>
		/// <returns>
		/// An System.Collections.IEnumerator that can be used to iterate through the rows in the data reader.
		/// </returns>
		public override IEnumerator GetEnumerator()
		{
			return _wrappedReader.GetEnumerator();
		}


		/// <summary>
		/// Gets the data type that is most appropriate for the specified column.
		/// </summary>
		/// <param name="ordinal">The zero-based column ordinal.</param>
		/// <returns>The <see cref="System.Type"/> that is most appropriate for the specified column.
		/// </returns>
		public override Type GetFieldType(int ordinal)
		{
			return _wrappedReader.GetFieldType(ordinal);
		}


		/// <summary>
		/// Gets the value of the specified column as a single-precision floating point number.
		/// </summary>
		/// <param name="ordinal">The zero-based column ordinal.</param>
		/// <returns>The value of the specified column as a single-precision floating point number.
		/// </returns>
		public override float GetFloat(int ordinal)
		{
			return _wrappedReader.GetFloat(ordinal);
		}


		/// <summary>
		/// Gets the value of the specified column as a globally-unique identifier (GUID).
		/// </summary>
		/// <param name="ordinal">The zero-based column ordinal.</param>
		/// <returns>The value of the specified column as a GUID.
		/// </returns>
		public override Guid GetGuid(int ordinal)
		{
			return _wrappedReader.GetGuid(ordinal);
		}


		/// <summary>
		/// Gets the value of the specified column as a 16-bit signed integer.
		/// </summary>
		/// <param name="ordinal">The zero-based column ordinal.</param>
		/// <returns>The value of the specified column as a 16-bit signed integer.
		/// </returns>
		public override short GetInt16(int ordinal)
		{
			return _wrappedReader.GetInt16(ordinal);
		}


		/// <summary>
		/// Gets the value of the specified column as a 32-bit signed integer.
		/// </summary>
		/// <param name="ordinal">The zero-based column ordinal.</param>
		/// <returns>The value of the specified column as a 32-bit signed integer.</returns>
		public override int GetInt32(int ordinal)
		{
			return _wrappedReader.GetInt32(ordinal);
		}


		/// <summary>
		/// Gets the value of the specified column as a 64-bit signed integer.
		/// </summary>
		/// <param name="ordinal">The zero-based column ordinal.</param>
		/// <returns>The value of the specified column as a 64-bit signed integer.
		/// </returns>
		public override long GetInt64(int ordinal)
		{
			return _wrappedReader.GetInt64(ordinal);
		}


		/// <summary>
		/// Gets the name of the column, given the zero-based column ordinal.
		/// </summary>
		/// <param name="ordinal">The zero-based column ordinal.</param>
		/// <returns>The name of the specified column.</returns>
		public override string GetName(int ordinal)
		{
			return _wrappedReader.GetName(ordinal);
		}


		/// <summary>
		/// Return the index of the named field.
		/// </summary>
		/// <param name="name">The column name</param>
		/// <returns>The index of the named column.</returns>
		public override int GetOrdinal(string name)
		{
			return _wrappedReader.GetOrdinal(name);
		}


		/// <summary>
		/// Gets the data type information for the specified field.
		/// </summary>
		/// <param name="ordinal">The index of the field to find.</param>
		/// <returns>
		/// The data type information for the specified field.
		/// </returns>
		public override Type GetProviderSpecificFieldType(int ordinal)
		{
			return _wrappedReader.GetProviderSpecificFieldType(ordinal);
		}


		/// <summary>
		/// Gets the value of the specified column in its native format.
		/// </summary>
		/// <param name="ordinal">The index of the field to find.</param>
		/// <returns>This method returns a <see cref="T:System.Object"/> which will contain the field value upon return.
		/// </returns>
		public override object GetProviderSpecificValue(int ordinal)
		{
			return _wrappedReader.GetProviderSpecificValue(ordinal);
		}


		/// <summary>
		/// Gets all provider-specific attribute columns in the collection for the current row.
		/// </summary>
		/// <param name="values">An array of Object into which to copy the attribute columns.</param>
		/// <returns>
		/// The number of instances of System.Object in the array.
		/// </returns>
		public override int GetProviderSpecificValues(object[] values)
		{
			return _wrappedReader.GetProviderSpecificValues(values);
		}


		/// <summary>
		/// Returns a System.Data.DataTable that describes the column metadata of the System.Data.Common.DbDataReader.
		/// </summary>
		/// <returns>
		/// A System.Data.DataTable that describes the column metadata.
		/// </returns>
		public override DataTable GetSchemaTable()
		{
			return _wrappedReader.GetSchemaTable();
		}


		/// <summary>
		/// Gets the value of the specified column as an instance of System.String.
		/// </summary>
		/// <param name="ordinal">The zero-based column ordinal.</param>
		/// <returns>The value of the specified column as an instance of System.String.
		/// </returns>
		public override string GetString(int ordinal)
		{
			return _wrappedReader.GetString(ordinal);
		}


		/// <summary>
		/// Gets the value of the specified column as an instance of System.Object.
		/// </summary>
		/// <param name="ordinal">The zero-based column ordinal.</param>
		/// <returns>The value of the specified column as an instance of System.Object.
		/// </returns>
		public override object GetValue(int ordinal)
		{
			return _wrappedReader.GetValue(ordinal);
		}


		/// <summary>
		/// Gets all the attribute columns in the DbDataReader for the current row.
		/// </summary>
		/// <param name="values">An array of System.Object to copy the attribute columns into.</param>
		/// <returns>
		/// The number of instances of System.Object in the array.
		/// </returns>
		public override int GetValues(object[] values)
		{
			return _wrappedReader.GetValues(values);
		}


		/// <summary>
		/// Gets a value that indicates whether the column contains nonexistent or missing values.
		/// </summary>
		/// <param name="ordinal">The zero-based column ordinal.</param>
		/// <returns>
		/// true if the specified column is equivalent to DbNull; otherwise false.
		/// </returns>
		public override bool IsDBNull(int ordinal)
		{
			return _wrappedReader.IsDBNull(ordinal);
		}


		/// <summary>
		/// Advances the reader to the next result when reading the results of a batch of statements.
		/// </summary>
		/// <returns>
		/// true if there are more result sets; otherwise false.
		/// </returns>
		public override bool NextResult()
		{
			return _wrappedReader.NextResult();
		}


		/// <summary>
		/// Disposes the specified disposing.
		/// </summary>
		/// <param name="disposing">if set to true, the object is being disposed, otherwise finalized.</param>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if(disposing && !_disposed)
			{
				_wrappedReader.Dispose();
				// ReportRowsRead guards itself, so disposing after Close does not report the rows
				// a second time.
				ReportRowsRead();
				_disposed = true;
			}
		}
		#endregion


		#region Private methods
		/// <summary>
		/// Reports the rows read.
		/// </summary>
		private void ReportRowsRead()
		{
			// ReportRowsRead is called from both Close and Dispose, and the flag makes sure the
			// end of reading is reported only once.
			if(_rowsReadReported)
			{
				return;
			}
			_stopwatch.Stop();
			_reporter.ReportDataReaderReadEnded(_executingCommand, _connectionId, _connectionUsagePeriodId, _rowsRead, _stopwatch.Elapsed.TotalMilliseconds);
			_rowsReadReported = true;
		}


		/// <summary>
		/// Reports the exception.
		/// </summary>
		/// <param name="ex">The ex.</param>
		private void ReportException(Exception ex)
		{
			// Failures are tagged with the command's id and the command's containing transaction
			// id, so they can be matched to the statement that caused them.
			_reporter.ReportExceptionCaught(_connectionId, _connectionUsagePeriodId, _executingCommand.Id, _executingCommand.ContainingTransactionId, ex);
		}
		#endregion


		#region Public properties


		/// <summary>
		/// Gets the depth.
		/// </summary>
		/// <value>The depth.</value>
		public override int Depth
		{
			get { return _wrappedReader.Depth; }
		}


		/// <summary>
		/// Gets the field count.
		/// </summary>
		/// <value>The field count.</value>
		public override int FieldCount
		{
			get { return _wrappedReader.FieldCount; }
		}


		/// <summary>
		/// Gets a value indicating whether this instance has rows.
		/// </summary>
		/// <value><c>true</c> if this instance has rows; otherwise, <c>false</c>.</value>
		public override bool HasRows
		{
			get { return _wrappedReader.HasRows; }
		}


		/// <summary>
		/// Gets a value indicating whether this instance is closed.
		/// </summary>
		/// <value><c>true</c> if this instance is closed; otherwise, <c>false</c>.</value>
		public override bool IsClosed
		{
			get { return _wrappedReader.IsClosed; }
		}


		/// <summary>
		/// Gets the records affected.
		/// </summary>
		/// <value>The records affected.</value>
		public override int RecordsAffected
		{
			get { return _wrappedReader.RecordsAffected; }
		}


		/// <summary>
		/// Gets the item object by index.
		/// </summary>
		/// <value></value>
		public override object this[int ordinal]
		{
			get { return _wrappedReader[ordinal]; }
		}


		/// <summary>
		/// Gets the item with an columnname.
		/// </summary>
		/// <value></value>
		public override object this[string name]
		{
			get { return _wrappedReader[name]; }
		}


		/// <summary>
		/// Gets the visible field count.
		/// </summary>
		/// <value>The visible field count.</value>
		public override int VisibleFieldCount
		{
			get { return _wrappedReader.VisibleFieldCount; }
		}
		#endregion


		#region Member declaration
		private DbDataReader _wrappedReader;
		private ProfilerReporter _reporter;
		private ProfilerDbCommand _executingCommand;
		private int _rowsRead;
		private bool _disposed;
		private bool _rowsReadReported;
		private bool _readStarted;
		private bool _closed;
		private Stopwatch _stopwatch;
		private Guid _connectionId;
		private Guid _connectionUsagePeriodId;
		private CommandBehavior _behavior;
		#endregion
	}
}
