using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using BRINENOR.Tools.BCLExtensions.CollectionsRelated;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Filtering
{
	/// <summary>
	/// Public settings class for filtering settings.
	/// </summary>
	[Serializable]
	public class FilteringSettings
	{
		#region Members
		/// <summary>
		/// These backing fields are only assigned through the property setters, which replace null
		/// with an empty set, so after construction none of them is ever null.
		/// </summary>
		private HashSet<string> _filterOnStackTraceFragmentArguments;
		private HashSet<CommandExecutionType> _filterOnCommandExecutionTypeArguments;
		private HashSet<string> _filterOnTargetDatabaseObjectArguments;
		private HashSet<string> _filterOnQueryTextArguments;
		private HashSet<string> _filterOnConnectionStringArguments;
		private HashSet<DatabaseType> _filterOnDbTypeArguments;
		private HashSet<string> _filterOnApplicationNameArguments;
		#endregion

		/// <summary>
		/// CTor
		/// </summary>
		public FilteringSettings()
		{
			// Assigning through the properties rather than the fields goes through the
			// null-replacing setters, so every set starts non-null and empty.
			this.FilterOnApplicationNameArguments = new HashSet<string>();
			this.FilterOnDbTypeArguments = new HashSet<DatabaseType>();
			this.FilterOnConnectionStringArguments = new HashSet<string>();
			this.FilterOnQueryTextArguments = new HashSet<string>();
			this.FilterOnTargetDatabaseObjectArguments = new HashSet<string>();
			this.FilterOnCommandExecutionTypeArguments = new HashSet<CommandExecutionType>();
			this.FilterOnStackTraceFragmentArguments = new HashSet<string>();
			// CommandType.Text is the default single argument for the command type filter, used
			// until another value is set; it has no effect while FilterOnCommandTypeEnabled is
			// false.
			this.FilterOnCommandTypeArgument = CommandType.Text;
		}


		/// <summary>
		/// Clones this instance, returning a new, deep copy instance.
		/// </summary>
		/// <returns></returns>
		public FilteringSettings Clone()
		{
			// The new instance starts with empty sets from the constructor, so AddRange copies the
			// elements into separate sets; changes to the copy's sets never reach this instance's
			// sets. The single string and enum arguments are copied by value or as immutable
			// references.
			var toReturn = new FilteringSettings();
			// Each Arguments set is paired with its Enabled flag; a filter property added to this
			// class must also be copied here, or Clone silently drops it.
			toReturn.FilterOnApplicationNameArguments.AddRange(this.FilterOnApplicationNameArguments);
			toReturn.FilterOnApplicationNameEnabled = this.FilterOnApplicationNameEnabled;
			toReturn.FilterOnCommandExecutionTypeArguments.AddRange(this.FilterOnCommandExecutionTypeArguments);
			toReturn.FilterOnCommandExecutionTypeEnabled = this.FilterOnCommandExecutionTypeEnabled;
			toReturn.FilterOnCommandTypeArgument = this.FilterOnCommandTypeArgument;
			toReturn.FilterOnCommandTypeEnabled = this.FilterOnCommandTypeEnabled;
			toReturn.FilterOnConnectionStringArguments.AddRange(this.FilterOnConnectionStringArguments);
			toReturn.FilterOnConnectionStringEnabled = this.FilterOnConnectionStringEnabled;
			toReturn.FilterOnDbTypeArguments.AddRange(this.FilterOnDbTypeArguments);
			toReturn.FilterOnDbTypeEnabled = this.FilterOnDbTypeEnabled;
			toReturn.FilterOnQueryTextArguments.AddRange(this.FilterOnQueryTextArguments);
			toReturn.FilterOnQueryTextEnabled = this.FilterOnQueryTextEnabled;
			toReturn.FilterOnStackTraceDeclaringTypeArgument = this.FilterOnStackTraceDeclaringTypeArgument;
			toReturn.FilterOnStackTraceDeclaringTypeEnabled = this.FilterOnStackTraceDeclaringTypeEnabled;
			toReturn.FilterOnStackTraceFilenameArgument = this.FilterOnStackTraceFilenameArgument;
			toReturn.FilterOnStackTraceFilenameEnabled = this.FilterOnStackTraceFilenameEnabled;
			toReturn.FilterOnStackTraceFragmentArguments.AddRange(this.FilterOnStackTraceFragmentArguments);
			toReturn.FilterOnStackTraceFragmentEnabled = this.FilterOnStackTraceFragmentEnabled;
			toReturn.FilterOnStackTraceMethodNameArgument = this.FilterOnStackTraceMethodNameArgument;
			toReturn.FilterOnStackTraceMethodNameEnabled = this.FilterOnStackTraceMethodNameEnabled;
			toReturn.FilterOnTargetDatabaseObjectArguments.AddRange(this.FilterOnTargetDatabaseObjectArguments);
			toReturn.FilterOnTargetDatabaseObjectEnabled = this.FilterOnTargetDatabaseObjectEnabled;
			return toReturn;
		}


		/// <summary>
		/// Returns a list of filter defininitions which describe all filter definitions, descriptions and how to retrieve
		/// and set values. Is related to the properties of this class.
		/// </summary>
		/// <returns></returns>
		public static List<FilterDefinition> GetFilterDefinitions()
		{
			// A new list and new delegates are built on every call; the delegates take the
			// settings instance as a parameter, so one list can read and write any
			// FilteringSettings object, for example the copy returned by Clone.
			return new List<FilterDefinition>
			{
				new FilterDefinition
				{
					Description = "Filters the received data on application name. Filter uses a case-insensitive test whether one or more of the fragments specified "+
								  "are present in the application names in the received data. Application names are specified with the ORM Profiler's Interceptor "+
								  "initialization method.",
					DisplayName = "Application Name",
					GetEnabledFunc = (fs) => fs.FilterOnApplicationNameEnabled,
					SetEnabledFunc = (fs, v) => fs.FilterOnApplicationNameEnabled = v,
					InputKind = FilterInputKind.MultipleTextFragments,
					GetFilterInputFunc = (fs) => fs.FilterOnApplicationNameArguments,
					SetFilterInputFunc = (fs, v) => ReplaceHashSetValues(fs.FilterOnApplicationNameArguments, v as IEnumerable<object>)
				},
				new FilterDefinition
				{
					Description = "Filters the received data on database type.",
					DisplayName = "Database Type",
					GetEnabledFunc = (fs) => fs.FilterOnDbTypeEnabled,
					SetEnabledFunc = (fs, v) => fs.FilterOnDbTypeEnabled = v,
					InputKind = FilterInputKind.MultipleEnumValues,
					EnumType = typeof(DatabaseType),
					GetFilterInputFunc = (fs) => fs.FilterOnDbTypeArguments,
					SetFilterInputFunc = (fs, v) => ReplaceHashSetValues(fs.FilterOnDbTypeArguments, v as IEnumerable<object>)
				}, 
				new FilterDefinition
				{
					Description = "Filters the received data on the related connection strings. Filter uses a case-sensitive "+
								  "'contains' test whether one or more of the fragments specified are present in the connection strings in the received data.",
					DisplayName = "Connection String",
					GetEnabledFunc = (fs) => fs.FilterOnConnectionStringEnabled,
					SetEnabledFunc = (fs, v) => fs.FilterOnConnectionStringEnabled = v,
					InputKind = FilterInputKind.MultipleTextFragments,
					GetFilterInputFunc = (fs) => fs.FilterOnConnectionStringArguments,
					SetFilterInputFunc = (fs, v) => ReplaceHashSetValues(fs.FilterOnConnectionStringArguments, v as IEnumerable<object>)
				},
				new FilterDefinition
				{
					Description = "Filters the received data on the related SQL query text. Filter uses a case-sensitive "+
								  "'contains' test whether one or more of the fragments specified are present in the SQL query strings in the received data.",
					DisplayName = "Query Text",
					GetEnabledFunc = (fs) => fs.FilterOnQueryTextEnabled,
					SetEnabledFunc = (fs, v) => fs.FilterOnQueryTextEnabled = v,
					InputKind = FilterInputKind.MultipleTextFragments,
					GetFilterInputFunc = (fs) => fs.FilterOnQueryTextArguments,
					SetFilterInputFunc = (fs, v) => ReplaceHashSetValues(fs.FilterOnQueryTextArguments, v as IEnumerable<object>)
				},
				new FilterDefinition
				{
					Description = "Filters the received data on the related database object names. Filter uses a case-sensitive test whether one or more of the "+
								  "fragments specified are present in the SQL query strings in the received data.",
					DisplayName = "Database Object Name",
					GetEnabledFunc = (fs) => fs.FilterOnTargetDatabaseObjectEnabled,
					SetEnabledFunc = (fs, v) => fs.FilterOnTargetDatabaseObjectEnabled = v,
					InputKind = FilterInputKind.MultipleTextFragments,
					GetFilterInputFunc = (fs) => fs.FilterOnTargetDatabaseObjectArguments,
					SetFilterInputFunc = (fs, v) => ReplaceHashSetValues(fs.FilterOnTargetDatabaseObjectArguments, v as IEnumerable<object>)
				},
				new FilterDefinition
				{
					Description = "Filters the received data on the command types of the queries.",
					DisplayName = "Command Type",
					GetEnabledFunc = (fs) => fs.FilterOnCommandTypeEnabled,
					SetEnabledFunc = (fs, v) => fs.FilterOnCommandTypeEnabled = v,
					InputKind = FilterInputKind.SingleEnumValue,
					EnumType = typeof(CommandType),
					GetFilterInputFunc = (fs) => fs.FilterOnCommandTypeArgument,
					SetFilterInputFunc = (fs, v) => fs.FilterOnCommandTypeArgument = (CommandType)v
				},
				new FilterDefinition
				{
					Description = "Filters the received data on the command execution type of the queries.",
					DisplayName = "Command Execution Type",
					GetEnabledFunc = (fs) => fs.FilterOnCommandExecutionTypeEnabled,
					SetEnabledFunc = (fs, v) => fs.FilterOnCommandExecutionTypeEnabled = v,
					InputKind = FilterInputKind.MultipleEnumValues,
					EnumType = typeof(CommandExecutionType),
					GetFilterInputFunc = (fs) => fs.FilterOnCommandExecutionTypeArguments,
					SetFilterInputFunc = (fs, v) => ReplaceHashSetValues(fs.FilterOnCommandExecutionTypeArguments, v as IEnumerable<object>)
				},
				new FilterDefinition
				{
					Description = "Filters the received data on the stack traces of the calls related to the various data elements. Filter uses a case-sensitive "+
								  "test whether one or more of the fragments specified are found as the filename, "+
								  "declaring type or method name in any of the stack trace frames associated with the various elements.",
					DisplayName = "Stack Trace Fragment (All)",
					GetEnabledFunc = (fs) => fs.FilterOnStackTraceFragmentEnabled,
					SetEnabledFunc = (fs, v) => fs.FilterOnStackTraceFragmentEnabled = v,
					InputKind = FilterInputKind.MultipleTextFragments,
					GetFilterInputFunc = (fs) => fs.FilterOnStackTraceFragmentArguments,
					SetFilterInputFunc = (fs, v) => ReplaceHashSetValues(fs.FilterOnStackTraceFragmentArguments, v as IEnumerable<object>)
				},
				new FilterDefinition
				{
					Description = "Filters the received data on the stack traces of the calls related to the various data elements. Filter uses a case-sensitive "+
								  "test whether the specified name is found as the filename "+
								  "in any of the stack trace frames associated with the various elements.",
					DisplayName = "Stack Trace Fragment (Filename)",
					GetEnabledFunc = (fs) => fs.FilterOnStackTraceFilenameEnabled,
					SetEnabledFunc = (fs, v) => fs.FilterOnStackTraceFilenameEnabled = v,
					InputKind = FilterInputKind.SingleTextFragment,
					GetFilterInputFunc = (fs) => fs.FilterOnStackTraceFilenameArgument,
					SetFilterInputFunc = (fs, v) => fs.FilterOnStackTraceFilenameArgument = (string)v
				},
				new FilterDefinition
				{
					Description = "Filters the received data on the stack traces of the calls related to the various data elements. Filter uses a case-sensitive "+
								  "test whether the specified name is found as the method name "+
								  "in any of the stack trace frames associated with the various elements.",
					DisplayName = "Stack Trace Fragment (Method Name)",
					GetEnabledFunc = (fs) => fs.FilterOnStackTraceMethodNameEnabled,
					SetEnabledFunc = (fs, v) => fs.FilterOnStackTraceMethodNameEnabled = v,
					InputKind = FilterInputKind.SingleTextFragment,
					GetFilterInputFunc = (fs) => fs.FilterOnStackTraceMethodNameArgument,
					SetFilterInputFunc = (fs, v) => fs.FilterOnStackTraceMethodNameArgument = (string)v
				},
				new FilterDefinition
				{
					Description = "Filters the received data on the stack traces of the calls related to the various data elements. Filter uses a case-sensitive "+
								  "test whether the specified name is found as the declaring type name "+
								  "in any of the stack trace frames associated with the various elements.",
					DisplayName = "Stack Trace Fragment (Declaring Type Name)",
					GetEnabledFunc = (fs) => fs.FilterOnStackTraceDeclaringTypeEnabled,
					SetEnabledFunc = (fs, v) => fs.FilterOnStackTraceDeclaringTypeEnabled = v,
					InputKind = FilterInputKind.SingleTextFragment,
					GetFilterInputFunc = (fs) => fs.FilterOnStackTraceDeclaringTypeArgument,
					SetFilterInputFunc = (fs, v) => fs.FilterOnStackTraceDeclaringTypeArgument = (string)v
				}
			};
		}
		
		/// <summary>
		/// Replaces the contents of the given target container with the values given
		/// </summary>
		/// <param name="container"></param>
		/// <param name="newValues"></param>
		private static void ReplaceHashSetValues<T>(HashSet<T> container, IEnumerable<object> newValues)
		{
			// A null container or a null input, including input that is not an IEnumerable<object>
			// and so became null through the 'as' cast at the call site, leaves the current values
			// untouched instead of clearing them.
			if(container == null || newValues==null)
			{
				return;
			}
			// The existing set instance is emptied and refilled rather than replaced, so the same
			// HashSet object returned by the Arguments getter stays attached to the settings and
			// later reads see the new contents.
			container.Clear();
			// Each element is cast to T as it is enumerated, so a value of the wrong type throws
			// InvalidCastException after Clear has already run, leaving the container partly
			// filled with only the values added before the bad one.
			foreach (T value in newValues)
			{
				container.Add(value);
			}
		}
		#region Class Properties

		/// <summary>
		/// Indicates whether querying should be limited by an application name like filter
		/// </summary>
		public bool FilterOnApplicationNameEnabled { get; set;}

		/// <summary>
		/// Gets or sets the arguments for the application name like filter.
		/// </summary>
		[XmlArrayItem("ApplicationName")]
		public HashSet<string> FilterOnApplicationNameArguments
		{
			// Never returns null, because the setter and the constructor always store a set.
			get
			{
				return _filterOnApplicationNameArguments;
			}
			set
			{
				// A null value, for example from a deserializer or a caller clearing the filter,
				// becomes an empty set, so readers of the getter can enumerate without a null
				// check.
				if(value==null)
				{
					_filterOnApplicationNameArguments = new HashSet<string>();
				}
				else
				{
					// A non-null set is stored by reference, not copied, so later changes the
					// caller makes to that set change these settings too.
					_filterOnApplicationNameArguments = value;
				}
			}
		}

		/// <summary>
		/// Indicates whether querying should be limited to a set with a specific database type 
		/// </summary>
		public bool FilterOnDbTypeEnabled { get; set;}

		/// <summary>
		/// Gets or sets the arguments for the target database type.
		/// </summary>
		[XmlArrayItem("DbType")]
		public HashSet<DatabaseType> FilterOnDbTypeArguments 
		{
			get
			{
				return _filterOnDbTypeArguments;
			}
			set
			{
				// Same null rule as the application name arguments: null is replaced by an empty
				// set.
				if(value==null)
				{
					_filterOnDbTypeArguments = new HashSet<DatabaseType>();
				}
				else
				{
					_filterOnDbTypeArguments = value;
				}
			}
		}

		/// <summary>
		/// Indicates whether querying should be limited by a connectionstring like filter
		/// </summary>
		public bool FilterOnConnectionStringEnabled { get; set; }
		
		/// <summary>
		/// Gets or sets the arguments for the connectionstring like filter.
		/// </summary>
		[XmlArrayItem("ConnectionString")]
		public HashSet<string> FilterOnConnectionStringArguments
		{
			get
			{
				return _filterOnConnectionStringArguments;
			}
			set
			{
				// Same null rule as the application name arguments: null is replaced by an empty
				// set.
				if(value==null)
				{
					_filterOnConnectionStringArguments = new HashSet<string>();
				}
				else
				{
					_filterOnConnectionStringArguments = value;
				}
			}
		}
		
		/// <summary>
		/// Indicates whether querying should be limited by a querytext like filter
		/// </summary>
		public bool FilterOnQueryTextEnabled { get; set; }
		
		/// <summary>
		/// Gets or sets the arguments for the querytext like filter.
		/// </summary>
		[XmlArrayItem("QueryText")]
		public HashSet<string> FilterOnQueryTextArguments
		{
			get
			{
				return _filterOnQueryTextArguments;
			}
			set
			{
				// Same null rule as the application name arguments: null is replaced by an empty
				// set.
				if(value==null)
				{
					_filterOnQueryTextArguments = new HashSet<string>();
				}
				else
				{
					_filterOnQueryTextArguments = value;
				}
			}
		}

		/// <summary>
		/// Indicates whether querying should be limited by a target database object name like filter
		/// </summary>
		public bool FilterOnTargetDatabaseObjectEnabled { get; set; }
		
		/// <summary>
		/// Gets or sets the arguments for the target database object name like filter.
		/// </summary>
		[XmlArrayItem("TargetDatabaseObject")]
		public HashSet<string> FilterOnTargetDatabaseObjectArguments
		{
			get
			{
				return _filterOnTargetDatabaseObjectArguments;
			}
			set
			{
				// Same null rule as the application name arguments: null is replaced by an empty
				// set.
				if(value==null)
				{
					_filterOnTargetDatabaseObjectArguments= new HashSet<string>();
				}
				else
				{
					_filterOnTargetDatabaseObjectArguments = value;
				}
			}
		}

		/// <summary>
		/// Indicates whether querying should be limited by command type
		/// </summary>
		public bool FilterOnCommandTypeEnabled { get; set; }
		
		/// <summary>
		/// Gets or sets the arguments for the command type filter.
		/// </summary>
		public CommandType FilterOnCommandTypeArgument { get; set;}

		/// <summary>
		/// Indicates whether querying should be limited by commandexecution type
		/// </summary>
		public bool FilterOnCommandExecutionTypeEnabled { get; set; }
		
		/// <summary>
		/// Gets or sets the arguments for the command execution type filter.
		/// </summary>
		[XmlArrayItem("CommandExecutionType")]
		public HashSet<CommandExecutionType> FilterOnCommandExecutionTypeArguments
		{
			get
			{
				return _filterOnCommandExecutionTypeArguments;
			}
			set
			{
				// Same null rule as the application name arguments: null is replaced by an empty
				// set.
				if(value==null)
				{
					_filterOnCommandExecutionTypeArguments = new HashSet<CommandExecutionType>();
				}
				else
				{
					_filterOnCommandExecutionTypeArguments = value;
				}
			}
		}


		/// <summary>
		/// Indicates whether querying should be limited by a stack trace fragment like filter
		/// </summary>
		public bool FilterOnStackTraceFragmentEnabled { get; set; }

		/// <summary>
		/// Gets or sets the arguments for the stack trace fragment like filter.
		/// </summary>
		[XmlArrayItem("StackTraceFragment")]
		public HashSet<string> FilterOnStackTraceFragmentArguments
		{
			get
			{
				return _filterOnStackTraceFragmentArguments;
			}
			set
			{
				// Same null rule as the application name arguments: null is replaced by an empty
				// set.
				if(value==null)
				{
					_filterOnStackTraceFragmentArguments = new HashSet<string>();
				}
				else
				{
					_filterOnStackTraceFragmentArguments = value;
				}
			}
		}

		/// <summary>
		/// Indicates whether querying should be limited by a stack trace filename equal filter
		/// </summary>
		public bool FilterOnStackTraceFilenameEnabled { get; set; }

		/// <summary>
		/// Gets or sets the argument for the stack trace filename equals filter
		/// </summary>
		public string FilterOnStackTraceFilenameArgument { get; set; }

		/// <summary>
		/// Indicates whether querying should be limited by a stack trace declaring type equal filter
		/// </summary>
		public bool FilterOnStackTraceDeclaringTypeEnabled { get; set; }

		/// <summary>
		/// Gets or sets the argument for the stack trace declaring type equals filter
		/// </summary>
		public string FilterOnStackTraceDeclaringTypeArgument { get; set; }

		/// <summary>
		/// Indicates whether querying should be limited by a stack trace method name equal filter
		/// </summary>
		public bool FilterOnStackTraceMethodNameEnabled { get; set; }

		/// <summary>
		/// Gets or sets the argument for the stack trace method name equals filter
		/// </summary>
		public string FilterOnStackTraceMethodNameArgument { get; set; }
		#endregion
	}
}
