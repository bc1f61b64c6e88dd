/*
 * Event data for a version conflict on one package. It carries the package name, the full path of
 * the install file, the local and remote versions, and a DoNotBother flag that handlers may write.
 */
using System;

namespace PriviZo.Plugin
{
    public class ConflictEventArgs : EventArgs
    {
        #region Fields
        /// <summary>
        /// 是否不在提示
        /// </summary>
        private bool doNotBother = false;

        /// <summary>
        /// 本地版本
        /// </summary>
        private string localVersion;
        /// <summary>
        /// App包名
        /// </summary>
        private string packageName;
        /// <summary>
        /// 安装包全路径
        /// </summary>
        private string fileName;
        /// <summary>
        /// 远程版本
        /// </summary>
        private string remoteVersion;
        #endregion

        #region Properties
        public string PackageName
        {
            get { return packageName; }
            set { packageName = value; }
        }
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
        public string RemoteVersion
        {
            get { return remoteVersion; }
            set { remoteVersion = value; }
        }
        /// <summary>
        /// Both versions are plain strings; this class holds no comparison logic between them.
        /// </summary>
        public string LocalVersion
        {
            get { return localVersion; }
            set { localVersion = value; }
        }
        /// <summary>
        /// Read-write and starts false, so a handler that sets it passes its answer back to the
        /// code that raised the event through the same args object.
        /// </summary>
        public bool DoNotBother
        {
            get{return doNotBother;}
            set{doNotBother =value;}
        }
        #endregion
    }

}
