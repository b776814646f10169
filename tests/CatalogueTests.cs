/*
 * Checks the catalogue that MoviesDataBase keeps in static state: a fixture serves a three-movie
 * JSON list through the local Server proxy and loads it once. Each test then reads the loaded
 * groups, the lookups by id and the search, or the list and placeholder image built into the
 * program's resources.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using Free_Movies_Box.Model;
using Newtonsoft.Json;
using Xunit;

namespace Free_Movies_Box.Tests
{
    /// <summary>
    /// One remote load serves every test of the class, as the catalogue only grows.
    /// </summary>
    public class CatalogueLoad
    {
        /// <summary>
        /// Entries run in reverse name order, so Alpha before Charlie and Bravo before Charlie in
        /// the groups shows sorting by name. Drama comes first only because Charlie lists it before
        /// Comedy.
        /// </summary>
        private const string Json = @"[
            { ""Id"": ""c"", ""Name"": ""Charlie"", ""Thumbnail"": ""http://img.youtube.com/vi/c/0.jpg"", ""Year"": 2001, ""Categories"": [ ""Drama"", ""Comedy"" ], ""isYT"": true },
            { ""Id"": ""b"", ""Name"": ""Bravo"", ""Categories"": [ ""Comedy"" ] },
            { ""Id"": ""a"", ""Name"": ""Alpha"", ""Categories"": [ ""Drama"" ] } ]";

        public CatalogueLoad()
        {
            // Any request but the list path gets a 404, and the listener closes as soon as the
            // load returns.
            using (new Server(r => r.Url.AbsolutePath == "/moviesBD/newMoviesList.txt" ? Json : null))
            {
                MoviesDataBase.LoadRemoteMovies();
            }
        }
    }

    public class CatalogueTests : IClassFixture<CatalogueLoad>
    {
        [Fact]
        public void RemoteListGroupsSortedMoviesIntoCategoriesInOrderFirstSeen()
        {
            Assert.Equal(new[] { "Drama", "Comedy" }, MoviesDataBase.GetCategories().Select(c => c.Name));
            Assert.Equal(new[] { "Alpha", "Charlie" }, MoviesDataBase.GetGroup("Drama").Movies.Select(m => m.Name));
            Assert.Equal(new[] { "Bravo", "Charlie" }, MoviesDataBase.GetGroup("Comedy").Movies.Select(m => m.Name));
            Movie charlie = MoviesDataBase.GetItem("c");
            // The movie found by id is the very object held in the Comedy group, not a copy of it.
            Assert.Same(charlie, MoviesDataBase.GetGroup("Comedy").Movies[1]);
            Assert.True(charlie.isYT);
            Assert.Equal("http://img.youtube.com/vi/c/0.jpg", charlie.Thumbnail);
        }

        [Fact]
        public void SearchFindsPartOfANameInAnyCaseOnceOrGivesNull()
        {
            Assert.Equal(new[] { "c" }, MoviesDataBase.GetItems("hARl").Select(m => m.Id));
            // No match gives null rather than an empty sequence.
            Assert.Null(MoviesDataBase.GetItems("zulu"));
        }

        [Fact]
        public void BundledListAndPlaceholderAreBuiltIn()
        {
            var assembly = typeof(MoviesDataBase).Assembly;
            // WPF builds the project's resource files into this table, keyed by lowercased
            // relative paths.
            using (var reader = new ResourceReader(assembly.GetManifestResourceStream("Free Movies Box.g.resources")))
            {
                var resources = reader.Cast<DictionaryEntry>().ToDictionary(e => (string) e.Key, e => e.Value);
                Assert.Contains("images/unavailable.jpg", resources.Keys);
                var movies = JsonConvert.DeserializeObject<List<Movie>>(new StreamReader((Stream) resources["data/movieslist.txt"]).ReadToEnd());
                Assert.NotEmpty(movies);
                Assert.All(movies, m => Assert.False(string.IsNullOrEmpty(m.Name) || m.Categories.Count == 0));
            }
        }
    }
}
