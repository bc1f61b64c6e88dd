/*
 * Declares an internal class with a static lock shared by all instances.
 */
namespace ApplicationPlugin
{
    internal class ApkAnalysis
    {
        private static readonly object locker = new object();
    }
}
