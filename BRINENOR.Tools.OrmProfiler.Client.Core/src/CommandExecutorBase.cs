using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Core {
	/// <summary>
	/// Base class for command executors for a specific database type(s)
	/// </summary>
	public abstract class CommandExecutorBase {
		#region Class Member Declarations
		/// <summary>
		/// Upper bound for QuickOpenConnection, counted from when the worker thread calls Open.
		/// </summary>
		private const int QuickOpenTimeoutMS = 1000;
		private DbProviderFactory _factoryToUse;
		private string _factoryInvariantName;
		#endregion


		#region Constructor
		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="typeOfDatabase">Type of the database.</param>
		/// <param name="executedCommand">The executed command.</param>
		protected CommandExecutorBase(DatabaseType typeOfDatabase, Command executedCommand) {
			ArgumentVerifier.CantBeNull(executedCommand, "executedCommand");
			this.TypeOfDatabase = typeOfDatabase;
			this.ExecutedCommand = executedCommand;
		}
		#endregion


		#region Properties
		/// <summary>
		/// Gets the type of the database.
		/// </summary>
		public DatabaseType TypeOfDatabase {
			get; 
			private set;
		}


		/// <summary>
		/// Gets or sets the connection string.
		/// </summary>
		/// <value>The connection string.</value>
		public string ConnectionString {
			get; 
			set;
		}


		/// <summary>
		/// Gets or sets the ADO.NET Db Provider invariant name.
		/// </summary>
		public string FactoryInvariantName {
			get	{ return _factoryInvariantName; }
			set 
			{
				var oldInvariantName = _factoryInvariantName;
				_factoryInvariantName = value;
				// Setting the same name keeps the cached factory. A different name makes
				// FactoryToUse look it up again on next use.
				if(oldInvariantName != _factoryInvariantName) {
					// new db provider comes into play. So reset the current DbProviderFactory
					_factoryToUse = null;
				}
			}
		}


		/// <summary>
		/// Gets the factory to use.
		/// </summary>
		protected DbProviderFactory FactoryToUse {
			get
			{
				if(_factoryToUse == null)
				{
					// Resolved lazily, so FactoryInvariantName can be set after construction and
					// before first use.
					GetFactory();
				}
				return _factoryToUse;
			}
		}
		/// <summary>
		/// Gets the executed command.
		/// </summary>
		protected Command ExecutedCommand {
			get; 
			private set;
		}
		#endregion

		#region Protected Static Methods
		/// <summary>
		/// Does a quick version open of the connection, it aborts the attempt after 1 second
		/// </summary>
		/// <param name="toOpen">To open.</param>
		protected static void QuickOpenConnection(DbConnection toOpen) {
			// The stopwatch is started inside the worker. Until that thread runs,
			// ElapsedMilliseconds stays 0 and the wait loop keeps going.
			Stopwatch sw = new Stopwatch();
			bool connectSuccess = false;

			// create a connection by doing a separate connection-open in a thread and wait for it. This can
			// cost more cpu cycles/ram than opening a connection in this thread, but has the advantage that
			// the Open() routine will be aborted after given time.
			Thread connectionThread = new Thread(()=>
				{
					try
					{
						sw.Start();
						toOpen.Open();
						connectSuccess = true;
					}
					catch
					{
						// ignore
					}
				});
			// Background, so an Open call that never returns does not keep the process alive.
			connectionThread.IsBackground = true;
			connectionThread.Start();
			while(QuickOpenTimeoutMS > sw.ElapsedMilliseconds)
			{
				// Join(1) polls in 1 ms steps so the elapsed time is rechecked. A worker that
				// ended through the catch also exits here, leaving connectSuccess false.
				if(connectionThread.Join(1))
				{
					// connection success
					break;
				}
			}
			// A timeout after 1000 ms and an exception swallowed by the worker both end up as this
			// one exception.
			if(!connectSuccess)
			{
				throw new Exception("Could not create a connection to the specified data-source. Please check the connection string.");
			}
		}
		#endregion
	
		#region Protected Methods
		/// <summary>
		/// Creates the connection to use to the specified database
		/// </summary>
		/// <returns>the connection to use</returns>
		protected DbConnection CreateConnection() {
			DbConnection toReturn = this.FactoryToUse.CreateConnection();
			toReturn.ConnectionString = this.GetUsableConnectionString();
			return toReturn;
		}
		
		
		/// <summary>
		/// Factory method to create a DbCommand instance
		/// </summary>
		/// <param name="connection">connection to use</param>
		/// <param name="commandText">command text to use with command, if any</param>
		/// <returns>ready to use DbCommand instance</returns>
		protected DbCommand CreateCommand(DbConnection connection, string commandText) {
			DbCommand toReturn = this.FactoryToUse.CreateCommand();
			toReturn.CommandText = commandText;
			toReturn.CommandType = CommandType.Text;
			toReturn.Connection = connection;
			return toReturn;
		}
		
		
		/// <summary>
		/// Builds a re-executable command, derived from the current ExecutedCommand with the connection specified.
		/// </summary>
		/// <param name="connection">connection to use</param>
		/// <returns>Command which is re-executable and usable for execution plan retrieval for example</returns>
		protected virtual DbCommand BuildReExecutableCommand(DbConnection connection) {
			var factory = this.FactoryToUse;
			var toReturn = factory.CreateCommand();
			toReturn.CommandText = this.ExecutedCommand.CommandText;
			toReturn.CommandType = this.ExecutedCommand.TypeOfCommand;
			// Added in Ordinal order, so providers that bind parameters by position see them in
			// the order of the original call.
			foreach(Parameter modelParameter in this.ExecutedCommand.Parameters.OrderBy(p => p.Ordinal))
			{
				toReturn.Parameters.Add(this.CreateParameter(factory, modelParameter, modelParameter.Name));
			}
			toReturn.Connection = connection;
			return toReturn;
		}


		/// <summary>
		/// Builds a re-executable command, using the parameter declarations in front of the command text.
		/// </summary>
		/// <param name="connection">connection to use.</param>
		/// <returns></returns>
		protected virtual DbCommand BuildReExecutableCommandDeclaredParameters(DbConnection connection) {
			var factory = this.FactoryToUse;
			var toReturn = factory.CreateCommand();
			StringBuilder query = new StringBuilder();
			foreach(Parameter modelParameter in this.ExecutedCommand.Parameters)
			{
				string properParameterName = this.CreateProperParameterName(modelParameter.Name);
				// Each parameter becomes a declaration ahead of the command text. For example,
				// '@p1' with a type text of 'int' gives 'DECLARE @p1 int;'. The type text comes
				// from DetermineDbType.
				query.AppendFormat("DECLARE {0} {1};", properParameterName, this.DetermineDbType(modelParameter.DbType, modelParameter.Size));
				toReturn.Parameters.Add(this.CreateParameter(factory, modelParameter, properParameterName));
			}
			// The declarations and the command text are concatenated into one statement with no
			// separator beyond the semicolons.
			query.Append(this.GetReadyToUseCommandText());
			
			toReturn.CommandText = query.ToString();
			toReturn.CommandType = CommandType.Text;
			toReturn.Connection = connection;
			return toReturn;
		}
		
		
		/// <summary>
		/// Provider specific function to get the command text ready to use in re-executions, i.e. replace linefeeds etc.
		/// </summary>
		/// <returns>re-execution ready command text for the current command</returns>
		protected virtual string GetReadyToUseCommandText() {
			// Each CR, LF and tab becomes one space, so the length is unchanged. For example,
			// "SELECT *\r\nFROM T" becomes "SELECT *  FROM T".
			return this.ExecutedCommand.CommandText.Replace("\r", " ").Replace("\n", " ").Replace('\t', ' ');
		}
		
		
		/// <summary>
		/// Converts the parametername to a proper name which can be used in the re-execution of the command
		/// </summary>
		/// <param name="originalName">original name of the parameter</param>
		/// <returns>proper name of the parameter</returns>
		protected virtual string CreateProperParameterName(string originalName) {
			return originalName;
		}


		/// <summary>
		/// Determines the db type to use.
		/// </summary>
		/// <param name="dbType">Type of the db.</param>
		/// <param name="size">The size.</param>
		/// <returns></returns>
		protected virtual string DetermineDbType(DbType dbType, int size) {
			return string.Empty;
		}
		

		/// <summary>
		/// Gets the name of the OLE db provider name to use for this executor
		/// </summary>
		/// <returns></returns>
		protected virtual string GetOleDbProviderName() {
			return string.Empty;
		}
		
		
		/// <summary>
		/// Fetches the statistics of the query described with the specified command.
		/// </summary>
		/// <param name="query">The query.</param>
		/// <returns>datatable with the resultset, or null if not available</returns>
		protected DataTable FetchStatistics(DbCommand query) {
			DbDataAdapter adapter = this.CreateDataAdapter(query);
			DataTable statistics = new DataTable();
			// Fill executes the command. The result is stored on ExecutedCommand as well as
			// returned.
			adapter.Fill(statistics);
			this.PostProcessStatisticsTable(statistics);
			this.ExecutedCommand.QueryPlanStatistics = statistics;
			return statistics;
		}


		/// <summary>
		/// Performs post-processing on the statistics table.
		/// </summary>
		/// <param name="statisticsTable">The statistics table.</param>
		protected virtual void PostProcessStatisticsTable(DataTable statisticsTable) {
		}
		#endregion


		#region Private Dal Methods
		/// <summary>
		/// Creates the data adapter.
		/// </summary>
		/// <param name="selectCommand">The select command.</param>
		/// <returns></returns>
		protected DbDataAdapter CreateDataAdapter(DbCommand selectCommand)
		{
			DbDataAdapter toReturn = this.FactoryToUse.CreateDataAdapter();
			toReturn.SelectCommand = selectCommand;

			return toReturn;
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Gets factory to use
		/// </summary>
		private void GetFactory()
		{
			_factoryToUse = DbProviderFactories.GetFactory(this.FactoryInvariantName);
	
			if(_factoryToUse == null)
			{
				var message = String.Format("The DbProviderFactory '{0}' couldn't be obtained. Make sure the selected factory is defined in the machine.config of your system.", this.FactoryInvariantName);
				throw new InvalidOperationException(message);
			}
		}
		
		
		/// <summary>
		/// gets a connectionstring which will work for the dataprovider which is used.
		/// </summary>
		/// <returns>a usable connectionstring for dataprovider</returns>
		private string GetUsableConnectionString()
		{
			string toReturn = this.ConnectionString;
			// Exact, case-sensitive match on the invariant name. Other providers get the
			// connection string unchanged.
			if(this.FactoryInvariantName == "System.Data.OleDb")
			{
				// correct connectionstring if it doesn't contain a provider setting
				if(!toReturn.ToLowerInvariant().Contains("provider="))
				{
					// Only when no provider keyword is present, matched case-insensitively. For
					// example, "Data Source=x" becomes "provider=" plus GetOleDbProviderName(),
					// then ";" and the corrected string. The integrated security correction is
					// applied only in this case.
					toReturn = String.Format("provider={0};{1}", this.GetOleDbProviderName(), CoreUtils.CorrectIntegratedSecuritySetting(ConnectionString));
				}
			}
			return toReturn;
		}
		
		
		/// <summary>
		/// Creates a parameter with the data from the ModelParameter instance specified.
		/// </summary>
		/// <param name="factory">factory to use</param>
		/// <param name="modelParameter">the model parameter to use</param>
		/// <param name="parameterName">Name of the parameter to use</param>
		/// <returns>ready to use parameter with the data from the model parameter specified</returns>
		private DbParameter CreateParameter(DbProviderFactory factory, Parameter modelParameter, string parameterName) {
			DbParameter toReturn= factory.CreateParameter();
			toReturn.ParameterName = parameterName;
			toReturn.Direction = modelParameter.Direction;
			// Precision and Scale below go through Convert.ToByte, which throws OverflowException
			// for values outside 0–255.
			toReturn.Size = modelParameter.Size;
			((IDbDataParameter)toReturn).Precision = Convert.ToByte(modelParameter.Precision);
			((IDbDataParameter)toReturn).Scale = Convert.ToByte(modelParameter.Scale);

			// setting the DbType has to be done after Size is set... 
			DbType dbType = modelParameter.DbType;
			if(this.FactoryInvariantName == "System.Data.OleDb")
			{
				// convert to DateTime if it's DateTime2 or DateTimeOffset
				if(dbType == DbType.DateTime2 || dbType == DbType.DateTimeOffset)
				{
					dbType = DbType.DateTime;
				}
			}
			toReturn.DbType = dbType;
			// The value from before execution is used, so the re-run starts from what the original
			// call sent, including for output parameters.
			toReturn.Value = modelParameter.ValueBeforeExecution;
			return toReturn;
		}
		#endregion
	}
}
