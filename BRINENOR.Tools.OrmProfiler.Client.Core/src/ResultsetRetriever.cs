using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Core
{
	/// <summary>
	/// Class which is able to retrieve a resultset of a recently executed command (set by the user)
	/// </summary>
	public class ResultsetRetriever : CommandExecutorBase
	{
		#region Member declarations

		// connection and command used to retrieve the resultset. Stored as members for abort of the action when needed.
		private DbConnection _currentConnection;
		private DbCommand _currentCommand;

		#endregion


		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="typeOfDatabase">Type of database.</param>
		/// <param name="toExecute">To execute.</param>
		public ResultsetRetriever(DatabaseType typeOfDatabase, Command toExecute) : base(typeOfDatabase, toExecute)
		{
		}


		/// <summary>
		/// Retrieves the resultset.
		/// </summary>
		/// <param name="limit">The limit to use. This limit is used by the dataadapter in the Fill() so it is the limit of records per resultset table*</param>
		/// <returns>dataset filled with all resultset tables. If no resultset could be retrieved, the set is empty</returns>
		public DataSet RetrieveResultset(int limit)
		{
			// A retrieval still tracked by this instance is closed first; this also clears its
			// pool and the timing values.
			if(_currentConnection!=null)
			{
				// already a query is being executed, abort it first.
				AbortCurrentConnection();
			}
			// well, this could /not be the case in that we execute a command because we shouldn't be able
			// to retrieve resultsets when we didn't execute a query. However, this CommandExecutor could be used elsewhere
			// so to be safe, we reset these values to make sure the properties, when set, contain valid data
			QueryExecutedStartedOnUTC = null;
			QueryTimeMeasured = null;

			// we have to create a reexecutable command which is able to retrieve a resultset. For that we need an open connection
			using(DbConnection conn = CreateConnection())
			{
				// The connection and command are kept in members so AbortRetrievalAction can
				// cancel them while Fill is running.
				_currentConnection = conn;
				_currentCommand = BuildReExecutableCommand(_currentConnection);
				// open it
				CommandExecutorBase.QuickOpenConnection(_currentConnection);
				// Build an ADO.NET connection and data adapter to retrieve all data.
				DbDataAdapter resultSetDataRetriever = CreateDataAdapter(_currentCommand);
				Stopwatch watch = new Stopwatch();
				DataSet toReturn = new DataSet();
				try
				{
					DataTable schemaTable = null;
					try
					{
						// The schema pass runs before Fill so the schema tables come first in the
						// set; countBefore then marks where the result tables begin.
						using(DbDataReader toMakeSchemaWith = _currentCommand.ExecuteReader(CommandBehavior.SchemaOnly))
						{
							// We retrieve a schema table via DbDataReader.GetSchemaTable(), which means the type-metadata of the resultset
							// will be retrieved. This table can then be merged into the resultset by DbDataAdapter.Fill(). If we don't
							// retrieve this info, the tables set with Fill() are all string-tables.
							// Because we're retrieving multiresult sets, we have to do this on every set.
							schemaTable = toMakeSchemaWith.GetSchemaTable();
							// If there is no schema, a single message table stands in, and the
							// remaining result sets are not probed for schemas.
							if(schemaTable == null)
							{
								schemaTable = new DataTable("Schema retrieval result");
								schemaTable.Columns.Add("SchemaRetrieveResult", typeof(string));
								schemaTable.Rows.Add(new object[] {"Schema retrieval failed: no data returned by DbDataReader.GetSchemaTable"});
								toReturn.Tables.Add(schemaTable);
							}
							else
							{
								int schemaTableCounter = 1;
								schemaTable.TableName = string.Format("{0} of result set {1}", ApplicationConstants.ResultsetSchemaTableName, schemaTableCounter);
								toReturn.Tables.Add(schemaTable);
								while(toMakeSchemaWith.NextResult())
								{
									schemaTable = toMakeSchemaWith.GetSchemaTable();
									schemaTableCounter++;
									schemaTable.TableName = string.Format("{0} of result set {1}", ApplicationConstants.ResultsetSchemaTableName, schemaTableCounter);
									toReturn.Tables.Add(schemaTable);
								}
							}
							toMakeSchemaWith.Close();
						}
					}
					catch(Exception ex)
					{
						// exception in query which provided schema info. We have to create a table for the schema to show it.
						schemaTable = new DataTable("Schema retrieval result");
						schemaTable.Columns.Add("SchemaRetrieveResult", typeof(string));
						// A schema failure is recorded as a table rather than rethrown, so the
						// data fill still runs.
						schemaTable.Rows.Add(new object[] {string.Format("Exception occured during schema retrieval: '{0}'. Could be due to the way the ADO.NET client obtains schema info (e.g. FMTONLY usage)", ex.Message)});
						toReturn.Tables.Add(schemaTable);
					}

					// Timing starts only after the schema pass, so QueryTimeMeasured and
					// QueryExecutedStartedOnUTC cover the data fill alone.
					watch.Start();
					QueryExecutedStartedOnUTC = DateTime.Now.ToUniversalTime();
					// Retrieve all data. 
					int countBefore = toReturn.Tables.Count;
					// Fill is given startRecord 0 and maxRecords limit, so the cap applies to each
					// result set table separately; a limit of 0 makes the adapter return all rows.
					resultSetDataRetriever.Fill(toReturn, 0, limit, "Result set");
					// The table names have to be renumbered. Fill doesn't enumerate the tablenames. Sticking an index after the
					// tablename makes it easier to tell the order of the tables read.
					for(int i=countBefore, tableCounter=1; i<toReturn.Tables.Count; i++, tableCounter++)
					{
						toReturn.Tables[i].TableName = string.Format("Result set {0}", tableCounter);
					}
					RetrievedResultset = toReturn;
					return toReturn;
				}
				finally
				{
					if(watch.IsRunning)
					{
						watch.Stop();
					}
					// This runs in a finally block, so an elapsed time is stored even when Fill
					// throws.
					QueryTimeMeasured = watch.Elapsed;
				}
			}
		}


		/// <summary>
		/// Aborts the retrieval action.
		/// </summary>
		public void AbortRetrievalAction()
		{
			// abort the current connection and command
			if(_currentConnection == null)
			{
				return;
			}
			try
			{
				// try to cancel the command
				if(_currentCommand != null)
				{
					// Any failure in Cancel or Dispose is swallowed; the finally block still drops
					// the command and aborts the connection.
					_currentCommand.Cancel();
					_currentCommand.Dispose();
				}
			}
			catch
			{
			}
			finally
			{
				_currentCommand = null;
				AbortCurrentConnection();
			}
		}


		/// <summary>
		/// Aborts the current connection, whichs aborts the current retrieval action, if any.
		/// </summary>
		private void AbortCurrentConnection()
		{
			if(_currentConnection == null)
			{
				return;
			}
			try
			{
				// close the connection.
				if(_currentConnection.State != ConnectionState.Closed)
				{
					_currentConnection.Close();
				}
				// call the provider's ClearPool method, if present, to clear the connection pool because the current connection is dead.
				System.Reflection.MethodInfo clearPoolMethod = _currentConnection.GetType().GetMethod("ClearPool", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
				if(clearPoolMethod != null)
				{
					clearPoolMethod.Invoke(null, new object[] {_currentConnection});
				}
				_currentConnection.Dispose();
			}
			catch
			{
				// it's already dying, so we can't do anything about it and we don't have to
			}
			finally
			{
				// This is reset even if Close or ClearPool threw, so a later retrieval won't try
				// to abort a dead connection again.
				_currentConnection = null;
				// clear the values which should contain valid data
				QueryExecutedStartedOnUTC = null;
				QueryTimeMeasured = null;
			}
		}


		/// <summary>
		/// Gets the elapsed time taken to retrieve the resultset and executing it in total. Can't return a value when no query was executed when this instance 
		/// was controlling the retrieval action or executed a query.
		/// </summary>
		public TimeSpan? QueryTimeMeasured { get; private set; }


		/// <summary>
		/// Gets value from 'date' as is when this instance executed the query, which is stored on UTC timestamp. Can't return a value when no query was executed 
		/// when this instance was controlling the retrieval action or executed a query.
		/// </summary>
		public DateTime? QueryExecutedStartedOnUTC { get; private set; }


		/// <summary>
		/// Gets the last retrieved resultset, if any. If is null if no resultset was retrieved, which means no query was executed by this instance.
		/// </summary>
		public DataSet RetrievedResultset { get; private set; }
	}
}
