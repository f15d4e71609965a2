/*
 * Progress callback kinds: init, start and completed for tasks and subtasks, plus logging a line
 * to output.
 */
namespace BRINENOR.Tools.OrmProfiler.Client.Core
{
	public enum ProgressCallBack
	{
		TaskProgressInitCallBack,
		TaskProgressTaskStartCallBack,
		TaskProgressTaskCompletedCallBack,
		SubTaskProgressInitCallBack,
		SubTaskProgressTaskStartCallBack,
		SubTaskProgressTaskCompletedCallBack,
		LogLineToApplicationOutputCallBack
	}
}
