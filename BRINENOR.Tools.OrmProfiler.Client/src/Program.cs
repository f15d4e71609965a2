using System;
using System.Threading;
using System.Windows.Forms;
using BRINENOR.Tools.OrmProfiler.Client.Core;
using BRINENOR.Tools.OrmProfiler.Client.Forms;
using BRINENOR.Tools.OrmProfiler.Shared;

namespace BRINENOR.Tools.OrmProfiler.Client
{
	/// <summary>
	/// The start of the client.
	/// </summary>
	internal static class Program
	{
		/// <summary>
		/// Starts the client: verifies the licence behind the splash screen and stops when there's no valid one; otherwise loads the
		/// preferences and settings, starts the listener and runs the main window. At exit the settings and preferences are saved.
		/// </summary>
		/// <param name="args">Snapshot files to open.</param>
		[STAThread]
		private static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// the controller rethrows what fails during filtering and analysis (e.g. analysis without a valid licence): it's shown here.
			Application.ThreadException += Application_ThreadException;

			var splash = new SplashScreen();
			splash.Show();
			splash.SetDescription("Verifying license...");
			Application.DoEvents();

			var coreState = CoreStateSingleton.GetInstance();
			Action<string, string> errorReporter = (message, caption) => MessageBox.Show(splash, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			coreState.Initialize(Application.StartupPath,
								 (message, caption) => MessageBox.Show(splash, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information),
								 errorReporter, errorReporter);
			if(coreState.LoadedLicenseInfo == null)
			{
				splash.Close();
				return;
			}

			splash.SetDescription("Loading preferences and settings...");
			coreState.LoadPreferences(ApplicationConstants.PreferencesFilename, ApplicationConstants.PreferencesFilePattern);
			coreState.LoadSettings();
			var mainWindow = new MainWindow(args);
			mainWindow.Text += coreState.GetTitleSuffix();
			// the listener posts the received messages to the synchronization context of the thread which creates it: this one, the UI thread.
			Listener.GetInstance();
			splash.Close();
			Application.Run(mainWindow);

			coreState.SaveSettings();
			coreState.SavePreferences();
		}


		/// <summary>
		/// Shows an exception that no code caught in the exception viewer; the client keeps running.
		/// </summary>
		private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			using(var viewer = new SimpleExceptionViewer(e.Exception, "Exception occurred"))
			{
				viewer.ShowDialog(Form.ActiveForm);
			}
		}
	}
}
