/*
 * Lists the license kinds: trial, beta and normal.
 */
namespace BRINENOR.Tools.OrmProfiler.Client.Core
{
	public enum LicenseType
	{
		Trial,
		Beta,
		Normal
	}
}
