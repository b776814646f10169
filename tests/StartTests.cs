/*
 * Checks the start-up pieces: the first-launch report posted to the counter server, the
 * first-launch flag in the registry, and the updater program beside the program.
 */
using System;
using System.IO;
using Free_Movies_Box.Model;
using Free_Movies_Box.Tool;
using Free_Movies_Box.Youtube;
using Xunit;

namespace Free_Movies_Box.Tests
{
    public class StartTests
    {
        private const string CounterUrl = "http://app-host.example/counter/increase.php";

        [Fact]
        public void FirstLaunchReportReturnsTheCounterReplyOrNullWhenNobodyAnswers()
        {
            using (new Server(r => r.HttpMethod == "POST" && r.Url.AbsolutePath == "/counter/increase.php" ? "1" : null))
            {
                Assert.Equal("1", HttpHelper.RegisterFirstLaunch(CounterUrl, ""));
            }
            // With the listener closed, nothing answers at the proxy port, so the failed post
            // comes back as null.
            Assert.Null(HttpHelper.RegisterFirstLaunch(CounterUrl, ""));
        }

        [Fact]
        public void FirstLaunchFlagReadsBackUnderAnotherCase()
        {
            RegistryTools.Write("RegisterFirstLaunch", true);
            // Registry value names ignore case, so the lowercase name still finds the flag.
            Assert.True(Convert.ToBoolean(RegistryTools.Read("registerfirstlaunch")));
        }

        [Fact]
        public void UpdaterStandsBesideTheProgram()
        {
            string applicationPath = Path.GetDirectoryName(new Uri(typeof(Movie).Assembly.CodeBase).LocalPath);
            Assert.True(File.Exists(Path.Combine(applicationPath, "UpdateApp.exe")));
        }
    }
}
