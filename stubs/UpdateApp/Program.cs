// Stand-in for the outside updater program that Free Movies Box starts from its own folder.
// The real updater can't be had here: this one takes the five arguments MainWindow passes
// and exits without updating anything.
namespace UpdateApp
{
    public static class Program
    {
        public static void Main(string[] args)
        {
        }
    }
}
