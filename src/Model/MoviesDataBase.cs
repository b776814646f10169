/*
 * Keeps the whole movie catalog in one static instance whose AllCategories every static method
 * reads or extends. Loading comes from a remote JSON list, with an embedded resource as fallback.
 * Both feed CreateMoviesAndMovieCategories, which copies each movie and attaches the copy to one
 * Category per category name, creating categories on first sight. A movie in several categories is
 * the same object in each Movies list, so the search deduplicates. Loads add to the existing
 * categories rather than replacing them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using System.Windows;

namespace Free_Movies_Box.Model
{
    public sealed class MoviesDataBase
    {
        private static MoviesDataBase _moviesDataBase = new MoviesDataBase();
        private ObservableCollection<Category> _allCategories = new ObservableCollection<Category>();
        public ObservableCollection<Category> AllCategories
        {
            get { return this._allCategories; }
        }

        /// <summary>
        /// Only a WebException triggers the fallback to the embedded list. The remote list is
        /// sorted by Name before categorizing, so each category's Movies keeps that order.
        /// </summary>
        public static void LoadRemoteMovies()
        {
            using (var webClient = new WebClient())
            {
                try
                {
                    string json = webClient.DownloadString("http://catalog.example/moviesBD/newMoviesList.txt");

                    var list = JsonConvert.DeserializeObject<List<Movie>>(json);
                    CreateMoviesAndMovieCategories(list.OrderBy(item => item.Name).ToList());
                }
                catch (WebException)
                {
                    LoadMovies();
                }
            }
        }

        /// <summary>
        /// Reads the catalog bundled as a resource. Deserialization or categorizing errors are
        /// swallowed, which leaves whatever was added before the failure.
        /// </summary>
        public static void LoadMovies()
        {
            Stream info = Application.GetResourceStream(new Uri("pack://application:,,,/Free Movies Box;component/Data/moviesList.txt")).Stream;
            string json = String.Empty;
            using (StreamReader reader = new StreamReader(info))
            {
                json = reader.ReadToEnd();
            }

            try
            {
                List<Movie> tempList = JsonConvert.DeserializeObject<List<Movie>>(json);
                CreateMoviesAndMovieCategories(tempList);
            }
            catch (Exception)
            {

            }
        }

        private static void CreateMoviesAndMovieCategories(List<Movie> movies)
        {

            foreach (Movie movie in movies)
            {
                // The copy starts with empty Categories, refilled from the names below. Its
                // VideoBroken stays at 0, so a value from the JSON is dropped and the link check
                // runs on first read.
                var movieCopy = new Movie();

                movieCopy.Id = movie.Id;
                movieCopy.Thumbnail = movie.Thumbnail;
                movieCopy.Name = movie.Name;
                movieCopy.Year = movie.Year;
                movieCopy.isYT = movie.isYT;

                foreach (var categoryName in movie.Categories)
                {
                    // Matching is exact and case-sensitive, so "Drama" and "drama" become two
                    // categories.
                    var movieCategory = _moviesDataBase.AllCategories
                        .FirstOrDefault(c => c.Name.Equals(categoryName));
                    if (movieCategory == null)
                    {
                        movieCategory = CreateCategory(categoryName);
                    }

                    movieCopy.AddCategory(categoryName);

                    // Check for a null result (a movie with improper category name specified)
                    if (movieCategory != null)
                    {
                        movieCategory.Movies.Add(movieCopy);
                    }
                }
            }
        }

        // Creation method for category objects (used in CreateMoviesAndMovieCategories)
        private static Category CreateCategory(string categoryName)
        {
            var movieCategory = new Category();
            movieCategory.Name = categoryName;
            _moviesDataBase.AllCategories.Add(movieCategory);
            return movieCategory;
        }

        public static ObservableCollection<Category> GetCategories()
        {
            return _moviesDataBase.AllCategories;
        }

        /// <summary>
        /// Returns null unless exactly one category has that name.
        /// </summary>
        public static Category GetGroup(string name)
        {
            var matches = _moviesDataBase.AllCategories.Where(group => group.Name.Equals(name));
            if (matches.Count() == 1) return matches.First();
            return null;
        }

        public static Movie GetItem(string Id)
        {
            var matches = _moviesDataBase.AllCategories.SelectMany(group => group.Movies).Where(item => item.Id.Equals(Id));
            if (matches.Count() > 0) return matches.First();
            return null;
        }

        /// <summary>
        /// Does a case-insensitive substring match on Name and returns null, not an empty sequence,
        /// when nothing matches. Distinct collapses the same Movie found in several categories, so
        /// a film filed under both Action and Comedy appears once.
        /// </summary>
        public static IEnumerable<Movie> GetItems(string query)
        {
            var items = _moviesDataBase.AllCategories.SelectMany(group => group.Movies).Where(item => item.Name.ToLower().Contains(query.ToLower()));
            if (items.Count() > 0)
            {
                return items.Distinct();
            }
            return null;
        }
    }
}
