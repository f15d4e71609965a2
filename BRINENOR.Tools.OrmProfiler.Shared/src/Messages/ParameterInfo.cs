using System;

namespace BRINENOR.Tools.OrmProfiler.Shared.Messages
{
	/// <summary>
	/// Class which describes a parameter / parameter value of a command.
	/// </summary>
	[Serializable]
	public class ParameterInfo
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ParameterInfo"/> class.
		/// </summary>
		/// <param name="param">The parameter to extract info from</param>
		/// <param name="index">The index.</param>
		public ParameterInfo(System.Data.Common.DbParameter param, int index)
		{
			this.ParameterName = param.ParameterName;
			this.ParameterIndex = index;
			this.Direction = param.Direction;
			if(string.IsNullOrEmpty(param.SourceColumn))
			{
				// Null and empty are both stored as String.Empty, so SourceColumn is never null
				// after this constructor.
				this.SourceColumn = String.Empty;
			}
			else
			{
				this.SourceColumn = param.SourceColumn;
			}
			// The value object is stored as is, so it must itself be serializable for the
			// enclosing message to serialize. DBNull.Value qualifies.
			this.Value = param.Value;

			// This keeps the provider-neutral DbType, not any provider-specific type.
			this.TypeCode = param.DbType;
		}

		
		/// <summary>
		/// Initializes a new instance of the <see cref="ParameterInfo"/> class.
		/// </summary>
		public ParameterInfo()
		{
			// no op
		}
		
		
		/// <summary>
		/// Gets or sets the name of the parameter
		/// </summary>
		/// <value>the ParameterName value</value>
		public string ParameterName { get; set; }
		
		/// <summary>
		/// Gets or sets the index in the parameter set.
		/// </summary>
		/// <value>the ParameterIndex value</value>
		public int ParameterIndex { get; set; }
		
		/// <summary>
		/// Gets or sets the IDataReader bound sourcecolumn of the parameter. If not set, String.Empty is used.
		/// </summary>
		/// <value>the SourceColumn value</value>
		public string SourceColumn { get; set; }
		
		/// <summary>
		/// Gets or sets the value of the parameter.
		/// </summary>
		/// <value>the Value value</value>
		public object Value { get; set; }
		
		/// <summary>
		/// Gets or sets the type code of the parameter.
		/// </summary>
		/// <value>the TypeCode value</value>
		public System.Data.DbType TypeCode { get; set; }
		
		/// <summary>
		/// Gets or sets the direction of the parameter.
		/// </summary>
		/// <value>the Direction value</value>
		public System.Data.ParameterDirection Direction { get; set; }
	}
}
