using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Shared;
using gudusoft.gsqlparser;

namespace BRINENOR.Tools.OrmProfiler.Client.Core
{
	/// <summary>
	/// General utility methods of the client core.
	/// </summary>
	public static class CoreUtils
	{
		/// <summary>
		/// Creates, when needed, the application's data folder under the user's application data folder.
		/// </summary>
		/// <returns>The full path of the application's data folder.</returns>
		public static string CreateApplicationDataRootFolder()
		{
			var rootFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ApplicationConstants.ApplicationRootFolder);
			Directory.CreateDirectory(rootFolder);
			return rootFolder;
		}


		/// <summary>
		/// Rewrites an ADO.NET style integrated security setting (true / yes) into the form OleDb understands (SSPI).
		/// </summary>
		/// <param name="connectionString">The connection string to correct.</param>
		/// <returns>The corrected connection string.</returns>
		public static string CorrectIntegratedSecuritySetting(string connectionString)
		{
			var builder = new DbConnectionStringBuilder();
			builder.ConnectionString = connectionString;
			object value;
			if(builder.TryGetValue("Integrated Security", out value))
			{
				var setting = value.ToString().ToLowerInvariant();
				if((setting == "true") || (setting == "yes"))
				{
					builder["Integrated Security"] = "SSPI";
				}
			}
			return builder.ConnectionString;
		}

		/// <summary>
		/// Converts the database type to the name shown to the user.
		/// </summary>
		/// <param name="typeOfDatabase">The type of database.</param>
		/// <returns>The readable name of the database type.</returns>
		public static string ConvertDatabaseTypeToString(DatabaseType typeOfDatabase)
		{
			switch(typeOfDatabase)
			{
				case DatabaseType.Odbc:
					return "ODBC";
				case DatabaseType.PostgreSql:
					return "PostgreSQL";
				case DatabaseType.SQLServer:
					return "SQL Server";
				case DatabaseType.SQLServerCe:
					return "SQL Server CE";
				case DatabaseType.SybaseASA:
					return "Sybase ASA";
				case DatabaseType.SybaseASE:
					return "Sybase ASE";
				default:
					return typeOfDatabase.ToString();
			}
		}


		/// <summary>
		/// Produces the call of a stored procedure command in the JDBC call syntax, e.g. <c>{@RETURN_VALUE = call dbo.MyProc(@a, @b)}</c>, with the
		/// command's parameters as markers (<c>?</c> for OleDb and ODBC, which bind by position).
		/// </summary>
		/// <param name="command">The stored procedure command; its text is the procedure's name.</param>
		/// <param name="typeOfDatabase">The type of database the command ran on.</param>
		/// <param name="jdbcCompliantCommand">Set to true when the call could be produced; false when the command text is no plain procedure
		/// name, in which case the command text is returned as-is.</param>
		/// <returns>The call text, or the command text.</returns>
		public static string GetCommandAsStoredProcCall(Command command, DatabaseType typeOfDatabase, out bool jdbcCompliantCommand)
		{
			var procedureName = command.CommandText.Trim();
			jdbcCompliantCommand = Regex.IsMatch(procedureName, @"^[\w.\[\]""`$#]+$");
			if(!jdbcCompliantCommand)
			{
				return command.CommandText;
			}
			var parameters = command.Parameters;
			var returnValue = parameters.FirstOrDefault(p => p.Direction == ParameterDirection.ReturnValue);
			var arguments = parameters.Where(p => p.Direction != ParameterDirection.ReturnValue).Select(p => GetParameterMarker(p, typeOfDatabase));
			return string.Format("{{{0}call {1}({2})}}", returnValue == null ? string.Empty : GetParameterMarker(returnValue, typeOfDatabase) + " = ",
								 procedureName, string.Join(", ", arguments));
		}


		/// <summary>
		/// Determines the SQL dialect the formatter uses for the database type.
		/// </summary>
		/// <param name="typeOfDatabase">The type of database.</param>
		/// <returns>The formatter's dialect; the generic one for databases it has no dialect for.</returns>
		public static TDbVendor DetermineDbType(DatabaseType typeOfDatabase)
		{
			switch(typeOfDatabase)
			{
				case DatabaseType.SQLServer:
				case DatabaseType.SQLServerCe:
					return TDbVendor.DbVMssql;
				case DatabaseType.Oracle:
					return TDbVendor.DbVOracle;
				case DatabaseType.MySQL:
					return TDbVendor.DbVMysql;
				case DatabaseType.DB2:
					return TDbVendor.DbVDB2;
				case DatabaseType.SybaseASA:
				case DatabaseType.SybaseASE:
					return TDbVendor.DbVSybase;
				case DatabaseType.PostgreSql:
					return TDbVendor.DbVPostgresql;
				case DatabaseType.Informix:
					return TDbVendor.DbVInformix;
				default:
					return TDbVendor.DbVGeneric;
			}
		}


