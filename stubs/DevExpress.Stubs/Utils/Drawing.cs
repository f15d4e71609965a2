// Stand-in for DevExpress Utils.Drawing: only the members the client uses.
namespace DevExpress.Utils.Drawing
{
	/// <summary>Wraps the Graphics a custom-draw handler paints on.</summary>
	public class GraphicsCache
	{
		/// <summary>Creates a cache over a Graphics.</summary>
		public GraphicsCache(System.Drawing.Graphics graphics)
		{
			this.Graphics = graphics;
		}

		/// <summary>The Graphics to paint on.</summary>
		public System.Drawing.Graphics Graphics { get; }
	}
}
