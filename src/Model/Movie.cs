/*
 * Describes one catalog entry as deserialized from JSON: identifier, name, thumbnail URL, year,
 * category names and a flag named isYT. VideoBroken lazily checks the thumbnail URL with an HTTP
 * HEAD request the first time it is read and caches the outcome, so later reads make no request.
 * None of the setters raise PropertyChanged.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net;

namespace Free_Movies_Box.Model
{
    public class Movie : INotifyPropertyChanged
    {
        public Movie() { }

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        private string _id;
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string thumbnail;
        public string Thumbnail
        {
            get { return thumbnail; }
            set { thumbnail = value; }
        }

        /// <summary>
        /// Returns 1 when the URL answers 200 OK and 2 for any other status or any exception, so it
        /// never returns 0, which VideoBroken reads as not yet checked.
        /// </summary>
        private int LinkBroken(string url)
        {
            int exists = 2;

            try
            {
                HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
                request.Method = "HEAD";

                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    if (response.StatusCode == HttpStatusCode.OK) exists = 1;
                }
            }
            catch (Exception)
            {
                exists = 2;
            }

            return exists;
        }

        /// <summary>
        /// 0 means unchecked, 1 reachable, 2 not reachable; any nonzero value assigned through the
        /// setter skips the network probe.
        /// </summary>
        private int _broken = 0;
        public int VideoBroken
        {
            get
            {
                if (_broken == 0) { _broken = LinkBroken(this.thumbnail); }
                return _broken;
            }
            set { _broken = value; }
        }

        private int _year;
        public int Year
        {
            get
            {
                return _year;
            }
            set
            {
                _year = value;
            }
        }

        /// <summary>
        /// Holds category names only; MoviesDataBase links the Movie into each matching Category
        /// object separately.
        /// </summary>
        private ObservableCollection<string> _categories = new ObservableCollection<string>();
        public ObservableCollection<string> Categories
        {
            get
            {
                return this._categories;
            }
        }

        public void AddCategory(string name)
        {
            this.Categories.Add(name);
        }

        private bool _isYT;
        public bool isYT
        {
            get { return _isYT; }
            set { _isYT = value; }
        }
    }
}
