using System;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis
{
	/// <summary>
	/// Definition of an analysis function which can be used by the analyzer. 
	/// </summary>
	[Serializable]
	public class AnalysisFunctionDefinition
	{
		/// <summary>CTor</summary>
		public AnalysisFunctionDefinition()
		{
			// Unknown until an initializer sets InputKind, so a definition created without one is
			// neither None nor a typed input.
			this.InputKind = AnalysisFunctionInputKind.Unknown;
			this.DisplayName = "An analysis function";
			this.Description = string.Empty;
		}

		/// <summary>
		/// Gets/sets function to get enabled flag
		/// </summary>
		public Func<IAnalysisSettings, bool> GetEnabledFunc { get; set; }
		
		/// <summary>
		/// Gets/sets function to set enabled flag
		/// </summary>
		public Action<IAnalysisSettings, bool> SetEnabledFunc { get; set; }
		
		/// <summary>
		/// Gets/sets function to set analysis function input.
		/// </summary>
		public Action<IAnalysisSettings, object> SetAnalysisFunctionInputFunc { get; set; }
		
		/// <summary>
		/// Gets/sets function to get analysis function input. 
		/// </summary>
		public Func<IAnalysisSettings, object> GetAnalysisFunctionInputFunc { get; set; }
		
		/// <summary>
		/// Gets/sets short display name of the analysis function.
		/// </summary>
		public string DisplayName { get; set; }

		/// <summary>
		/// Gets/sets longer description of the analysis function.
		/// </summary>
		public string Description { get; set; }
		
		/// <summary>
		/// Gets/sets the analysis function input kind to determine function input.
		/// </summary>
		public AnalysisFunctionInputKind InputKind { get; set; }
	}
}
