/*
 * Turns a parameter info object captured before a query ran into a mutable model parameter for a
 * query. The constructor copies each pre-execution field one to one. The after-execution value and
 * its truncation flag are left at their defaults and must be set afterwards through their setters.
 */
namespace BRINENOR.Tools.OrmProfiler.Client.Core.Model
{
    using System;
    using System.Data;
    using BRINENOR.Tools.OrmProfiler.Shared.Messages;
    using ParameterInfo=BRINENOR.Tools.OrmProfiler.Shared.Messages.ParameterInfo;
    
    /// <summary>
    /// Model object representing a query parameter, for use in a <see cref="Query"/> object. 
    /// </summary>
    [Serializable]
    public class Parameter
    {
        #region Constructor
        /// <summary>
        /// CTor
        /// </summary>
        /// <param name="parameterBeforeExecution">The parameter before execution info object this object is created from</param>
        public Parameter(ParameterInfo parameterBeforeExecution)
        {
            // A null argument fails here with a NullReferenceException, because nothing checks it
            // before this first member read.
            this.Ordinal = parameterBeforeExecution.Ordinal;
            this.DbType = parameterBeforeExecution.DbType;
            this.Direction = parameterBeforeExecution.Direction;
            this.IsNullable = parameterBeforeExecution.IsNullable;
            this.Size = parameterBeforeExecution.Size;
            this.Name = parameterBeforeExecution.Name;
            this.ValueBeforeExecution = parameterBeforeExecution.Value;
            // Pairs with ValueBeforeExecution and tells whether that value was cut short.
            this.ValueBeforeExecutionTruncated = parameterBeforeExecution.ValueTruncated;
            this.Precision = parameterBeforeExecution.Precision;
            this.Scale = parameterBeforeExecution.Scale;
        }
        #endregion

        #region Properties
        public int Ordinal { get; set;}
        public DbType DbType { get; set;}
        public ParameterDirection Direction { get; set;}
        public bool IsNullable { get; set;}
        public int Size { get; set;}
        public string Name { get; set;}
        public object ValueBeforeExecution { get; set;}
        /// <summary>
        /// Stays null until assigned, because the constructor reads only pre-execution info;
        /// ValueAfterExecutionTruncated likewise starts false.
        /// </summary>
        public object ValueAfterExecution { get; set;}
        public bool ValueBeforeExecutionTruncated { get; set;}
        public bool ValueAfterExecutionTruncated { get; set;}
        public int Precision { get; set;}
        public int Scale { get; set;}
        #endregion
    }
}
