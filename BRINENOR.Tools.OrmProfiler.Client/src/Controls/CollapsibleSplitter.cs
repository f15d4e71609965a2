using System;
using System.Drawing;
using System.Windows.Forms;

namespace BRINENOR.Tools.OrmProfiler.Client.Controls
{
	/// <summary>
	/// Splitter with a grip in its middle: clicking the grip collapses the control to hide (the control docked on the splitter's side) and
	/// clicking it again expands it, optionally animated. Outside the grip it works like a normal splitter while expanded.
	/// </summary>
	public class CollapsibleSplitter : Splitter
	{
		#region Constants
		private const int GripLength = 115;
		private const int SplitterThickness = 8;
		#endregion

		#region Class Member Declarations
		private Control _controlToHide;
		private SplitterState _state;
		private bool _gripIsHot;
		private Rectangle _gripRectangle;
		/// <summary>
		/// Height (or width) of the control to hide before it was collapsed; it gets it back when expanded.
		/// </summary>
		private int _expandedExtent;
		private readonly Timer _animationTimer;
		private VisualStyles _visualStyle;
		private Border3DStyle _borderStyle3D;
		#endregion


		/// <summary>
		/// CTor
		/// </summary>
		public CollapsibleSplitter()
		{
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			this.Size = new Size(SplitterThickness, SplitterThickness);
			_state = SplitterState.Expanded;
			this.AnimationDelay = 20;
			this.AnimationStep = 20;
			this.BorderStyle3D = Border3DStyle.Flat;
			this.VisualStyle = VisualStyles.Mozilla;
			_animationTimer = new Timer();
			_animationTimer.Tick += _animationTimer_Tick;
		}


		/// <summary>
		/// Collapses the control to hide when it's expanded, expands it when it's collapsed. Does nothing while animating.
		/// </summary>
		private void ToggleState()
		{
			if((_controlToHide == null) || (_state == SplitterState.Collapsing) || (_state == SplitterState.Expanding))
			{
				return;
			}
			if(_state == SplitterState.Expanded)
			{
				_expandedExtent = this.ControlExtent;
				if(this.UseAnimations)
				{
					_state = SplitterState.Collapsing;
					StartAnimation();
				}
				else
				{
					FinishCollapse();
				}
			}
			else
			{
				AdjustParentForm(_expandedExtent);
				if(this.UseAnimations)
				{
					_state = SplitterState.Expanding;
					this.ControlExtent = Math.Min(_expandedExtent, Math.Max(1, this.AnimationStep));
					_controlToHide.Visible = true;
					StartAnimation();
				}
				else
				{
					_controlToHide.Visible = true;
					_state = SplitterState.Expanded;
				}
			}
			this.Invalidate();
		}


		/// <summary>
		/// Hides the control to hide and gives it back its expanded size for when it's shown again.
		/// </summary>
		private void FinishCollapse()
		{
			_controlToHide.Visible = false;
			this.ControlExtent = _expandedExtent;
			_state = SplitterState.Collapsed;
			AdjustParentForm(-_expandedExtent);
		}


		/// <summary>
		/// Starts the animation timer.
		/// </summary>
		private void StartAnimation()
		{
			_animationTimer.Interval = Math.Max(1, this.AnimationDelay);
			_animationTimer.Start();
		}


		/// <summary>
		/// Grows or shrinks the parent form by the delta specified, if ExpandParentForm is set, so the other controls keep their size.
		/// </summary>
		private void AdjustParentForm(int delta)
		{
			Form parentForm = this.FindForm();
			if(!this.ExpandParentForm || (parentForm == null) || (parentForm.WindowState != FormWindowState.Normal))
			{
				return;
			}
			if(this.IsHorizontal)
			{
				parentForm.Height += delta;
			}
			else
			{
				parentForm.Width += delta;
			}
		}


