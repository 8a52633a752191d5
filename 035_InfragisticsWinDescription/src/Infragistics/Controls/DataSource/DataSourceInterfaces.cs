using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.DataVisualization.DataSource
{
    /// <summary>
    /// The data a section map groups: item property values and the summaries it computes.
    /// </summary>
    public interface IDataSource
    {
        object GetItemProperty(object item, string propertyName);

        SummaryDescriptionCollection SummaryDescriptions { get; }
    }

    /// <summary>
    /// The summaries a data source computes for each group.
    /// </summary>
    public class SummaryDescriptionCollection
    {
        public SummaryDescriptionCollection()
        {
            this.All = new List<object>();
        }

        public IList All { get; private set; }
    }

    /// <summary>
    /// One computed summary of a group.
    /// </summary>
    public interface ISummaryResult
    {
        string PropertyName { get; }

        object Value { get; }
    }

    /// <summary>
    /// The summary results of one group level of a section.
    /// </summary>
    public class SummaryGroup
    {
        public ISummaryResult[] Results { get; set; }
    }

    /// <summary>
    /// Where a data source runs its deferred work, normally the UI thread.
    /// </summary>
    public interface IDataSourceExecutionContext
    {
        void EnqueueAction(Action action);

        void ExecuteDelayed(Action action, int delayMilliseconds);
    }

    /// <summary>
    /// Receives the pages a page prediction engine wants fetched or no longer wants.
    /// </summary>
    public interface IPageCandidatesSink
    {
        /// <summary>
        /// Returns false when the page is not taken as a candidate (for example, it is loaded).
        /// </summary>
        bool AddCandidate(int page, DataSourcePageRequestPriority priority);

        void RemoveCandidate(int page);
    }

    public enum DataSourcePageRequestPriority
    {
        Normal,
        High
    }

    /// <summary>
    /// How group headers of nested groupings show: one header row per level (Split), or one
    /// header row for all levels together (Combined).
    /// </summary>
    public enum DataSourceSectionHeaderDisplayMode
    {
        Split,
        Combined
    }
}
