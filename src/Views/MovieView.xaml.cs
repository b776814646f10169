using System.Windows;
using System.Windows.Controls;
using Free_Movies_Box.Model;

namespace Free_Movies_Box.Views
{
    /// <summary>
    /// Interaction logic for MovieView.xaml
    /// </summary>
    public partial class MovieView : UserControl
    {
        public MovieView()
        {
            InitializeComponent();
        }

        #region Load Movie

        /// <summary>
        /// Setting it shows the name and plays the movie: a YouTube id through its embed page,
        /// any other Id as the movie's own address.
        /// </summary>
        private Movie _currentMovie;
        public Movie currentMovie
        {
            get { return _currentMovie; }
            set
            {
                _currentMovie = value;
                textBlockMovieName.Text = value.Name;
                webBrowserPlayer.Navigate(value.isYT ? "http://www.youtube.com/embed/" + value.Id : value.Id);
            }
        }

        #endregion

        #region Button Events

        /// <summary>
        /// Leaves full screen, stops the playing page and goes back to the categories.
        /// </summary>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            MainWindow window = CategoriesView.GetParentOfType<Window>(this) as MainWindow;
            if (toggleFullScreen.IsChecked == true)
            {
                toggleFullScreen.IsChecked = false;
                window.SetToFullScreen(false);
            }
            webBrowserPlayer.Navigate("about:blank");
            window.ShowCategoriesView();
        }

        private void toggleFullScreen_Click(object sender, RoutedEventArgs e)
        {
            MainWindow window = CategoriesView.GetParentOfType<Window>(this) as MainWindow;
            window.SetToFullScreen(toggleFullScreen.IsChecked == true);
        }

        #endregion
    }
}
