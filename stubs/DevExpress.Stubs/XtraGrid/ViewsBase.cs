// Stand-in for DevExpress XtraGrid.Views.Base: only the members the client uses.
using System;
using System.ComponentModel;

namespace DevExpress.XtraGrid.Views.Base
{
	/// <summary>Handles a change of the focused row.</summary>
	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

	/// <summary>Data of FocusedRowChanged.</summary>
	public class FocusedRowChangedEventArgs : EventArgs
	{
		/// <summary>Creates the arguments.</summary>
		public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
		{
			this.PrevFocusedRowHandle = prevFocusedRowHandle;
			this.FocusedRowHandle = focusedRowHandle;
		}

		/// <summary>The row focused before; negative for none.</summary>
		public int PrevFocusedRowHandle { get; }
		/// <summary>The row focused now; negative for none.</summary>
		public int FocusedRowHandle { get; }
	}

	/// <summary>A view of a grid control.</summary>
	public abstract class BaseView : Component, ISupportInitialize
	{
		private GridControl _gridControl;

		/// <summary>The designer name.</summary>
		public string Name { get; set; }

		/// <summary>The grid that shows the view; the view becomes its main view when it has none.</summary>
		public GridControl GridControl
		{
			get { return _gridControl; }
			set
			{
				_gridControl = value;
				if(value != null && value.MainView == null)
				{
					value.MainView = this;
				}
				this.OnGridControlChanged();
			}
		}

		/// <summary>True between BeginInit and EndInit.</summary>
		protected bool IsInitializing { get; private set; }

		/// <summary>Starts initialization: changes wait for EndInit.</summary>
		public void BeginInit() => this.IsInitializing = true;

		/// <summary>Ends initialization and loads the view.</summary>
		public void EndInit()
		{
			this.IsInitializing = false;
			this.OnGridControlChanged();
		}

		/// <summary>Called when the grid changes or initialization ends.</summary>
		protected virtual void OnGridControlChanged()
		{
		}
	}
}
