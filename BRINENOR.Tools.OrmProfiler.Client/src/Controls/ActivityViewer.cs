using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using BRINENOR.Tools.Algorithmia.GeneralDataStructures;
using BRINENOR.Tools.Algorithmia.GeneralDataStructures.EventArguments;
using BRINENOR.Tools.BCLExtensions.SystemRelated;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Client.Core.Analysis.RealTime;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	/// <summary>
	/// Activity graphs of the real-time viewer: the number of commands per second and the number of connections (usage periods) per second,
	/// one line per application, over the interval the receiver keeps. The user selects a time range in either graph with the mouse and can
	/// create a snapshot from that range.
	/// </summary>
	public partial class ActivityViewer : UserControl
	{
		#region Events
		/// <summary>
		/// Raised when the user clicks the button to create a snapshot from the selected range.
		/// </summary>
		public event EventHandler CreateSnapshotFromRangeClicked;
		#endregion

		#region Class Member Declarations
		private RealTimeViewReceiver _receiver;
		private Pair<DateTime, DateTime> _rangeSelectedLTZ;
		#endregion


		/// <summary>
		/// CTor
		/// </summary>
		public ActivityViewer()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Initializes the viewer with the receiver whose data is plotted.
		/// </summary>
		/// <param name="receiver">The receiver.</param>
		public void Initialize(RealTimeViewReceiver receiver)
		{
			_receiver = receiver;
			RenderGraphs();
		}


		/// <summary>
		/// Plots the data the receiver has at this moment. Called every second by the real-time viewer.
		/// </summary>
		public void RenderGraphs()
		{
			if(_receiver == null)
			{
				return;
			}
			DateTime minimumLTZ = _receiver.GetMinimumDateTimeLTZ();
			DateTime maximumLTZ = _receiver.GetMaximumDateTimeLTZ();
			List<RepositoryApplicationAggregator> aggregators = _receiver.DataMap.GetAllAggregators();
			RenderGraph(_commandsChart, aggregators, a => a.GetNumberOfCommandsPerTickSecond(), minimumLTZ, maximumLTZ);
			RenderGraph(_connectionsChart, aggregators, a => a.GetNumberOfUsagePeriodsPerTickSecond(), minimumLTZ, maximumLTZ);
		}


		/// <summary>
		/// Removes all plotted data and the selected range.
		/// </summary>
		public void Clear()
		{
			_commandsChart.Series.Clear();
			_connectionsChart.Series.Clear();
			_commandsChart.ResetRange();
			_connectionsChart.ResetRange();
			SetSelectedRange(null);
		}


		/// <summary>
		/// Plots one line per application in the chart specified, with the counts per second between minimumLTZ and maximumLTZ.
		/// </summary>
		/// <param name="chart">The chart to plot in.</param>
		/// <param name="aggregators">The aggregators, one per application.</param>
		/// <param name="countsProducer">Produces the count per second of an aggregator: pairs of (second since DateTime.MinValue in UTC, count).</param>
		/// <param name="minimumLTZ">The start of the time axis.</param>
		/// <param name="maximumLTZ">The end of the time axis.</param>
		private void RenderGraph(RangeSelectionChartControl chart, List<RepositoryApplicationAggregator> aggregators,
								 Func<RepositoryApplicationAggregator, List<Pair<long, int>>> countsProducer, DateTime minimumLTZ, DateTime maximumLTZ)
		{
			int maximumCount = 0;
			chart.Series.Clear();
			foreach(var aggregator in aggregators)
			{
				var series = new Series(GetApplicationName(aggregator.ApplicationId), ViewType.Line);
				series.ArgumentScaleType = ScaleType.DateTime;
				// the counts come from a dictionary, so they're not in time order.
				foreach(var countPerSecond in countsProducer(aggregator).OrderBy(p => p.Value1))
				{
					DateTime secondLTZ = new DateTime(countPerSecond.Value1 * ApplicationConstants.RealTimeAggregationTickDivider, DateTimeKind.Utc).ToLocalTime();
					if((secondLTZ < minimumLTZ) || (secondLTZ > maximumLTZ))
					{
						continue;
					}
					series.Points.Add(new SeriesPoint(secondLTZ, countPerSecond.Value2));
					maximumCount = Math.Max(maximumCount, countPerSecond.Value2);
				}
				chart.Series.Add(series);
			}
			var diagram = chart.Diagram as XYDiagram;
			if(diagram == null)
			{
				return;
			}
			diagram.AxisX.Range.MinValue = minimumLTZ;
			diagram.AxisX.Range.MaxValue = maximumLTZ;
			diagram.AxisY.Range.MinValue = 0.0;
			diagram.AxisY.Range.MaxValue = (double)Math.Max(1, maximumCount);
		}


		/// <summary>
		/// Gets the name of the application with the id specified, or the id if the application isn't known (anymore).
		/// </summary>
		private string GetApplicationName(Guid applicationId)
		{
			var application = _receiver.GetApplicationInstance(applicationId);
			return (application == null) ? applicationId.ToString() : application.ApplicationName;
		}


		/// <summary>
		/// Stores the range selected (null if none) and shows it in the other chart as well.
		/// </summary>
		/// <param name="source">The chart the range was selected in, or null.</param>
		/// <param name="rangeLTZ">The range, or null if the selection was removed.</param>
		private void HandleRangeSelected(RangeSelectionChartControl source, Pair<DateTime, DateTime> rangeLTZ)
		{
			var otherChart = (source == _commandsChart) ? _connectionsChart : _commandsChart;
			if(rangeLTZ == null)
			{
				otherChart.ResetRange();
			}
			else
			{
				otherChart.SetRange(rangeLTZ.Value1, rangeLTZ.Value2);
			}
			SetSelectedRange(rangeLTZ);
		}


		/// <summary>
		/// Sets the selected range and the controls which depend on it.
		/// </summary>
		private void SetSelectedRange(Pair<DateTime, DateTime> rangeLTZ)
		{
			_rangeSelectedLTZ = rangeLTZ;
			_createSnapshotFromRangeButton.Enabled = (rangeLTZ != null);
			_rangeLabel.Text = (rangeLTZ == null) ? "Select a range in a graph with the mouse to create a snapshot from it."
												  : string.Format("Selected range: {0:T} - {1:T}", rangeLTZ.Value1, rangeLTZ.Value2);
		}


		#region Event handlers
		private void _chart_RangeSelected(object sender, ContainerEventArgs<Pair<DateTime, DateTime>> e)
		{
			HandleRangeSelected(sender as RangeSelectionChartControl, e.Value);
		}

		private void _createSnapshotFromRangeButton_Click(object sender, EventArgs e)
		{
			CreateSnapshotFromRangeClicked.RaiseEvent(this);
		}
		#endregion


		#region Class Property Declarations
		/// <summary>
		/// Gets the range selected by the user, in local time, or null if no range is selected.
		/// </summary>
		public Pair<DateTime, DateTime> RangeSelectedLTZ
		{
			get { return _rangeSelectedLTZ; }
		}
		#endregion
	}
}
