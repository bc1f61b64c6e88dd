/*
 * Holds one process-wide IApplication set by Initialize; Application returns null until Initialize
 * runs, and each later call replaces it.
 */
namespace OblaLio
{
    public static class ApplicationManager
    {
        public static void Initialize(IApplication app)
        {
            ApplicationManager.app = app;
        }

        public static IApplication Application
        {
            get { return ApplicationManager.app; }
        }

        static IApplication app;
    }
}
