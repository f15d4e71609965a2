namespace BRINENOR.Tools.OrmProfiler.Shared
{
	/// <summary>
	/// Indicates what type of code execution method execution is executing
	/// </summary>
	public enum CommandExecutionType
	{
		/// <summary>
		/// Unknown code execution type
		/// </summary>
		Unknown,
		/// <summary>
		/// ExecuteScalar
		/// </summary>
		ExecuteScalar,
		/// <summary>
		/// ExecuteNonQuery
		/// </summary>
		ExecuteNonQuery,
		/// <summary>
		/// ExecuteReader
		/// </summary>
		ExecuteReader
	}
}