		#region Painting
		/// <summary>
		/// Paints the border and the grip.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			Rectangle bounds = this.ClientRectangle;
			ControlPaint.DrawBorder3D(g, bounds, this.BorderStyle3D, this.IsHorizontal ? (Border3DSide.Top | Border3DSide.Bottom) : (Border3DSide.Left | Border3DSide.Right));
			int length = Math.Min(GripLength, Math.Max(0, (this.IsHorizontal ? bounds.Width : bounds.Height) - 4));
			_gripRectangle = this.IsHorizontal ? new Rectangle((bounds.Width - length) / 2, 1, length, bounds.Height - 2)
											   : new Rectangle(1, (bounds.Height - length) / 2, bounds.Width - 2, length);
			using(var gripBrush = new SolidBrush(_gripIsHot ? SystemColors.ControlLightLight : SystemColors.ControlLight))
			{
				g.FillRectangle(gripBrush, _gripRectangle);
			}
			if(this.VisualStyle == VisualStyles.Win9x)
			{
				ControlPaint.DrawBorder3D(g, _gripRectangle, Border3DStyle.Raised);
			}
			else
			{
				g.DrawRectangle(SystemPens.ControlDark, _gripRectangle.X, _gripRectangle.Y, _gripRectangle.Width - 1, _gripRectangle.Height - 1);
			}
			// arrows at both ends, between them the marks of the visual style.
			DrawArrow(g, 3);
			DrawArrow(g, length - 9);
			for(int offset = 12; offset < length - 12; offset += 4)
			{
				DrawMark(g, offset);
			}
		}


		/// <summary>
		/// Draws the arrow at the offset specified along the grip: it points to the control to hide when expanded (click collapses) and
		/// away from it when collapsed (click expands).
		/// </summary>
		private void DrawArrow(Graphics g, int offset)
		{
			bool pointsToControl = (_state == SplitterState.Expanded) || (_state == SplitterState.Expanding);
			// the control to hide sits on the side the splitter is docked to.
			bool pointsToEnd = ((this.Dock == DockStyle.Bottom) || (this.Dock == DockStyle.Right)) == pointsToControl;
			Point[] arrow;
			if(this.IsHorizontal)
			{
				int x = _gripRectangle.X + offset;
				int top = _gripRectangle.Y + 1;
				int bottom = _gripRectangle.Bottom - 2;
				arrow = pointsToEnd ? new[] { new Point(x, top), new Point(x + 6, top), new Point(x + 3, bottom) }
									: new[] { new Point(x, bottom), new Point(x + 6, bottom), new Point(x + 3, top) };
			}
			else
			{
				int y = _gripRectangle.Y + offset;
				int left = _gripRectangle.X + 1;
				int right = _gripRectangle.Right - 2;
				arrow = pointsToEnd ? new[] { new Point(left, y), new Point(left, y + 6), new Point(right, y + 3) }
									: new[] { new Point(right, y), new Point(right, y + 6), new Point(left, y + 3) };
			}
			g.FillPolygon(SystemBrushes.ControlDarkDark, arrow);
		}


		/// <summary>
		/// Draws one grip mark at the offset specified along the grip, in the visual style set.
		/// </summary>
		private void DrawMark(Graphics g, int offset)
		{
			bool horizontal = this.IsHorizontal;
			int along = (horizontal ? _gripRectangle.X : _gripRectangle.Y) + offset;
			int across = (horizontal ? _gripRectangle.Y + (_gripRectangle.Height / 2) : _gripRectangle.X + (_gripRectangle.Width / 2)) - 2;
			switch(this.VisualStyle)
			{
				case VisualStyles.Lines:
					DrawGripLine(g, horizontal, along, _gripRectangle);
					break;
				case VisualStyles.DoubleDots:
					if((offset % 8) == 0)
					{
						DrawDot(g, horizontal, along, across);
						DrawDot(g, horizontal, along + 3, across);
					}
					break;
				case VisualStyles.XP:
					if((offset % 8) == 0)
					{
						DrawDot(g, horizontal, along, across);
					}
					break;
				default:
					DrawDot(g, horizontal, along, across);
					break;
			}
		}


		/// <summary>
		/// Draws a raised dot of 2x2 pixels.
		/// </summary>
		private static void DrawDot(Graphics g, bool horizontal, int along, int across)
		{
			int x = horizontal ? along : across;
			int y = horizontal ? across : along;
			g.FillRectangle(SystemBrushes.ControlDark, x + 1, y + 1, 2, 2);
			g.FillRectangle(SystemBrushes.ControlLightLight, x, y, 1, 1);
		}


