/*
 * Holds a named group of movies for data binding: setting Name raises PropertyChanged so bound
 * views refresh, and Movies returns one observable collection that callers fill in place.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Free_Movies_Box.Model
{
    public class Category : INotifyPropertyChanged
    {
        public Category() { }

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs("Name"));
            }
        }

        /// <summary>
        /// Created once per category and never replaced, so bindings to Movies stay valid while
        /// items are added.
        /// </summary>
        private ObservableCollection<Movie> _movies = new ObservableCollection<Movie>();
        public ObservableCollection<Movie> Movies
        {
            get
            {
                return this._movies;
            }
        }
    }
}
