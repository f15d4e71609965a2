using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using BRINENOR.Tools.Algorithmia.GeneralDataStructures;
using BRINENOR.Tools.Algorithmia.GeneralDataStructures.EventArguments;
using BRINENOR.Tools.BCLExtensions.SystemRelated;

namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
    /// <summary>
    /// Extended chart control to allow the user to select a time-axis range in the chart, using the mouse.
    /// </summary>
    public class RangeSelectionChartControl : ChartControl
    {
        #region Class Members

        private ConstantLine _rangeStartLine;
        private ConstantLine _rangeEndLine;

        /// <summary>True while the user is dragging the mouse to select a range</summary>
        private bool _dragging;
        /// <summary>The latest end coordinates of the mouse when dragging, used to draw the rectangle</summary>
        private DiagramCoordinates _endLineCoordinates;

        /// <summary>
        /// Raised when the user selects a range (ie: bu releasing the mouse while dragging, or the range is valid).
        /// </summary>
        public event EventHandler<ContainerEventArgs<Pair<DateTime, DateTime>>> RangeSelected;

        #endregion

        #region Methods (not including event handlers)

        /// <summary>
        /// Sets the range according to the given start and end time.
        /// </summary>
        public void SetRange(DateTime rangeStart, DateTime rangeEnd)
        {
            var diagram = Diagram as XYDiagram;
            if(diagram == null)
            {
                return;
            }

            // Valid diagram, 2D XY /.
            ClearRange();

            // now draw from rangeStart to rangeEnd
            SetLeftRangeEdge(rangeStart, diagram);
            SetRightRangeEdge(rangeEnd, diagram);
            // This forces a repaint so OnCustomPaint draws the band between the new edges.
            Invalidate();
        }

        /// <summary>
        /// Resets the range, ie: clears the array of date times, and removes the constant lines
        /// </summary>
        public void ResetRange()
        {
            // This goes through the same cleanup as a cancelled drag. It does not raise
            // RangeSelected.
            ClearRange();
        }

        #endregion

        #region Virtual method event-preparing helpers, and XtraChart event handlers

        /// <summary>
        /// Called by the control, after it has raised a MouseDown event. The control captures
        /// the mouse and prepares for a range operation.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            var diagram = Diagram as XYDiagram;
            // Only a left-button press starts a selection. Other buttons are left to the base
            // chart behaviour.
            if(diagram == null || ((e.Button & MouseButtons.Left) == 0))
            {
                return;
            }

            // Control we only draw one at a time on a chart: clear the chart if there was already a range selected.
            if((_rangeStartLine != null) && (_rangeEndLine != null))
            {
                ClearRange();
            }

            // the user is using the left mouse button, we can capture the mouse, track the mouse (onMouseMove) etc.
            // therefore, we determine the start time for the start of a range, which is the position where the 
            // user has clicked the mouse button.
            DiagramCoordinates pp = diagram.PointToDiagram(e.Location);
            // start drawing the range. Left edge is at mouse down coordinates.
            SetLeftRangeEdge(pp.DateTimeArgument, diagram);
            _dragging = true;
            // Capturing the mouse keeps MouseMove and MouseUp coming to this control even when the
            // pointer leaves it during the drag.
            Capture = true;
        }


        /// <summary>
        /// Called by the control, after it has raised a MouseUp event. The control releases the mouse, and stops
        /// the range selection (if it was active at all)
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            var diagram = Diagram as XYDiagram;
            if(diagram == null)
            {
                return;
            }

            if(_dragging)
            {
                // we stop dragging, by releasing the mouse. Now that the mouse has been released, we determine the right
                // edge of the range, therefore we determine the end time for the end of the range, which is the position
                // where the user had clicked the mouse button when it stopped dragging the mouse: that's end of the range
                // to select.
                DiagramCoordinates pp = diagram.PointToDiagram(e.Location);
                if((pp != null) && (!pp.IsEmpty))
                {
                    // AxisValue is an object, so Equals compares the boxed DateTime values. A
                    // click without movement yields equal times and is treated as an abort.
                    if(pp.DateTimeArgument.Equals(_rangeStartLine.AxisValue))
                    {
                        // start and end are equal, user aborted range selection. 
                        ClearRange();
                    }
                    else
                    {
                        _endLineCoordinates = pp;
                        SetRightRangeEdge(pp.DateTimeArgument, diagram);
                    }
                }
                else
                {
                    ClearRange();
                }
                // This is raised on abort as well as on success. In the abort case, both lines
                // have been cleared, so listeners receive a null pair.
                OnRangeSelected();
            }
        }


        /// <summary>
        /// Internal method which raises the RangeSelected event.
        /// </summary>
        protected virtual void OnRangeSelected()
        {
            // The null container is what listeners get whenever no complete range exists.
            var args = new ContainerEventArgs<Pair<DateTime, DateTime>>(null);
            if((_rangeEndLine != null) && (_rangeStartLine != null))
            {
                args = new ContainerEventArgs<Pair<DateTime, DateTime>>(new Pair<DateTime, DateTime>((DateTime)_rangeStartLine.AxisValue,
                                                                    (DateTime)_rangeEndLine.AxisValue));
            }
            RangeSelected.RaiseEvent(this, args);
        }
        

        /// <summary>
        /// Called by the control, after it has raised a MouseMove event. The control will update the drawn
        /// range when the user has started the selection process. The control checks if the user is still actively
        /// selecting a range. This is not the case if during the move the left mouse button was released (so
        /// outside the control)
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var diagram = Diagram as XYDiagram;
            if(diagram == null)
            {
                return;
            }

            if(_dragging)
            {
                // If the button was released where no MouseUp reached this control, dragging stops
                // here. The start line stays on the chart and RangeSelected is not raised.
                if((e.Button & MouseButtons.Left) == 0)
                {
                    // mouse up was not send here, end dragging now.
                    _dragging = false;
                    Capture = false;
                }
                else
                {
                    DiagramCoordinates pp = diagram.PointToDiagram(e.Location);
                    if((pp != null) && (!pp.IsEmpty))
                    {
                        // Points outside the diagram keep the previous position, so the band stays
                        // at its last valid edge.
                        _endLineCoordinates = pp;
                    }

                    // now we simply call Invalidate. Because during the dragging, the rectangle is drawn during the
                    // OnCustomPaint event, it will be drawn again over the refreshed control. 
                    Invalidate();
                }
            }
        }


        /// <summary>
        /// Called by the control. The control will check if it's actually drawing a range. If so, it draws
        /// the range rectangle at the right location.
        /// </summary>
        protected override void OnCustomPaint(CustomPaintEventArgs e)
        {
            // The band is painted after the base chart so it lies on top of the series,
            // semi-transparent with alpha 96.
            base.OnCustomPaint(e);
            DrawRange(e.Graphics);
        }

        #endregion

        #region Private members

        private void SetLeftRangeEdge(DateTime value, XYDiagram diagram)
        {
            // create new leftline
            _rangeStartLine = new ConstantLine(string.Empty, value);
            _rangeStartLine.LineStyle.DashStyle = DashStyle.Dot;
            _rangeStartLine.LineStyle.Thickness = 2;
            _rangeStartLine.ShowInLegend = false;
            // The edge is shown as a constant line on the X axis, so it moves with the axis on
            // zoom and scroll.
            diagram.AxisX.ConstantLines.Add(_rangeStartLine);
        }


        private void SetRightRangeEdge(DateTime value, XYDiagram diagram)
        {
            // create new rightline
            _rangeEndLine = new ConstantLine(string.Empty, value);
            _rangeEndLine.LineStyle.DashStyle = DashStyle.Dot;
            _rangeEndLine.LineStyle.Thickness = 2;
            _rangeEndLine.ShowInLegend = false;
            diagram.AxisX.ConstantLines.Add(_rangeEndLine);

            // Control we're sure that the left edge's pixelposition is smaller or equal to the right edge,
            // control this by swapping _rangeEndLine and _rangeStartLine if necessary.
            if((_rangeStartLine != null) && (value < (DateTime)_rangeStartLine.AxisValue))
            {
                SwapEdgeMembers();
            }
        }


        private void SwapEdgeMembers()
        {
            ConstantLine swapLine = _rangeStartLine;
            _rangeStartLine = _rangeEndLine;
            _rangeEndLine = swapLine;
        }


        /// <summary>
        /// Draws a vertical range, from ymin to ymax of the y-axis to the screen.
        /// </summary>
        private void DrawRange(Graphics g)
        {
            var diagram = Diagram as XYDiagram;
            // Nothing is drawn until there is a start edge plus either an end edge or a tracked
            // mouse position. So right after mouse down, before any move, no band is shown yet.
            if((diagram == null) || (_rangeStartLine == null) || (g == null) || (_rangeEndLine == null && _endLineCoordinates == null))
            {
                return;
            }

            // get coordinates:left edge
            var leftRangeValue = (DateTime)_rangeStartLine.AxisValue;
            var rightRangeValue = leftRangeValue;
            // rage could be selected up to the very end, so if the range end line is null, the right end is calculated
            // from the end datetime of the last coordinate.
            if(_rangeEndLine == null)
            {
                rightRangeValue = _endLineCoordinates.DateTimeArgument;
            }
            else
            {
                rightRangeValue = (DateTime)_rangeEndLine.AxisValue;
            }

            // sanity check for dragging backwards
            if(leftRangeValue > rightRangeValue)
            {
                DateTime swap = leftRangeValue;
                leftRangeValue = rightRangeValue;
                rightRangeValue = swap;
            }

            var leftEdgeTopCoord = diagram.DiagramToPoint(leftRangeValue, Convert.ToDouble(diagram.AxisY.Range.MinValue));
            var leftEdgeBottomCoord = diagram.DiagramToPoint(leftRangeValue, Convert.ToDouble(diagram.AxisY.Range.MaxValue));
            var rightEdgeTopCoord = diagram.DiagramToPoint(rightRangeValue, Convert.ToDouble(diagram.AxisY.Range.MinValue));

            // Screen X grows to the right, so after the value swap above the width is zero or
            // positive. For example, a left edge at x=100 and a right edge at x=250 give a width
            // of 150.
            int rectWidth = rightEdgeTopCoord.Point.X - leftEdgeTopCoord.Point.X;
            // Screen Y grows downward, so the Y-axis minimum maps to the larger pixel Y. For
            // example, a minimum at y=300 and a maximum at y=20 give a height of 280, with the
            // rectangle starting at y=20.
            int rectHeight = leftEdgeTopCoord.Point.Y - leftEdgeBottomCoord.Point.Y;
            // draw rectangle
            var myPen = new SolidBrush(Color.FromArgb(96, Color.LightGoldenrodYellow));
            g.FillRectangle(myPen, leftEdgeTopCoord.Point.X, leftEdgeBottomCoord.Point.Y, rectWidth, rectHeight);
        }


        /// <summary>
        /// Clears the edge constant lines and all other members related to selecting a range
        /// </summary>
        private void ClearRange()
        {
            var diagram = Diagram as XYDiagram;
            // Without an XY diagram the constant lines cannot be reached, so the fields are left
            // as they are.
            if(diagram == null)
            {
                return;
            }

            if(_rangeStartLine != null)
            {
                diagram.AxisX.ConstantLines.Remove(_rangeStartLine);
            }
            if(_rangeEndLine != null)
            {
                diagram.AxisX.ConstantLines.Remove(_rangeEndLine);
            }
            // The references are nulled after removal, so a later call finds nothing to remove.
            // Calling this repeatedly therefore has no further effect.
            _rangeEndLine = null;
            _rangeStartLine = null;
            _dragging = false;
            _endLineCoordinates = null;
            // Releasing capture here also ends any drag that was cut short by a reset from code.
            Capture = false;
        }

        #endregion
    }
}
