/*
 * Declares the rating provider's state: URLs for getting, submitting and listing all app ratings,
 * plus platform and firmware version strings. Also declares event data for an app install, which
 * fixes its ApplicationInfo at construction.
 */
using System;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 应用评分相关提供器
    /// </summary>
    public class AppGradeProvider
    {
        private string AppGetGradeUrl;
        private string AppSubmitGradeUrl;
        private string AppGetAllRating;
        /// <summary>
        /// 平台
        /// </summary>
        private string platform;
        /// <summary>
        /// 固件版本
        /// </summary>
        private string fwVersion;

    }

    /// <summary>
    /// 应用软件安装事件参数
    /// </summary>
    public class InstallApkEventArgs : EventArgs
    {
        /// <summary>
        /// 应用软件安装事件
        /// </summary>
        /// <param name="info"></param>
        public InstallApkEventArgs(ApplicationInfo info)
        {
            this.info = info;
        }
        /// <summary>
        /// Set only in the constructor, since Info has no setter.
        /// </summary>
        private ApplicationInfo info;

        /// <summary>
        /// 安装包信息
        /// </summary>
        public ApplicationInfo Info
        {
            get { return info; }
        }
    }
}
