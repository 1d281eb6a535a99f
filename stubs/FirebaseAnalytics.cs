// Stand-in for the Firebase Analytics SDK, which no registry serves for a Unity game: LogEvent writes
// the event on a line of its own where the real SDK would send it.
namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name)
        {
            System.Console.WriteLine("FirebaseAnalytics.LogEvent: " + name);
        }
    }
}
