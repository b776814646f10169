/*
 * Turns a bound value into an image for WPF display. Convert treats the value's string form as a
 * URI and first probes it with an HTTP HEAD request through LinkBroken. It loads a BitmapImage
 * only when that probe answers 200 OK. A null value, any other status or any exception yields the
 * embedded unavailable picture instead. The probe runs synchronously inside Convert, so each
 * conversion waits on the network.
 */
using System;
using System.Globalization;
using System.Net;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Windows.Markup;
using System.IO;

namespace Free_Movies_Box.Model
{
    public class ImgConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                if (!LinkBroken(value.ToString()))
                {
                    BitmapImage simg = new BitmapImage();
                    simg.BeginInit();
                    simg.UriSource = new Uri(value.ToString(), UriKind.RelativeOrAbsolute);
                    simg.EndInit();
                    return simg;
                }
                else
                {
                    return GetUnavailableImage();
                }
            }
            else
            {
                return GetUnavailableImage();
            }
        }

        /// <summary>
        /// Builds the fallback picture from a pack URI into the application assembly; the Image
        /// element only serves to hold the converted source.
        /// </summary>
        private ImageSource GetUnavailableImage()
        {
            Image unavailableImage = new Image();
            ImageSourceConverter c = new ImageSourceConverter();
            unavailableImage.SetValue(Image.SourceProperty, c.ConvertFromString("pack://application:,,,/Free Movies Box;component/images/unavailable.jpg"));
            return unavailableImage.Source;
        }

        /// <summary>
        /// Returns true for any status other than 200, and also when any exception is thrown, such
        /// as a timeout, an unreachable host, or a string that does not yield an HttpWebRequest.
        /// </summary>
        private bool LinkBroken(string url)
        {
            bool broken;

            try
            {
                HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
                request.Method = "HEAD";

                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    broken = response.StatusCode != HttpStatusCode.OK;
                }
            }
            catch (Exception)
            {
                broken = true;
            }

            return broken;
        }


        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
