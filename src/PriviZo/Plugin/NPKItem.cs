/*
 * Describes one package inside a bundle: its file name, item name, path, and a string-to-string
 * map of upload data.
 */
using System.Collections.Generic;

namespace PriviZo.Plugin
{
    public class NPKItem
    {
        private string apkFileName;
        private string itemName;
        private string apkPath;
        /// <summary>
        /// Starts as an empty dictionary so callers can add entries at once; the setter may replace
        /// it with another dictionary, including null.
        /// </summary>
        private Dictionary<string, string> upLoadData = new Dictionary<string, string>();
        public string APKFileName
        {
            get { return apkFileName; }
            set { apkFileName = value; }
        }
        public string ItemName
        {
            get { return itemName; }
            set { itemName = value; }
        }
        public string APKPath
        {
            get { return apkPath; }
            set { apkPath = value; }
        }
        public Dictionary<string, string> UpLoadData
        {
            get { return upLoadData; }
            set { upLoadData = value; }
        }
    }

}
