/*
 * Cache configuration for hot-app data kept in two generations, latest and previous. Each
 * generation has a date string, an XML file path, a completion flag, a platform and a version, and
 * the entity also has a CacheHour count. The previous set's path and details stay on hand
 * alongside the latest set, whose completion flag may still be false.
 */
using System.Security.Cryptography;
using System.Timers;
using System.Xml.Serialization;

namespace PriviZo.Plugin
{
    public class AppHotConfigEntity
    {
        /// <summary>
        /// Dates are strings, so their format is whatever the writer used; parse them before
        /// comparing, because string order need not match date order.
        /// </summary>
        private string lastestDate;
        private string lastestXMLPath;
        /// <summary>
        /// Both completion flags start false, so a fresh entity reports neither generation as
        /// finished.
        /// </summary>
        private bool lastestUpdateComplete;
        private string lastestPlatform;
        private string lastestVersion;

        private string previousDate;
        private string previousXMLPath;
        private bool previousUpdateComplete;
        private string previousPlatform;
        private string previousVersion;


        /// <summary>
        /// CacheHour starts at 0, and no range is enforced, so a negative value is accepted.
        /// </summary>
        private int cacheHour;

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
        public int CacheHour
        {
            get { return cacheHour; }
            set { cacheHour = value; }
        }
    }
}
