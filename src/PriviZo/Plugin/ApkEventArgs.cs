/*
 * Event argument types for install prompts: permission confirmation, an app that already exists,
 * and reinstall. Each carries a nullable Cancel flag that starts null. A handler can leave it
 * unset, set it true or set it false, and the code raising the event can tell those three outcomes
 * apart.
 */
using System;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 应用权限事件参数
    /// </summary>
    public class ApkPermissionEventArgs : EventArgs
    {
        private Nullable<bool> cancel;
        private bool isUpdate;

        public Nullable<bool> Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }

        public bool IsUpdate
        {
            get { return isUpdate; }
        }
    }

    /// <summary>
    /// 应用已存在事件参数
    /// </summary>
    public class ApkExistEventArgs : EventArgs
    {
        private ApplicationInfo info;
        private Nullable<bool> cancel;

        public ApplicationInfo Info
        {
            get { return info; }
        }

        public Nullable<bool> Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }

        /// <summary>
        /// The only way to set Info. The property has no setter, so the app info cannot change
        /// after construction.
        /// </summary>
        public ApkExistEventArgs(ApplicationInfo info)
        {
            this.info = info;
        }
    }

    /// <summary>
    /// 应用重新安装事件参数
    /// </summary>
    public class ApkReInstallEventArgs : EventArgs
    {
        private ApplicationInfo info;
        private Nullable<bool> cancel;

        public ApplicationInfo Info
        {
            get { return info; }
        }

        public Nullable<bool> Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
    }
}