		/// <summary>
		/// Draws a line across the grip.
		/// </summary>
		private static void DrawGripLine(Graphics g, bool horizontal, int along, Rectangle grip)
		{
			if(horizontal)
			{
				g.DrawLine(SystemPens.ControlDark, along, grip.Y + 2, along, grip.Bottom - 3);
			}
			else
			{
				g.DrawLine(SystemPens.ControlDark, grip.X + 2, along, grip.Right - 3, along);
			}
		}
		#endregion


		#region Mouse handling
		/// <summary>
		/// Toggles the state when the grip is clicked; otherwise starts a normal splitter drag, unless collapsed.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if((e.Button == MouseButtons.Left) && _gripRectangle.Contains(e.Location))
			{
				ToggleState();
				return;
			}
			if(_state != SplitterState.Expanded)
			{
				return;
			}
			base.OnMouseDown(e);
		}


		/// <summary>
		/// Tracks whether the mouse is over the grip, to highlight it and show the matching cursor.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			bool overGrip = _gripRectangle.Contains(e.Location);
			if(overGrip != _gripIsHot)
			{
				_gripIsHot = overGrip;
				this.Invalidate();
			}
			if(overGrip)
			{
				this.Cursor = Cursors.Hand;
			}
			else if(_state != SplitterState.Expanded)
			{
				this.Cursor = Cursors.Default;
			}
			else
			{
				this.Cursor = this.IsHorizontal ? Cursors.HSplit : Cursors.VSplit;
			}
			base.OnMouseMove(e);
		}


		/// <summary>
		/// Removes the grip highlight.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			_gripIsHot = false;
			this.Invalidate();
			base.OnMouseLeave(e);
		}
		#endregion


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				_animationTimer.Dispose();
			}
			base.Dispose(disposing);
		}


		private void _animationTimer_Tick(object sender, EventArgs e)
		{
			int step = Math.Max(1, this.AnimationStep);
			if(_state == SplitterState.Collapsing)
			{
				if(this.ControlExtent <= step)
				{
					_animationTimer.Stop();
					FinishCollapse();
					this.Invalidate();
				}
				else
				{
					this.ControlExtent -= step;
				}
			}
			else if(_state == SplitterState.Expanding)
			{
				if(this.ControlExtent + step >= _expandedExtent)
				{
					_animationTimer.Stop();
					this.ControlExtent = _expandedExtent;
					_state = SplitterState.Expanded;
					this.Invalidate();
				}
				else
				{
					this.ControlExtent += step;
				}
			}
			else
			{
				_animationTimer.Stop();
			}
		}


		#region Class Property Declarations
		/// <summary>
		/// Gets or sets the control which is collapsed and expanded by the splitter.
		/// </summary>
		public Control ControlToHide
		{
			get { return _controlToHide; }
			set { _controlToHide = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether collapsing and expanding is animated.
		/// </summary>
		public bool UseAnimations { get; set; }

		/// <summary>
		/// Gets or sets the delay in milliseconds between two animation steps.
		/// </summary>
		public int AnimationDelay { get; set; }

		/// <summary>
		/// Gets or sets the number of pixels the control to hide grows or shrinks per animation step.
		/// </summary>
		public int AnimationStep { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the parent form shrinks when the control is collapsed and grows when it's expanded.
		/// </summary>
		public bool ExpandParentForm { get; set; }

		/// <summary>
		/// Gets or sets the visual style of the grip.
		/// </summary>
		public VisualStyles VisualStyle
		{
			get { return _visualStyle; }
			set
			{
				_visualStyle = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the 3D border style of the splitter.
		/// </summary>
		public Border3DStyle BorderStyle3D
		{
			get { return _borderStyle3D; }
			set
			{
				_borderStyle3D = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets a value indicating whether the splitter lies horizontally (docked top or bottom).
		/// </summary>
		private bool IsHorizontal
		{
			get { return (this.Dock == DockStyle.Top) || (this.Dock == DockStyle.Bottom); }
		}

		/// <summary>
		/// Gets or sets the height (horizontal splitter) or width (vertical splitter) of the control to hide.
		/// </summary>
		private int ControlExtent
		{
			get { return this.IsHorizontal ? _controlToHide.Height : _controlToHide.Width; }
			set
			{
				if(this.IsHorizontal)
				{
					_controlToHide.Height = value;
				}
				else
				{
					_controlToHide.Width = value;
				}
			}
		}
		#endregion
	}
}
