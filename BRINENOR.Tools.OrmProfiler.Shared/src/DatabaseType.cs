namespace BRINENOR.Tools.OrmProfiler.Shared
{
	/// <summary>
	/// Indicates the type of database a command is executed upon.
	/// </summary>
	public enum DatabaseType
	{ 
		/// <summary>
		/// Unknown type of database
		/// </summary>
		Unknown,
		/// <summary>
		/// DB2 UDB
		/// </summary>
		DB2,
		/// <summary>
		/// Firebird RDBMS
		/// </summary>
		Firebird,
		/// <summary>
		/// MySQL RDBMS
		/// </summary>
		MySQL,
		/// <summary>
		/// ODBC provider
		/// </summary>
		Odbc,
		/// <summary>
		/// OleDB provider
		/// </summary>
		OleDB,
		/// <summary>
		/// Oracle RDBMS
		/// </summary>
		Oracle,
		/// <summary>
		/// PostgreSQL RDBMS
		/// </summary>
		PostgreSql,
		/// <summary>
		/// SQLite RDBMS
		/// </summary>
		SQLite,
		/// <summary>
		/// Microsoft SQL Server RDBMS
		/// </summary>
		SQLServer,
		/// <summary>
		/// Microsoft SQL Server Ce RDBMS
		/// </summary>
		SQLServerCe,
		/// <summary>
		/// Sybase SQL Anywhere RDBMS
		/// </summary>
		SybaseASA,
		/// <summary>
		/// Sybase Adaptive Server Enterprise RDBMS
		/// </summary>
		SybaseASE,
		/// <summary>
		/// VistaDB RDBMS
		/// </summary>
		VistaDB,
		/// <summary>
		/// Informix IDS RDBMS
		/// </summary>
		Informix
	}
}
