/*
 * The same two-generation layout as the hot-app configuration: latest and previous, each with a
 * date, XML path, completion flag, platform and version, but with no cache-hour field. Every
 * property passes straight through to its field.
 */
using System.Xml.Serialization;

namespace PriviZo.Plugin
{
    public class AppSearchConfigEntity
    {
        /// <summary>
        /// All string fields start null, so LastestXMLPath is null until a writer sets it; check it
        /// before using it to open a file.
        /// </summary>
        private string lastestDate;
        private string lastestXMLPath;
        private bool lastestUpdateComplete;
        private string lastestPlatform;
        private string lastestVersion;

        private string previousDate;
        private string previousXMLPath;
        /// <summary>
        /// Starts false, so a new entity reports the previous generation as not finished.
        /// </summary>
        private bool previousUpdateComplete;
        private string previousPlatform;
        private string previousVersion;

        public string LastestDate
        {
            get { return lastestDate; }
            set { lastestDate = value; }
        }
        public string LastestXMLPath
        {
            get { return lastestXMLPath; }
            set { lastestXMLPath = value; }
        }
        public bool LastestUpdateComplete
        {
            get { return lastestUpdateComplete; }
            set { lastestUpdateComplete = value; }
        }
        public string LastestPlatform
        {
            get { return lastestPlatform; }
            set { lastestPlatform = value; }
        }
        public string LastestVersion
        {
            get { return lastestVersion; }
            set { lastestVersion = value; }
        }
        public string PreviousDate
        {
            get { return previousDate; }
            set { previousDate = value; }
        }
        public string PreviousXMLPath
        {
            get { return previousXMLPath; }
            set { previousXMLPath = value; }
        }
        public bool PreviousUpdateComplete
        {
            get { return previousUpdateComplete; }
            set { previousUpdateComplete = value; }
        }
        public string PreviousPlatform
        {
            get { return previousPlatform; }
            set { previousPlatform = value; }
        }
        public string PreviousVersion
        {
            get { return previousVersion; }
            set { previousVersion = value; }
        }
    }
}
