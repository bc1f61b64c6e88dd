/*
 * Holds state for installing a helper app on the phone: the source package name, a background
 * install worker and an application service.
 */
using PriviZo.Portable.ADBCommon;
using System.ComponentModel;
using PriviZo.Portable;
using PriviZo.Portable.FWError;
using PriviZo.Misc;
using PriviZo.Utility;
using PriviZo.Framework;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 安装ADBA089,保证wifi功能
    /// </summary>
    public class InstallPandaspace
    {
        /// <summary>
        /// 安装源包名
        /// </summary>
        private string PandaSpace;
        /// <summary>
        /// Starts at -1, below any valid Android version code.
        /// </summary>
        private int currentVersionCode = -1;

        /// <summary>
        /// 安装线程
        /// </summary>
        private BackgroundWorker worker;
        private ApplicationService service;
    }
}
