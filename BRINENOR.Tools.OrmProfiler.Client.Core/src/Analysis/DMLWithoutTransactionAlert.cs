using System;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis
{
	/// <summary>
	/// Alert which represents an DML without transaction issue.
	/// </summary>
	[Serializable]
	public class DMLWithoutTransactionAlert : AlertBase
	{
		/// <summary>
		/// CTor
		/// </summary>
		public DMLWithoutTransactionAlert() : base(AlertType.DMLWithoutTransaction)
		{
		}


		/// <summary>
		/// Creates the description.
		/// </summary>
		/// <returns></returns>
		protected override string CreateDescription()
		{
			// Fixed text with no placeholders; this alert carries no threshold or measured value.
			return string.Format("This DML command was executed with other DML commands using the same connection however without a transaction.");
		}
	}
}
