/*
 * Code-behind for a view that lists categories beside the movies of the selected one, with a
 * search box. UpdateCategories binds the sorted categories and selects the first one, which raises
 * listCategories_SelectionChanged and fills the movie list through UpdateMovies. A search instead
 * clears the category selection and shows the matching movies. Picking a movie opens the player in
 * the hosting MainWindow, found by walking up the element tree.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Free_Movies_Box.Model;
using System.Windows.Input;
using System.Windows.Media;
using Free_Movies_Box.Tool;

namespace Free_Movies_Box.Views
{
    /// <summary>
    /// Interaction logic for CategoriesView.xaml
    /// </summary>
    public partial class CategoriesView : UserControl
    {
        public CategoriesView()
        {
            InitializeComponent();
        }

        #region Load/Create View

        /// <summary>
        /// Call this after MoviesDataBase has loaded; setting SelectedIndex here is what fills the
        /// movie list for the first category.
        /// </summary>
        public void UpdateCategories()
        {
            listCategories.ItemsSource = MoviesDataBase.GetCategories().OrderBy(item => item.Name);
            listCategories.SelectedIndex = 0;
        }

        private void UpdateMovies(string category)
        {
            textblockMoviesTitle.Text = category + " Movies List";
            var cat = MoviesDataBase.GetGroup(category);
            listMovies.ItemsSource = cat.Movies;
        }

        #endregion

        #region ListView Events

        private void listMovies_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (listMovies.SelectedItem != null)
            {
                // Reading VideoBroken for the first time makes a blocking HEAD request to the
                // thumbnail URL, and only a result of 1 opens the player.
                if ((listMovies.SelectedItem as Movie).VideoBroken == 1)
                {
                    Movie selected = listMovies.SelectedItem as Movie;
                    MainWindow window = GetParentOfType<Window>(this) as MainWindow;
                    window.ShowMoviePlayer(selected);
                }
            }
            // Clearing the selection lets the same movie be chosen again. The nested
            // SelectionChanged this raises finds SelectedItem null and only clears it again.
            listMovies.SelectedItem = null;
        }

        private void listCategories_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Null arrives when SearchFromMovie clears the selection, so the search results are
            // not overwritten.
            if (listCategories.SelectedItem != null)
            {
                Category selected = listCategories.SelectedItem as Category;
                UpdateMovies(selected.Name);
            }
        }

        #endregion

        #region TextBox Events
        private void textBoxSearch_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return && !String.IsNullOrEmpty(textBoxSearch.Text))
            {
                SearchFromMovie(textBoxSearch.Text);
            }
        }

        #endregion

        #region Button Events

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            if (!String.IsNullOrEmpty(textBoxSearch.Text))
            {
                SearchFromMovie(textBoxSearch.Text);
            }
        }

        #endregion

        #region Search Movies
        private void SearchFromMovie(string query)
        {
            listCategories.SelectedItem = null;
            textblockMoviesTitle.Text = "You searched for: " + query;
            var searchResults = MoviesDataBase.GetItems(query);

            if (searchResults != null)
            {
                var items = new ObservableCollection<Movie>(searchResults);
                listMovies.ItemsSource = items;
            }
            else
            {
                listMovies.ItemsSource = null;
            }
        }
        #endregion

        #region Useful Tools
        /// <summary>
        /// Returns the nearest ancestor of type T, or null once the root is passed. From this
        /// control, for example, it climbs parents until it reaches a Window, which the caller
        /// casts to MainWindow.
        /// </summary>
        public static T GetParentOfType<T>(DependencyObject currentObject)
            where T : DependencyObject
        {
            var parentObject = GetParentObject(currentObject);
            if (parentObject == null) return null;
            var castParent = parentObject as T;
            if (castParent != null) return castParent;
            return GetParentOfType<T>(parentObject);
        }

        public static DependencyObject GetParentObject(DependencyObject currentObject)
        {
            if (currentObject == null) return null;

            // Content elements are not in the visual tree, so their parent comes from
            // ContentOperations or, failing that, from the logical Parent.
            var element = currentObject as ContentElement;
            if (element != null)
            {
                var parent = ContentOperations.GetParent(element);
                if (parent != null) return parent;

                var contentElement = element as FrameworkContentElement;
                if (contentElement != null) return contentElement.Parent;

                return null;
            }
            else
            {
                return VisualTreeHelper.GetParent(currentObject);
            }
        }
        #endregion
    }
}
