using System;
namespace BRINENOR.Tools.OrmProfiler.Client.Cli
{
	/// <summary>
	/// Utility methods.
	/// </summary>
	static class Utils
	{
		/// <summary>
		/// Extracts the time given in the period parameter by which the profiler
		/// should collect session results, and returns it in milliseconds.
		/// </summary>
		/// <param name="period">Nonspace denoted string, containing a duration to profile
		/// This string should be as such:
		/// x## where x is a letter, and ## is a 2 digit number. x specifies the time type
		/// - s seconds, m - minutes, h - hours, d - days. ## - the number describes duration
		/// Example: m10 = 10 minutes.</param>
		public static int GetStopTimeInMilliSeconds(string period)
		{
			var result = -1;
			// When the part after the letter does not parse, TryParse leaves result at 0, so the
			// method returns 0 rather than minus one.
			if(!int.TryParse(period.Substring(1), out result))
				return result;
			switch (period[0])
			{
				case 's':
					result *= 1000;
					break;
				case 'm':
					result *= 60 * 1000;
					break;
				case 'h':
					// Int multiplication overflows past about 24 days, so "h600" or "d25" wraps to
					// a wrong value instead of failing.
					result = result * 60 * 60 * 1000;
					break;
				case 'd':
					result = result * 24 * 60 * 60 * 1000;
					break;
				// An unknown leading letter keeps the bare number, which is then taken as
				// milliseconds.
				default: break;
			}
			return result;
		}
		public static void DisplayUsage()
		{
			Console.WriteLine("Parameters help:\n");
            Console.WriteLine("CliOrmProfiler /i /d:DestinationFolder /f:FilteringSettingsFile /t:timePeriod /g:sampleSettingsFile \n");
			
            Console.WriteLine("You can specify one or more of the above parameters.\n");
            Console.WriteLine("- If /i is specified, the profiler will run interactively, which enables you to");
            Console.WriteLine("  enter \"stop\" (without the quotes) to stop profiling at anytime.");
            Console.WriteLine("- If /i is not specified, a background service will be used for profiling.");
			Console.WriteLine("    In this case if you want to stop profiling manually, you will need to");
			Console.WriteLine("    execute the CliOrmProfiler again specifying /s ");     
            Console.WriteLine("- If the destination folder is not specified, the snapshot file will be saved to");
			Console.WriteLine("  the current directory.");
            Console.WriteLine("- If the filtering settings file is not specified, default settings will be used.");
			Console.WriteLine("- Specify a time period for profiling to stop automatically.");
			Console.WriteLine("    Time period is entered in the following format /t:xn.");
			Console.WriteLine("    Where n is the quantity and x is either s for seconds, m for minutes, ");
			Console.WriteLine("    h for hours or d for days.");
			Console.WriteLine("    Example:  /t:h3 = 3 hours.");
            
			Console.WriteLine("- Use the /g: parameter to specify a path in which a sample filtering settings ");
			Console.WriteLine("  file \"sample.xml\" will be generated.");
			Console.WriteLine("  About the generated sample.xml file:");
            Console.WriteLine("    Elements with an 's' at the end accept an array of values, and hence sub ");
			Console.WriteLine("    elements should be provided. Sub-element tags have the same name as the ");
			Console.WriteLine("    parent tag after stripping \"FilterOn\" and \"Arguments\".");
            Console.WriteLine("    Example:");
            Console.WriteLine("    <FilterOnDbTypeArguments>");
            Console.WriteLine("       <DbType>Oracle</DbType>");
            Console.WriteLine("       <DbType>SQLServer</DbType>");
            Console.WriteLine("    </FilterOnDbTypeArguments>");

		}
	}
}
