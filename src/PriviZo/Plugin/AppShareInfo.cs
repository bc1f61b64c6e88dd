/*
 * Holds the data for sharing one app: identifier, version, name, description, a list of screenshot
 * strings, a share URL, an icon path, the loaded icon image and the target platform name. It is a
 * plain data holder, and every property stores and returns its field without checks.
 */
using System;
using System.Data.Odbc;



using System.Drawing;
using System.Collections.Generic;



namespace PriviZo.Plugin
{
    //分享信息类
    public class AppShareInfo
    {
        #region fileds

        private string identify;
        private string version;
        private string name;
        private string describe;
        /// <summary>
        /// Starts as an empty list so callers can add screenshots without creating one.
        /// ScreenShotList returns this same list, so additions made through the getter change this
        /// object's data.
        /// </summary>
        private List<string> screenShotList = new List<string>();
        private string shareUrl;
        /// <summary>
        /// AppIconPath and Icon are independent: setting one does not load or update the other.
        /// </summary>
        private string appIconPath;
        private Image icon;
        private string sharePlatform;


        #endregion

        #region Properties

        public string Identify
        {
            get { return identify; }
            set { identify = value; }
        }
        public string Version
        {
            get { return version; }
            set { version = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Describe
        {
            get { return describe; }
            set { describe = value; }
        }
        public string ShareUrl
        {
            get { return shareUrl; }
            set { shareUrl = value; }
        }
        public List<string> ScreenShotList
        {
            get { return screenShotList; }
            set { screenShotList = value; }
        }
        public string AppIconPath
        {
            get { return appIconPath; }
            set { appIconPath = value; }
        }
        public Image Icon
        {
            get { return icon; }
            set { icon = value; }
        }
        public string SharePlatform
        {
            get{ return sharePlatform; }
            set{ sharePlatform = value; }
        }
        #endregion
    }
}
