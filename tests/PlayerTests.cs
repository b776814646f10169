/*
 * Checks that VideoBroken asks with a HEAD request whether a movie's thumbnail exists, giving 1
 * when it does and 2 on a 404 or when nobody answers.
 */
using Free_Movies_Box.Model;
using Xunit;

namespace Free_Movies_Box.Tests
{
    public class PlayerTests
    {
        [Fact]
        public void VideoBrokenAsksTheThumbnailOnceAndStoresTheAnswer()
        {
            using (var server = new Server(r => r.HttpMethod == "HEAD" && r.Url.AbsolutePath == "/vi/ok/0.jpg" ? "" : null))
            {
                var ok = new Movie { Thumbnail = "http://img.youtube.com/vi/ok/0.jpg" };
                Assert.Equal(1, ok.VideoBroken);
                Assert.Equal(2, new Movie { Thumbnail = "http://img.youtube.com/vi/gone/0.jpg" }.VideoBroken);
                // The answer is kept per instance: this read adds no request, while a new Movie
                // made after the server closes asks again and gets 2.
                Assert.Equal(1, ok.VideoBroken);
                Assert.Equal(2, server.Requests);
            }
            Assert.Equal(2, new Movie { Thumbnail = "http://img.youtube.com/vi/ok/0.jpg" }.VideoBroken);
        }
    }
}
