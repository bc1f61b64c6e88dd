/*
 * A mutable record for one app entry, passed between the app list, the uninstall queue and
 * resolvers. It holds identity (Id and package name), display data (name, version, summary, icon),
 * the local package path and a data path. It also holds a set of boolean flags that describe how
 * an install or update should be handled. Every property is a plain pass-through to its field,
 * with no validation and no change notification, so any value including null is accepted.
 */
using System;
using System.Drawing;

namespace PriviZo.Plugin
{
    /// <summary>
    /// application list item info
    /// </summary>
    public class ApplicationInfo
    {
        #region Filed
        /// <summary>
        /// id
        /// </summary>
        private string id;

        /// <summary>
        /// app name
        /// </summary>
        private string appName;

        /// <summary>
        /// secure help
        /// </summary>
        private string secure;

        /// <summary>
        /// app version number
        /// </summary>
        private string version;

        /// <summary>
        /// app summary
        /// </summary>
        private string summary;

        /// <summary>
        /// is form web
        /// </summary>
        private bool isFormWeb;

        /// <summary>
        /// is installing app
        /// </summary>
        private bool installing;

        /// <summary>
        /// app icon
        /// </summary>
        private Image icon;

        /// <summary>
        /// app location file path 
        /// </summary>
        private string localFilePath;
        /// <summary>
        /// package name
        /// </summary>
        private string packageName;
        /// <summary>
        /// is update
        /// </summary>
        private bool isUpdate;
        /// <summary>
        /// 操作完成后是否需要重启手机否则不需要重启手机
        /// </summary>
        private bool autorestart;

        /// <summary>
        /// is exists app have installed
        /// </summary>
        private bool alreadyExists;

        /// <summary>
        /// 更新的app是否不兼容当前手机版本
        /// </summary>
        private bool updateIncompatible;

        /// <summary>
        /// 等待连接wifi完成
        /// </summary>
        private bool wifiWaitForm;

        /// <summary>
        /// 应用替换protected data data路径
        /// </summary>
        private string appDataLocalPath;

        /// <summary>
        /// 如果是更新应用的时候出现应用权限变大，这个时候先取消操作标志
        /// </summary>
        private bool dangerPermissionCancel;

        /// <summary>
        /// TV的时候该APK是否来自任务页面上的任务安装
        /// </summary>
        private bool isFromTaskPage;
        /// <summary>
        /// 额外参数，不要存储实体
        /// </summary>
        private object mTag = null;
        #endregion

        #region Propertires

        /// <summary>
        /// id
        /// </summary>
        public string Id
        {
            // Id is returned exactly as stored and starts null; nothing here keeps it in step with
            // PackageName.
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// app name
        /// </summary>
        public string AppName
        {
            get { return appName; }
            set { appName = value; }
        }

        /// <summary>
        /// secure help
        /// </summary>
        public string Secure
        {
            // Secure is free text; it starts null, and any string, including an empty one, is
            // accepted.
            get { return secure; }
            set { secure = value; }
        }

        /// <summary>
        /// app version number
        /// </summary>
        public string Version
        {
            // Stored as text, so an ordinal string comparison misorders versions: "10.0" sorts
            // before "9.0". Parse versions into numbers before comparing them.
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        /// app summary
        /// </summary>
        public string Summary
        {
            get { return summary; }
            set { summary = value; }
        }

        /// <summary>
        /// is from web
        /// </summary>
        public bool IsFormWeb
        {
            // A plain bool, so a new instance reads false until it is set.
            get { return isFormWeb; }
            set { isFormWeb = value; }
        }

        /// <summary>
        /// is installing app
        /// </summary>
        public bool Installing
        {
            // Installing only records state; setting it does not start or stop anything in this
            // class.
            get { return installing; }
            set { installing = value; }
        }

        /// <summary>
        /// app icon
        /// </summary>
        public Image Icon
        {
            // Keeps the Image reference it is given without copying or disposing it, so the code
            // that created the image remains responsible for its lifetime.
            get { return icon; }
            set { icon = value; }
        }

        /// <summary>
        /// app location file path 
        /// </summary>
        public string LocalFilePath
        {
            // There is no existence check; the path is kept as given and may point at a file that
            // is later moved or deleted.
            get { return localFilePath; }
            set { localFilePath = value; }
        }

        /// <summary>
        /// packageName
        /// </summary>
        public string PackageName
        {
            get { return packageName; }
            set { packageName = value; }
        }
        /// <summary>
        /// 更新操作
        /// </summary>
        public bool IsUpdate
        {
            get { return isUpdate; }
            set { isUpdate = value; }
        }
        public bool AutoRestart
        {
            // AutoRestart wraps the autorestart field and, like the other flags, starts false.
            get { return autorestart; }
            set { autorestart = value; }
        }
        /// <summary>
        /// 已经存在同签名不同版本的应用
        /// </summary>
        public bool AlreadyExists
        {
            get { return alreadyExists; }
            set { alreadyExists = value; }
        }

        /// <summary>
        /// 更新不兼容当前平台
        /// </summary>
        public bool UpdateIncompatible
        {
            get { return updateIncompatible; }
            set { updateIncompatible = value; }
        }

        /// <summary>
        /// 等待连接wifi
        /// </summary>
        public bool WifiWaitForm
        {
            get { return wifiWaitForm; }
            set { wifiWaitForm = value; }
        }

        /// <summary>
        /// 应用替换protected data data路径
        /// </summary>
        public string AppDataLocalPath
        {
            // AppDataLocalPath is separate from LocalFilePath, and each must be set on its own.
            get { return appDataLocalPath; }
            set { appDataLocalPath = value; }
        }

        /// <summary>
        /// 如果是更新应用的时候出现应用权限变大，这个时候先取消操作标志
        /// </summary>
        public bool DangerPermissionCancel
        {
            get { return dangerPermissionCancel; }
            set { dangerPermissionCancel = value; }
        }

        /// <summary>
        /// TV的时候该APK是否来自任务页面上的任务安装
        /// </summary>
        public bool IsFromTaskPage
        {
            get { return isFromTaskPage; }
            set { isFromTaskPage = value; }
        }

        /// <summary>
        /// 额外参数，不要存储实体
        /// </summary>
        public object Tag
        {
            // An untyped slot: reading it back needs a cast, so (string)info.Tag throws
            // InvalidCastException when an int was stored.
            get { return mTag; }
            set { mTag = value; }
        }
        #endregion
    }
}
