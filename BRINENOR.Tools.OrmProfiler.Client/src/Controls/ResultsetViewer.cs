using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Client.Forms;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	/// <summary>
	/// Control which allows the user to re-execute a query, while retrieving the resultset, which is then shown in a DataGridView
	/// </summary>
	public partial class ResultsetViewer : UserControl
	{
		#region Class Member Declarations
		/// <summary>
		/// Created fresh for each execution. Cancelling aborts it and sets it to null, and the
		/// completion handler treats null as an aborted run.
		/// </summary>
		private ResultsetRetriever _retriever;
		private Command _executedCommand;
		private DatabaseType _typeOfDatabase;
		private ControlState _stateOfControl;
		/// <summary>
		/// Holds only the latest request made while the control wasn't in NoData; a newer request
		/// overwrites it.
		/// </summary>
		private QueuedBindData _queuedDataToBind;
		#endregion

		#region Nested Classes

		/// <summary>
		/// Class used to store data which was injected while the control wasn't ready for this.
		/// </summary>
		private class QueuedBindData
		{
			/// <summary>
			/// Gets or sets the command to execute.
			/// </summary>
			/// <value>The command to execute.</value>
			internal Command CommandToExecute { get; set; }
			/// <summary>
			/// Gets or sets the connection string.
			/// </summary>
			/// <value>The connection string.</value>
			internal String ConnectionString { get; set; }
			/// <summary>
			/// Gets or sets the type of the database for the connection string
			/// </summary>
			/// <value>The type of the database.</value>
			internal DatabaseType TypeOfDatabase { get; set; }
		}

		/// <summary>
		/// Enum which indicates what the control state is which allows state specific code / action to get a peace of mind.
		/// </summary>
		private enum ControlState
		{
			/// <summary>
			/// no resultset present and no query running
			/// </summary>
			NoData = 0,
			/// <summary>
			/// executing query
			/// </summary>
			ExecutingQuery,
			/// <summary>
			/// resultset is viewed
			/// </summary>
			ResultsViewing,
			/// <summary>
			/// currently cancelling the running query
			/// </summary>
			CancellingQuery,
			/// <summary>
			/// query is cancelled
			/// </summary>
			CancelledQuery
		}
		#endregion


		/// <summary>
		/// CTor
		/// </summary>
		public ResultsetViewer()
		{
			// SetState touches the designer controls, so it must follow InitializeComponent.
			InitializeComponent();
			SetState(ControlState.NoData);
		}


		/// <summary>
		/// Binds the data to the user control. Sets up the connection info.
		/// </summary>
		/// <param name="toExecute">To execute.</param>
		/// <param name="connectionString">The connection string.</param>
		/// <param name="typeOfDatabase">The type of database.</param>
		internal void BindData(Command toExecute, string connectionString, DatabaseType typeOfDatabase)
		{
			// Any other state, including ResultsViewing, takes the queue path. The cancel below
			// then binds the queued data once the worker is idle.
			if(_stateOfControl == ControlState.NoData)
			{
				// clear out our queue object
				_queuedDataToBind = null;
				
				// bind the data to our controls
				_executedCommand = toExecute;
				_typeOfDatabase = typeOfDatabase;
				
				// adjust rowlimit to the number of rows the user read the moment the user executed the query
				if(_executedCommand != null)
				{
					// A negative count becomes 0.
					_rowLimit.Value = (toExecute.RowsRead >= 0) ? toExecute.RowsRead : 0;
				}
				
				// bind the connection info. Don't store the connection string yet.
				// The connection string is stored the moment the user presses the execute query. 
				//Storing it this way avoids storing the connection string for all queries inspected.
				_connectionInfo.BindData(connectionString, typeOfDatabase, false);
			}
			else
			{
				// Store the data in the inner queue. It'll be bound when the current execution is done and then cancelled.
				_queuedDataToBind = new QueuedBindData() { CommandToExecute = toExecute, ConnectionString = connectionString, TypeOfDatabase = typeOfDatabase};
			}

			// Cancel the query execution if there is one.
			CancelBackgroundWorker();
		}


		/// <summary>
		/// Reflects the state of the control in its visual components. 
		/// </summary>
		private void ReflectStateInControl()
		{
			// hide all group boxes, which we might use
			_resultsGroupBox.Visible = _executingGroupBox.Visible = false;

			// reset other controls
			_executeButton.Enabled = false;

			// now we're going to check each possible state we could be in and make our groupboxes visible to reflect
			// the state we're in.
			switch(_stateOfControl)
			{
				// This relies on NoData having restored the cancel button and hidden the canceling
				// label.
				case ControlState.ExecutingQuery:
					_executingGroupBox.Visible = true;
					break;
				case ControlState.ResultsViewing:
					_resultsGroupBox.Visible = true;
					_executeButton.Enabled = true;
					break;
				// Execute stays disabled here and while executing, so no second run can start
				// during a cancel.
				case ControlState.CancellingQuery:
					_executingGroupBox.Visible = true;
					_cancelExecutionButton.Visible = false;
					_cancelingLabel.Visible = true;
					break;
				case ControlState.NoData:
				case ControlState.CancelledQuery:
					_cancelingLabel.Visible = false;
					_cancelExecutionButton.Visible = true;
					_executeButton.Enabled = true;
					// set state to NoData, in case it wasn't before
					_stateOfControl = ControlState.NoData;
					// dequeue, if we have to.
					DequeueQueuedWork();
					break;
			}
		}


		/// <summary>
		/// Dequeues queued work
		/// </summary>
		private void DequeueQueuedWork()
		{
			if(_queuedDataToBind == null)
			{
				return;
			}
			// BindData clears the queue before it cancels again, so this nested call recurses at
			// most one level.
			BindData(_queuedDataToBind.CommandToExecute, _queuedDataToBind.ConnectionString, _queuedDataToBind.TypeOfDatabase);
		}


		/// <summary>
		/// Handles the execute button / threaded execution of the query.
		/// </summary>
		private void HandleExecuteButton()
		{
			// RunWorkerAsync throws while the worker is busy.
			if(_queryExecutorBW.IsBusy)
			{
				return;
			}

			_retriever = new ResultsetRetriever(_typeOfDatabase, _executedCommand);
			// Connection settings are read here on the UI thread, before the worker starts.
			_retriever.FactoryInvariantName = _connectionInfo.InvariantNameToUse;
			_retriever.ConnectionString = _connectionInfo.ConnectionStringToUse;
			_connectionInfo.StoreConnectionStringInCache();
			SetState(ControlState.ExecutingQuery);
			// The row limit is passed as the argument so the worker never reads the control. Its
			// range of 0 to 9999999 fits in an int.
			_queryExecutorBW.RunWorkerAsync(Convert.ToInt32(_rowLimit.Value));
		}


		/// <summary>
		/// (Tries to) cancel the backgroundworker, which is running the actual query on a threadpool thread. 
		/// </summary>
		/// <remarks>
		/// After the worker has cancelled the action of filling datatables is aborted, so there will be
		/// no data available.</remarks>
		private void CancelBackgroundWorker()
		{
			// set the state so when the RunWorkerCompleted event is fired, we don't show any error.
			SetState(ControlState.CancellingQuery);
			// CancelAsync only raises CancellationPending; the abort below is what stops a running
			// query.
			if(_queryExecutorBW.IsBusy)
			{
				// issue a cancel order
				_queryExecutorBW.CancelAsync();
			}
			
			// if the retriever is still running a query, this is a hard signal to terminate it.
			if(_retriever != null)
			{
				// Exceptions are swallowed so the state reset below always runs. If the abort
				// throws, _retriever stays set.
				try
				{
					_retriever.AbortRetrievalAction();
					_retriever = null;
				}
				catch
				{
					// eat it all
				}
			}

			// if the worker is not busy, we're ready to reset our state. Otherwise we'll do this when the workeris done doing its work in the 
			// completed event.
			if (!_queryExecutorBW.IsBusy)
			{
				// For termination handling. We set the state to CancelledQuery first so in NoData the dequeuing of queued actions
				// is performed.
				SetState(ControlState.CancelledQuery);
				// The queue is already empty here, so this only repaints NoData.
				SetState(ControlState.NoData);
			}
		}


		/// <summary>
		/// Sets the state of the control.
		/// </summary>
		/// <param name="newState">The new state.</param>
		private void SetState(ControlState newState)
		{
			_stateOfControl = newState;
			ReflectStateInControl();
		}


		/// <summary>
		/// Handles the DoWork event of the _queryExecutorBW control. This thread executes the query.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DoWorkEventArgs"/> instance containing the event data.</param>
		private void _queryExecutorBW_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				// This will run the actual query.
				_retriever.RetrieveResultset((int)e.Argument);
			}
			catch
			{
				// An abort makes the retriever throw, and only then is the exception dropped. Any
				// other exception is rethrown and arrives as e.Error.
				if(_queryExecutorBW.CancellationPending)
				{
					// eat the exception as it's expected.
					return;
				}
				throw;
			}
		}


		/// <summary>
		/// Handles the RunWorkerCompleted event of the _queryExecutorBW control. This thread executes the UI feedback.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
		private void _queryExecutorBW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// An error doesn't end the handler; the state still changes below.
			if(e.Error != null)
			{
				// exception occurred, show the simple exception viewer.
				using(SimpleExceptionViewer sev = new SimpleExceptionViewer(e.Error, "Exception occurred during the execution of the query"))
				{
					sev.ShowDialog();
				}
			}

			// first check if the user cancelled the execution, if so, we're done
			if(e.Cancelled)
			{
				SetState(ControlState.CancelledQuery);
				return;
			}

			// test whether the data object is null, if it is, we fake a cancellation, by switching to NoData state.
			if(_retriever == null)
			{
				// _retriever is only null here after CancelBackgroundWorker aborted this run.
				// NoData also binds any queued request.
				SetState(ControlState.NoData);
				return;
			}

			// switch to viewing state.
			SetState(ControlState.ResultsViewing);

			// calculate total number of rows in all data tables. Exclude resultset schema tables.
			int totalNumberOfRowsRead = 0;
			if(_retriever.RetrievedResultset != null)
			{
				foreach(DataTable toCheckRows in _retriever.RetrievedResultset.Tables)
				{
					// This is a prefix match, so every table whose name begins with the schema
					// table name is skipped. Example: data tables of 10 and 4 rows plus a 14-row
					// schema table give 14.
					if(toCheckRows.TableName.StartsWith(ApplicationConstants.ResultsetSchemaTableName))
					{
						continue;
					}
					totalNumberOfRowsRead += toCheckRows.Rows.Count;
				}
			}

			// bind the retrieved data
			_dataSetViewer.BindData(_retriever.RetrievedResultset);
			// The start time is held in UTC and shown in local time, to four fractional-second
			// digits. A missing time shows "Unknown".
			_executedOnLabel.Text = _retriever.QueryExecutedStartedOnUTC.HasValue ? _retriever.QueryExecutedStartedOnUTC.Value.ToLocalTime().ToString("dd-MMM-yyyy HH:mm:ss.ffff") : "Unknown";
			_numberOfRowsReadLabel.Text = totalNumberOfRowsRead.ToString();
		}


		/// <summary>
		/// Handles the Click event of the _executeButton control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void _executeButton_Click(object sender, EventArgs e)
		{
			HandleExecuteButton();
		}


		/// <summary>
		/// Handles the Click event of the _cancelExecutionButton control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void _cancelExecutionButton_Click(object sender, EventArgs e)
		{
			CancelBackgroundWorker();
		}
	}
}
