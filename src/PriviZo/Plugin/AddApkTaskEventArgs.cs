/*
 * Event data that carries one ApkInstallTask; the constructor sets it and the get-only APKTask
 * property reads it back.
 */
using System;

namespace PriviZo.Plugin
{
    public partial class AddApkTaskEventArgs : EventArgs
    {

        /// <summary>
        /// 添加APK事件的事件参数
        /// </summary>
        /// <param name="task"></param>
        public AddApkTaskEventArgs(ApkInstallTask task)
        {
            apkTask = task; 
        }

        /// <summary>
        /// 任务
        /// </summary>
        public ApkInstallTask APKTask
        {
            get { return apkTask; }
        }
    }
}
