namespace BRINENOR.Tools.OrmProfiler.Client.Core.Filtering
{
    using System;
    
    
    /// <summary>
    /// Defines a filter, which is used during filtering. 
    /// </summary>
    public class FilterDefinition
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterDefinition"/> class.
        /// </summary>
        public FilterDefinition()
        {
            // Unknown stays until the creator sets a real input kind, and the placeholder display
            // name and empty description are shown until replaced.
            this.InputKind = FilterInputKind.Unknown;
            this.DisplayName = "A filter";
            this.Description = String.Empty;
        }

        /// <summary>
        /// Gets or sets the get enabled func, which will retrieve the value of the boolean filter flag when
        /// applied on the filtering settings
        /// </summary>
        public Func<FilteringSettings, bool> GetEnabledFunc { get; set; }

        /// <summary>
        /// Gets or sets the set enabled func, which will set the value of the boolean filter flag when
        /// applied on the filtering settings
        /// </summary>
        public Action<FilteringSettings, bool> SetEnabledFunc { get; set; }

        
        /// <summary>
        /// Gets or sets the func to set the related non-boolean property in FilteringSettings which holds the configuration of the filter in FilteringSettings
        /// </summary>
        public Action<FilteringSettings, object> SetFilterInputFunc { get; set; }

        /// <summary>
        /// Gets or sets the func to get the related non-boolean property in FilteringSettings which holds the configuration of the filter in FilteringSettings
        /// </summary>
        public Func<FilteringSettings, object> GetFilterInputFunc { get; set; }
        
        /// <summary>
        /// Gets or sets the display name of the filter, used for UI.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the description of the filter, used for UI
        /// </summary>
        public string Description { get; set; }
        
        /// <summary>
        /// Gets or sets the kind of input this filter has.
        /// </summary>
        public FilterInputKind InputKind { get; set; }

        /// <summary>
        /// If the <see cref="InputKind"/> is an enum type, this property contains the type of the enum. This type is used
        /// to determine which specific enum the filter is for.
        /// </summary>
        public Type EnumType { get; set; }
    }
}
