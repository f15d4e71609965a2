using System;
using System.Data;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.QueryPlanRetrievers
{
	/// <summary>
	/// Base class for retrieving query plans from a database. 
	/// </summary>
	public abstract class QueryPlanRetrieverBase : CommandExecutorBase
	{
		#region Class Member Declarations
		#endregion
		
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="typeOfDatabase">Type of the database.</param>
		/// <param name="executedCommand">The executed command.</param>
		protected QueryPlanRetrieverBase(DatabaseType typeOfDatabase, Command executedCommand)
			: base(typeOfDatabase, executedCommand)
		{
		}

		#region Class Property Declarations
		/// <summary>
		/// Gets the name of the id column, atop of the table returned in the query plan.
		/// </summary>
		public virtual string IdColumnName
		{
			get
			{
				// Default name; overridden per database whose plan table names this column
				// differently.
				return "ID";
			}
		}

		/// <summary>
		/// Gets the name of the parent id column, atop of the table returned in the query plan.
		/// </summary>
		public virtual string ParentIdColumnName
		{
			get
			{
				// Pairs with IdColumnName to relate each plan row to its parent row.
				return "PARENT_ID";
			}
		}
		#endregion
		
		#region Class Method Implementations
		/// <summary>
		/// The plan can only be obtained if the command is not of the type 'Table Direct'
		/// </summary>
		public virtual bool CanObtainPlanStatsForQuery()
		{
			// Only CommandType.TableDirect is refused; Text and StoredProcedure commands both
			// return true. A TableDirect command's text names a table rather than a statement, so
			// it has no query to plan.
			return (this.ExecutedCommand.TypeOfCommand != CommandType.TableDirect);
		}
		#endregion

		#region Abstract method declarations
		/// <summary>
		/// Executes the command to retrieve the plan statistics for that command. 
		/// </summary>
		public abstract DataTable GetPlanStatistics();
		#endregion
	}
}
