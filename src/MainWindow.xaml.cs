/*
 * Sets up the main window. The constructor records a first-launch flag in the registry once a
 * counter request returns text. On Windows 8 or newer it points the user to a store page and
 * closes; otherwise it starts an updater and loads the movie list on a background worker. Other
 * views call the public methods to switch between categories and the player or to toggle full
 * screen.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Free_Movies_Box.Model;
using Free_Movies_Box.Tool;
using Free_Movies_Box.Views;
using Free_Movies_Box.Youtube;

namespace Free_Movies_Box
{
	/// <summary>
	///     Logique d'interaction pour MainWindow.xaml
	/// </summary>
	public partial class MainWindow
	{
		public MainWindow()
		{
			// The flag is written only when the request returns a non-empty result, so a failed
			// request is tried again on the next launch.
			if (!Convert.ToBoolean(RegistryTools.Read("RegisterFirstLaunch")) &&
			    !string.IsNullOrEmpty(HttpHelper.RegisterFirstLaunch("http://app-host.example/counter/increase.php", "")))
			{
				RegistryTools.Write("RegisterFirstLaunch", true);
			}

			if (IsWindows8OrNewer())
			{
				MessageBox.Show("To use Free Movies Box on Windows 8, please install it from Windows Store",
				                "Reinstall application from Store",
				                MessageBoxButton.OK, MessageBoxImage.Exclamation);
				try
				{
					Process.Start(@"http://store.example/app/player");
				}
				catch (Exception)
				{
					Process.Start(new ProcessStartInfo("iexplore",
					                                   @"http://store.example/app/player"));
				}
				// Close runs before InitializeComponent, so the rest of the constructor must not
				// run: no updater launch and no background load for a closed window.
				Close();
				return;
			}
			InitializeComponent();
			string applicationPath = Path.GetDirectoryName(Application.ResourceAssembly.Location) + @"\";
			// The updater runs as a separate process that is not waited on, and takes the name,
			// version and host as quoted arguments.
			Process.Start(applicationPath + "UpdateApp.exe",
			              "\"Free Movies Box\" \"1\" \"2.2.0\" \"app-host.example\" \"false\" ");
			var backWorker = new BackgroundWorker();

			backWorker.DoWork += delegate { MoviesDataBase.LoadRemoteMovies(); };
			backWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
			                                 	{
			                                 		// A remote load that throws falls back to the bundled list.
			                                 		if (e.Error != null) MoviesDataBase.LoadMovies();
			                                 		// The worker is started from the UI thread, so this
			                                 		// handler runs there and can change the views
			                                 		// directly.
			                                 		loadDB.Visibility = Visibility.Hidden;
			                                 		categoriesView.Visibility = Visibility.Visible;
			                                 		categoriesView.UpdateCategories();
			                                 	};
			backWorker.RunWorkerAsync();
		}

		private bool IsWindows8OrNewer()
		{
			OperatingSystem osInfo = Environment.OSVersion;
			// Windows 8 reports NT version 6.2, so any major above 6, or 6 with minor 2 or more,
			// passes; Windows 7 at 6.1 returns false.
			return (osInfo.Platform == PlatformID.Win32NT) &&
			       ((osInfo.Version.Major > 6) || ((osInfo.Version.Major == 6) && (osInfo.Version.Minor >= 2)));
		}

		public void ShowMoviePlayer(Movie movie)
		{
			// The movie is set before the player is shown, and ShowCategoriesView undoes this
			// visibility swap.
			movieView.currentMovie = movie;
			movieView.Visibility = Visibility.Visible;
			categoriesView.Visibility = Visibility.Hidden;
		}

		public void ShowCategoriesView()
		{
			movieView.Visibility = Visibility.Hidden;
			categoriesView.Visibility = Visibility.Visible;
		}

		public void SetToFullScreen(bool toFull)
		{
			if (toFull)
			{
				WindowStyle = WindowStyle.None;
				WindowState = WindowState.Maximized;
				gridMenu.Visibility = Visibility.Hidden;
				// With the menu hidden, the player spans both grid rows to fill the screen; the
				// other branch puts it back to one row.
				movieView.SetValue(Grid.RowSpanProperty, 2);
			}
			else
			{
				WindowStyle = WindowStyle.SingleBorderWindow;
				WindowState = WindowState.Normal;
				gridMenu.Visibility = Visibility.Visible;
				movieView.SetValue(Grid.RowSpanProperty, 1);
			}
		}

		private void imgFacebook_MouseUp(object sender, MouseButtonEventArgs e)
		{
			// If the default handler cannot open the link, it is opened with Internet Explorer
			// instead; the two handlers below work the same way.
			try
			{
				Process.Start(@"https://social.example/pages/player");
			}
			catch (Exception)
			{
				Process.Start(new ProcessStartInfo("iexplore",
				                                   @"https://social.example/pages/player"));
			}
		}

		private void imgGoogle_MouseUp(object sender, MouseButtonEventArgs e)
		{
			try
			{
				Process.Start(@"https://social.example/plus/player");
			}
			catch (Exception)
			{
				Process.Start(new ProcessStartInfo("iexplore",
				                                   @"https://social.example/plus/player"));
			}
		}

		private void imgSubscribe_MouseUp(object sender, MouseButtonEventArgs e)
		{
			try
			{
				Process.Start(@"http://newsletter.example/subscribe");
			}
			catch (Exception)
			{
				Process.Start(new ProcessStartInfo("iexplore", @"http://newsletter.example/subscribe"));
			}
		}
	}
}
