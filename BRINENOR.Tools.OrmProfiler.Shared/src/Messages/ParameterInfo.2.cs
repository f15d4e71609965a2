using System;
using System.Data;
using System.Data.Common;
namespace BRINENOR.Tools.OrmProfiler.Shared.Messages
{
	/// <summary>
	/// Class which holds information about a DbParameter object
	/// </summary>
	[Serializable]
	public class ParameterInfo
	{
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="toWrap">The param.</param>
		/// <param name="ordinal">The ordinal.</param>
		public ParameterInfo(DbParameter toWrap, int ordinal)
		{
			ArgumentVerifier.CantBeNull(toWrap, "toWrap");
			this.Ordinal = ordinal;
			this.DbType = toWrap.DbType;
			this.Direction = toWrap.Direction;
			this.IsNullable = toWrap.IsNullable;
			this.Size = toWrap.Size;
			this.Name = toWrap.ParameterName;
			this.Precision = ((IDbDataParameter)toWrap).Precision;
			this.Scale = ((IDbDataParameter)toWrap).Scale;
			// Reset before the value is captured; only the string, object, xml and byte[] paths
			// can set it to true.
			this.ValueTruncated = false;
			// Both null and DBNull.Value become null, so the two cannot be told apart afterwards.
			if(toWrap.Value == null || toWrap.Value == DBNull.Value)
			{
				this.Value = null;
			}
			else
			{
				string stringValue = string.Empty;
				try
				{
					// some databases, like Oracle .NET drivers, offer limited support for casting the value of a parameter to the right type
					// nor do all drivers support IConvertible. This means that we need to collect the values as an object and possibly have
					// to ToString them to get some value. 
					switch(toWrap.DbType)
					{
						case DbType.Int16:
							this.SetValueAsType(toWrap.Value, typeof(System.Int16));
							break;
						case DbType.Int32:
							this.SetValueAsType(toWrap.Value, typeof(System.Int32));
							break;
						case DbType.Int64:
							this.SetValueAsType(toWrap.Value, typeof(System.Int64));
							break;
						case DbType.UInt16:
							this.SetValueAsType(toWrap.Value, typeof(System.UInt16));
							break;
						case DbType.UInt32:
							this.SetValueAsType(toWrap.Value, typeof(System.UInt32));
							break;
						case DbType.UInt64:
							this.SetValueAsType(toWrap.Value, typeof(System.UInt64));
							break;
						case DbType.Boolean:
							this.SetValueAsType(toWrap.Value, typeof(System.Boolean));
							break;
						case DbType.Byte:
							this.SetValueAsType(toWrap.Value, typeof(System.Byte));
							break;
						case DbType.DateTime:
							this.SetValueAsType(toWrap.Value, typeof(System.DateTime));
							break;
						case DbType.Decimal:
							this.SetValueAsType(toWrap.Value, typeof(System.Decimal));
							break;
						case DbType.Double:
							this.SetValueAsType(toWrap.Value, typeof(System.Double));
							break;
						case DbType.SByte:
							this.SetValueAsType(toWrap.Value, typeof(System.SByte));
							break;
						case DbType.Single:
							this.SetValueAsType(toWrap.Value, typeof(System.Single));
							break;
						case DbType.Currency:
						case DbType.Date:
						case DbType.Guid:
						case DbType.Time:
						case DbType.VarNumeric:
						case DbType.DateTime2:
						case DbType.DateTimeOffset:
							// These types are stored as the raw value without conversion or
							// truncation.
							this.Value = toWrap.Value;
							break;
						case DbType.AnsiString:
						case DbType.String:
						case DbType.AnsiStringFixedLength:
						case DbType.StringFixedLength:
							// value is a string.
							stringValue = (toWrap.Value as string);
							if(stringValue == null && toWrap.Value is char)
							{
								// some ORMs/other code use single char strings to be converted using the Convert* methods to other types
								// i.e.: frequently char(1) yes/no fields are read as booleans, Convert.ToBoolean, etc. 
								stringValue = new string(new char[] { (char)toWrap.Value });
							}
							if(stringValue == null)
							{
								stringValue = string.Empty;
							}
							// A string exactly MaxLengthParameterValues long is also flagged
							// truncated even though nothing is cut. With a limit of 100, a
							// 100-char value keeps all 100 chars and sets ValueTruncated.
							if(stringValue.Length >= ApplicationConstants.MaxLengthParameterValues)
							{
								stringValue = stringValue.Substring(0, ApplicationConstants.MaxLengthParameterValues);
								this.ValueTruncated = true;
							}
							this.Value = stringValue;
							break;
						case DbType.Object:
						case DbType.Xml:
							// Try to ToString the object.
							stringValue = toWrap.Value.ToString();
							if(stringValue.Length >= ApplicationConstants.MaxLengthParameterValues)
							{
								stringValue = stringValue.Substring(0, ApplicationConstants.MaxLengthParameterValues);
								this.ValueTruncated = true;
							}
							this.Value = stringValue;
							break;
						default:
							// it's either byte[], or something else which is serializable and we don't recognize. Check for byte[]
							byte[] array = toWrap.Value as byte[]; 
							// Only byte arrays are cut to the limit; other unknown types go
							// through SetValueSafely whole.
							if(array != null && array.Length >= ApplicationConstants.MaxLengthParameterValues)
							{
								this.ValueTruncated = true;
								byte[] resultArray = new byte[ApplicationConstants.MaxLengthParameterValues];
								// Copies the first MaxLengthParameterValues bytes, so with a limit
								// of 100 a 500-byte blob keeps bytes 0 to 99.
								Array.Copy(array, resultArray, ApplicationConstants.MaxLengthParameterValues);
								this.Value = resultArray;
							}
							else
							{
								// use the value as indicated by the underlying system type
								// to check for serializable. If it's not serializable, simply
								// ToString it. 
								this.SetValueSafely(toWrap.Value);
							}
							break;
					}
				}
				catch
				{
					// default fall back, in case the DbType messes around and the cast fails
					// due to the data. 
					this.SetValueSafely(toWrap.Value);
				}
			}
		}

