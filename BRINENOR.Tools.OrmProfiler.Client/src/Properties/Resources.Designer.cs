using System.Drawing;
using System.Globalization;
using System.Resources;

namespace BRINENOR.Tools.OrmProfiler.Client.Properties
{
	/// <summary>
	/// Typed access to the client's resources (Resources.resx).
	/// </summary>
	internal static class Resources
	{
		#region Class Member Declarations
		private static ResourceManager _resourceManager;
		#endregion

		#region Class Property Declarations
		/// <summary>
		/// Gets the resource manager of Resources.resx.
		/// </summary>
		internal static ResourceManager ResourceManager
		{
			get
			{
				if(_resourceManager == null)
				{
					_resourceManager = new ResourceManager("BRINENOR.Tools.OrmProfiler.Client.Properties.Resources", typeof(Resources).Assembly);
				}
				return _resourceManager;
			}
		}

		/// <summary>
		/// Gets or sets the culture the resources are looked up for.
		/// </summary>
		internal static CultureInfo Culture { get; set; }

		/// <summary>
		/// Gets the logo shown on the splash screen.
		/// </summary>
		internal static Bitmap ORMProfiler_logo_15
		{
			get { return (Bitmap)ResourceManager.GetObject("ORMProfiler_logo_15", Culture); }
		}
		#endregion
	}
}
