using System.Net;

namespace Free_Movies_Box.Youtube
{
    public static class HttpHelper
    {
        /// <summary>
        /// Posts data to the URL and returns the reply's body, or null when the request fails.
        /// </summary>
        public static string RegisterFirstLaunch(string url, string data)
        {
            try
            {
                using (var webClient = new WebClient())
                {
                    return webClient.UploadString(url, data);
                }
            }
            catch (WebException)
            {
                return null;
            }
        }
    }
}
