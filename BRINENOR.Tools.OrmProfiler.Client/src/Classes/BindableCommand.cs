using System.Linq;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Classes
{
	/// <summary>
	/// Class which is bindable in GUI elements and which represents a Command instance.
	/// </summary>
	public class BindableCommand
	{
		#region Class Member Declarations
		private Command _representedCommand;
		#endregion



		#region Constructor
		/// <summary>
		/// CTor
		/// </summary>
		/// <param name="command">command to represent</param>
		public BindableCommand(Command command)
		{
			ArgumentVerifier.CantBeNull(command, "command");
			_representedCommand = command;
		}
		#endregion

		#region Class Property declarations
		/// <summary>
		/// Gets the id of the command
		/// </summary>
		public long SequenceId
		{
			get { return _representedCommand.SequenceId; }
		}


		/// <summary>
		/// Gets the command type as string, equal to the command type enum's ToString() result.
		/// </summary>
		public string CommandType
		{
			get 
			{ 
				// Known command types get readable labels; any other value falls back to the enum
				// name.
				switch(_representedCommand.TypeOfCommand)
				{
					case System.Data.CommandType.StoredProcedure:
						return "Stored Procedure Call";
					case System.Data.CommandType.TableDirect:
						return "Table direct access";
					case System.Data.CommandType.Text:
						return "Dynamic query";
					default:
						return _representedCommand.TypeOfCommand.ToString();
				}
			}
		}


		/// <summary>
		/// Gets the command text, optimized for display in a grid cell.
		/// </summary>
		public string CommandText
		{
			get { return SharedUtils.OptimizeSQLForGridDisplay(_representedCommand.CommandText, false); }
		}


		/// <summary>
		/// Gets the represented command.
		/// </summary>
		public Command RepresentedCommand
		{
			get { return _representedCommand; }
		}


		/// <summary>
		/// Gets the number of rows read by the represented command. This value is null if the number of rows read is -1.
		/// </summary>
		public int? NumberOfRowsRead
		{
			// A negative count means unknown and is shown as an empty cell rather than a number.
			get { return (_representedCommand.RowsRead < 0) ? null : (int?)_representedCommand.RowsRead; }
		}


		/// <summary>
		/// Gets the number of rows affected by the represented command. This value is null if the number of rows affected is -1
		/// </summary>
		public int? NumberOfRowsAffected
		{
			get { return (_representedCommand.RowsAffected < 0) ? null : (int?)_representedCommand.RowsAffected; }
		}


		/// <summary>
		/// Gets the net time of the represented command, that is the DataReaderReadDurationInMS. Returns null if the 
		/// value is negative.
		/// </summary>
		public double? NetTime
		{
			// A negative read duration is treated as not measured.
			get { return (_representedCommand.DataReaderReadDurationInMS < 0) ? null : (double?)_representedCommand.DataReaderReadDurationInMS; }
		}


		/// <summary>
		/// Gets the database time of the represented command, that is the ExecutionDuration in ms.
		/// </summary>
		public double DBTime
		{
			get { return _representedCommand.ExecutionDurationInMS; }
		}


		/// <summary>
		/// Gets the total time of the represented command, that is a sum of the NetTime and the DBTime.
		/// </summary>
		public double TotalTime
		{
			// An unmeasured net time counts as 0; for example a null net time and 12.5 ms database
			// time give 12.5.
			get { return (this.NetTime.HasValue ? this.NetTime.Value : 0) + this.DBTime; }
		}


		/// <summary>
		/// Gets a value indicating whether the command has an alert ('threw' one when processed)
		/// </summary>
		public bool? HasAlert
		{
			// Three states: true when alerts exist, null when there are only exceptions, false
			// otherwise; alerts win over exceptions.
			get { return (_representedCommand.Alerts.Any()) ? true : ((_representedCommand.HasExceptions) ? (bool?)null : false); }
		}
		#endregion
	}
}