		/// <summary>
		/// Sets the value as type, to convert values of non-matching underlying primitive types to the expected underlying type.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="destinationType">Destination type.</param>
		private void SetValueAsType(object value, Type destinationType)
		{
			// Only an exact type match skips conversion; a subclass or boxed different primitive
			// goes through Convert.ChangeType.
			if((value.GetType() == destinationType))
			{
				this.SetValueSafely(value);
			}
			else
			{
				if((value is System.IConvertible))
				{
					// ChangeType can throw on overflow, such as a long too big for Int16; the
					// constructor's catch then stores the original value instead.
					this.Value = Convert.ChangeType(value, destinationType);
				}
				else
				{
					this.SetValueSafely(value);
				}
			}
		}


		/// <summary>
		/// Use the value as indicated by the underlying system type
		/// to check for serializable. If it's not serializable, simply
		/// ToString it. 
		/// </summary>
		/// <param name="value">The value.</param>
		private void SetValueSafely(object value)
		{
			// Non-serializable values become their ToString text so the message can still be
			// serialized; value must not be null.
			this.Value = (value.GetType().IsSerializable ? value : value.ToString());
		}


		#region Class Property Declarations
		/// <summary>
		/// Gets or sets the ordinal.
		/// </summary>
		public int Ordinal { get; set; }

		/// <summary>
		/// Gets or sets the type of the db.
		/// </summary>
		public DbType DbType { get; set; }

		/// <summary>
		/// Gets or sets the direction.
		/// </summary>
		public ParameterDirection Direction { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is nullable.
		/// </summary>
		public bool IsNullable { get; set; }

		/// <summary>
		/// Gets or sets the size.
		/// </summary>
		public int Size { get; set; }

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		public object Value { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the parameter value was too big to show entirely
		/// </summary>
		public bool ValueTruncated { get; set; }

		/// <summary>
		/// Gets or sets the precision.
		/// </summary>
		public int Precision { get; set; }

		/// <summary>
		/// Gets or sets the scale.
		/// </summary>
		public int Scale { get; set; }
		#endregion
	}
}
