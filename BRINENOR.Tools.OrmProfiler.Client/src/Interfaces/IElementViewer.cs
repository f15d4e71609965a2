using BRINENOR.Tools.OrmProfiler.Client.Core;

namespace BRINENOR.Tools.OrmProfiler.Client.Interfaces
{
	/// <summary>
	/// Implemented by controls which view an indicated element from a data model. It will be rebound to a different data model if that's necessary. 
	/// </summary>
	internal interface IElementViewer
	{
		/// <summary>
		/// Rebinds with the indicated datamap
		/// </summary>
		/// <param name="dataMap">Data map.</param>
		void Rebind(IRepositoryDataMap dataMap);
	}
}