		/// <summary>
		/// Replaces the parameter markers in the sql text with the values the command's parameters had before execution, written as SQL literals.
		/// Named markers (<c>@name</c>, <c>:name</c>, <c>?name</c>) are matched by name; for OleDb and ODBC each <c>?</c> takes the next parameter.
		/// </summary>
		/// <param name="sql">The sql text with parameter markers.</param>
		/// <param name="command">The command which holds the parameters.</param>
		/// <param name="typeOfDatabase">The type of database, which decides the markers and the literals.</param>
		/// <returns>The sql text with the values in-lined.</returns>
		public static string InlineParameters(string sql, Command command, DatabaseType typeOfDatabase)
		{
			var parameters = command.Parameters;
			if(IsPositionalDatabase(typeOfDatabase))
			{
				int index = 0;
				return Regex.Replace(sql, @"\?", m => (index < parameters.Count) ? ToSqlLiteral(parameters[index++].ValueBeforeExecution, typeOfDatabase) : m.Value);
			}
			var parameterPerName = new Dictionary<string, Parameter>(StringComparer.OrdinalIgnoreCase);
			foreach(var parameter in parameters)
			{
				parameterPerName[(parameter.Name ?? string.Empty).TrimStart('@', ':', '?')] = parameter;
			}
			return Regex.Replace(sql, @"(?<![\w@:])[@:?](\w+)", m =>
								 {
									 Parameter parameter;
									 return parameterPerName.TryGetValue(m.Groups[1].Value, out parameter) ? ToSqlLiteral(parameter.ValueBeforeExecution, typeOfDatabase) : m.Value;
								 });
		}


		/// <summary>
		/// Strips the password from the connection string.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <param name="maskPassword">If true, the password's key stays with <c>*****</c> as its value; if false the key is removed.</param>
		/// <returns>The connection string without its password.</returns>
		public static string StripPasswordFromConnectionString(string connectionString, bool maskPassword)
		{
			var builder = new DbConnectionStringBuilder();
			builder.ConnectionString = connectionString;
			foreach(var key in builder.Keys.Cast<string>().Where(k => (k.ToLowerInvariant() == "password") || (k.ToLowerInvariant() == "pwd")).ToList())
			{
				if(maskPassword)
				{
					builder[key] = "*****";
				}
				else
				{
					builder.Remove(key);
				}
			}
			return builder.ConnectionString;
		}


		/// <summary>
		/// Gets the marker of the parameter in a call text for the database type.
		/// </summary>
		private static string GetParameterMarker(Parameter parameter, DatabaseType typeOfDatabase)
		{
			var name = parameter.Name ?? string.Empty;
			if(IsPositionalDatabase(typeOfDatabase))
			{
				return "?";
			}
			if((name.Length > 0) && ("@:?".IndexOf(name[0]) >= 0))
			{
				return name;
			}
			return ((typeOfDatabase == DatabaseType.Oracle) ? ":" : "@") + name;
		}


		/// <summary>
		/// Determines whether the database type's providers bind parameters by position (OleDb, ODBC).
		/// </summary>
		private static bool IsPositionalDatabase(DatabaseType typeOfDatabase)
		{
			return (typeOfDatabase == DatabaseType.OleDB) || (typeOfDatabase == DatabaseType.Odbc);
		}


		/// <summary>
		/// Writes the value as an SQL literal.
		/// </summary>
		private static string ToSqlLiteral(object value, DatabaseType typeOfDatabase)
		{
			if(value == null)
			{
				return "NULL";
			}
			if(value is bool)
			{
				return (typeOfDatabase == DatabaseType.PostgreSql) ? ((bool)value ? "TRUE" : "FALSE") : ((bool)value ? "1" : "0");
			}
			if(value is DateTime)
			{
				return "'" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
			}
			var bytes = value as byte[];
			if(bytes != null)
			{
				return "0x" + string.Concat(bytes.Select(b => b.ToString("X2")));
			}
			if((value is string) || (value is char) || (value is Guid) || !(value is IConvertible))
			{
				return "'" + Convert.ToString(value, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
			}
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}
	}
}
