using System;
using System.Data.Common;

namespace BRINENOR.Tools.OrmProfiler.Shared
{
	/// <summary>
	/// Shared utility class for the profiler
	/// </summary>
	public static class SharedUtils
	{
		/// <summary>
		/// Determines the type of the database by inspecting the factory type defined
		/// </summary>
		/// <param name="realFactoryType">Real type of the factory.</param>
		/// <returns></returns>
		public static DatabaseType DetermineDatabaseType(Type realFactoryType)
		{
			var dbType = DatabaseType.Unknown;

			switch(realFactoryType.Namespace)
			{
				case "IBM.Data.DB2":
				case "DDTek.DB2":
					dbType = DatabaseType.DB2;
					break;
                case "FirebirdSql.Data.FirebirdClient":
                    dbType = DatabaseType.Firebird;
			        break;
				case "CoreLab.MySql":
				case "Devart.Data.MySql":
				case "MySql.Data.MySqlClient":
					dbType = DatabaseType.MySQL;
					break;
				case "System.Data.OleDb":
					dbType = DatabaseType.OleDB;
					break;
				case "System.Data.Odbc":
					dbType = DatabaseType.Odbc;
					break;
				case "System.Data.OracleClient":
				case "Oracle.DataAccess.Client":
				case "DDTek.Oracle":
					dbType = DatabaseType.Oracle;
					break;
				case "Npgsql":
				case "Devart.Data.PostgreSql":
					dbType = DatabaseType.PostgreSql;
			        break;
				case "System.Data.SQLite":
				case "Devart.Data.SQLite":
					dbType = DatabaseType.SQLite;
					break;
				case "System.Data.SqlServerCe":
				case "System.Data.SqlServerCe.3.5":
				case "System.Data.SqlServerCe.4.0":
				case "System.Data.Entity.SqlServerCompact":
					dbType = DatabaseType.SQLServerCe;
					break;
				case "System.Data.SqlClient":
				case "DDTek.SQLServer":
				case "Devart.Data.SqlServer":
				case "System.Data.Entity.SqlServer":
					dbType = DatabaseType.SQLServer;
					break;
				case "iAnywhere.Data.SQLAnywhere":
					dbType = DatabaseType.SybaseASA;
					break;
				case "Sybase.Data.AseClient":
				case "DDTek.Sybase":
					dbType = DatabaseType.SybaseASE;
					break;
                case "System.Data.VistaDB":
                    dbType = DatabaseType.VistaDB;
                    break;
			}
			if(dbType == DatabaseType.Unknown)
			{
				var typeName = realFactoryType.Name.ToLowerInvariant();
				if(typeName.Contains("db2"))
					dbType = DatabaseType.DB2;
				else if(typeName.Contains("firebird"))
					dbType = DatabaseType.Firebird;
				else if(typeName.Contains("mysql"))
					dbType = DatabaseType.MySQL;
				else if(typeName.Contains("oracle"))
					dbType = DatabaseType.Oracle;
                else if(typeName.Contains("postgres"))
                    dbType = DatabaseType.PostgreSql;
				else if(typeName.Contains("sqlite"))
					dbType = DatabaseType.SQLite;
				else if(typeName.Contains("sqlserverce"))
					dbType = DatabaseType.SQLServerCe;
				else if(typeName.Contains("sqlserver"))
					dbType = DatabaseType.SQLServer;
				else if(typeName.Contains("ianywhere"))
					dbType = DatabaseType.SybaseASA;
				else if(typeName.Contains("sybasease"))
					dbType = DatabaseType.SybaseASE;
                else if(typeName.Contains("vistadb"))
                    dbType = DatabaseType.VistaDB;
				else
				{
					// check the providerfactory instance for a providerfactory instance
					try
					{
						var instance = Activator.CreateInstance(realFactoryType) as DbProviderFactory;
						if(instance != null)
						{
							// check instance for service provider instance
							var serviceProvider = instance as IServiceProvider;
							if(serviceProvider != null)
							{
								var factoryInstance = serviceProvider.GetService(realFactoryType);
								if(factoryInstance != null && factoryInstance.GetType() != realFactoryType)
								{
									// try with the real factory instance
									dbType = DetermineDatabaseType(factoryInstance.GetType());
								}
							}
						}
					}
					catch
					{
						// nop
					}
				}
			}
			return dbType;
		}


		/// <summary>
		/// Determines the minimum of the two values of type DateTime, while taking nullable types into account.
		/// </summary>
		/// <param name="toCheck">The value to check.</param>
		/// <param name="toSetAsMinimumOnSmaller">The value to set as minimum on smaller.</param>
		/// <returns>The minimum value, or null if both args are null</returns>
		public static DateTime? DetermineMinValue(this DateTime? toCheck, DateTime? toSetAsMinimumOnSmaller)
		{
			if(toCheck.HasValue)
			{
				if(toSetAsMinimumOnSmaller.HasValue)
				{
					return (toCheck.Value > toSetAsMinimumOnSmaller.Value) ? toSetAsMinimumOnSmaller : toCheck;
				}
				return toCheck;
			}
			return toSetAsMinimumOnSmaller;
		}


		/// <summary>
		/// Optimizes to SQL query for display in the main grid. The text is shortened to a max number of chars
		/// </summary>
		/// <param name="rawSQL">The raw SQL.</param>
		/// <returns></returns>
		public static string OptimizeSQLForGridDisplay(string rawSQL)
		{
			return OptimizeSQLForGridDisplay(rawSQL, true);
		}


		/// <summary>
		/// Optimizes to SQL query for display in the main grid. The text is shortened to a max number of chars
		/// </summary>
		/// <param name="rawSQL">The raw SQL.</param>
		/// <param name="limitLength">if set to <c>true</c> the SQL is limited to the maximum number of chars.</param>
		/// <returns></returns>
		public static string OptimizeSQLForGridDisplay(string rawSQL, bool limitLength)
		{
			if(string.IsNullOrEmpty(rawSQL))
			{
				return string.Empty;
			}
			// replace all newlines by spaces. Makes the text on 1 line.
			var toReturn = rawSQL.Replace(Environment.NewLine, " ");
			// remove tabs
			toReturn = toReturn.Replace('\t', ' ');
			if(limitLength)
			{
				const int MaxChars = 5120;
				if(toReturn.Length > MaxChars)
				{
					toReturn = toReturn.Substring(0, MaxChars) + "...";
				}
			}

			return toReturn;
		}
	}
}
