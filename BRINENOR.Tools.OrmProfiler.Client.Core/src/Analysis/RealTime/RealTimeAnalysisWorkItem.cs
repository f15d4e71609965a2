using BRINENOR.Tools.OrmProfiler.Shared;
using BRINENOR.Tools.OrmProfiler.Client.Core.Model;

namespace BRINENOR.Tools.OrmProfiler.Client.Core.Analysis.RealTime
{
    /// <summary>
    /// Definition of a work item for real-time analysis functions. The work item holds the element for which the specific data is available, which 
    /// can be used by the realtimeanalysisdatafactory class to collect the right data.
    /// </summary>
    internal class RealTimeAnalysisWorkItem
    {
        /// <summary>
        /// CTor
        /// </summary>
        /// <param name="elementType"></param>
        /// <param name="element"></param>
        /// <param name="workItemType"></param>
        internal RealTimeAnalysisWorkItem(ModelElementType elementType, ModelBase element, RealTimeAnalysisWorkItemType workItemType)
        {
            // A null element is rejected here. Element is therefore never null after construction.
            ArgumentVerifier.CantBeNull(element, "element");
            // Nothing checks that elementType matches the actual type of element. The caller must
            // pass a consistent pair.
            this.ElementType = elementType;
            this.Element = element;
            // All three values are fixed after construction because their setters are private.
            this.WorkItemType = workItemType;
        }

        /// <summary>
        /// Gets the element type.
        /// </summary>
        public ModelElementType ElementType { get; private set; }

        /// <summary>
        /// Gets the element.
        /// </summary>
        public ModelBase Element { get; private set; }

        /// <summary>
        /// Gets the type of the work item.
        /// </summary>
        public RealTimeAnalysisWorkItemType WorkItemType { get; private set; }
    }
}
