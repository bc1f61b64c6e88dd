/*
 * Holds search suggestions and a search config for app search, downloaded in the background. The
 * worker's DoWork handler calls UpdateAppSearchData on the worker thread. Results are exposed
 * read-only through Data, ConfigInfo and DownSuccess. An event is declared for data changes, and
 * its AppSearchDataEventArgs carries the suggestions and, optionally, the local path of a
 * downloaded config.
 */
using System;
using PriviZo.Plugin;
using System.ComponentModel;
using System.Windows.Forms;
using PriviZo.Portable;
using PriviZo.Utility;
using PriviZo.Misc;
using PriviZo.Framework;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 应用查询数据提供器
    /// </summary>
    public partial class AppSearchProvider
    {
        private AutoCompleteStringCollection data;
        /// <summary>
        /// 紧张查询config数据
        /// </summary>
        private AppSearchConfigEntity configInfo;

        private BackgroundWorker worker;
        /// <summary>
        /// 从管理工具下载的config文件路径
        /// </summary>
        private string updateConfogPath;
        /// <summary>
        /// 平台
        /// </summary>
        private string platform;
        /// <summary>
        /// 紧张查询url
        /// </summary>
        private string searchUrl;
        /// <summary>
        /// 固件版本
        /// </summary>
        private string fwVersion;
        /// <summary>
        /// 紧张查询配置文件路径
        /// </summary>
        private string folder;

        /// <summary>
        /// 判断是否下载成功
        /// </summary>
        private bool downSuccess = false;
        
        /// <summary>
        /// 紧张查询下载自动提示信息
        /// </summary>
        public AutoCompleteStringCollection Data
        {
            get { return data; }
        }
        /// <summary>
        /// 紧张查询数据信息
        /// </summary>
        public AppSearchConfigEntity ConfigInfo
        {
            get { return configInfo; }
        }


        /// <summary>
        /// Callers can only read this flag. It stays false until code of this class sets it.
        /// </summary>
        public bool DownSuccess
        {
            get { return downSuccess; }
        }

        /// <summary>
        /// 紧张查询数据改变事件
        /// </summary>
        public event EventHandler<AppSearchDataEventArgs> OnSearchDataChangedHandler;

        /// <summary>
        /// 下载数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // DoWork runs on a thread-pool thread, not the UI thread. Anything UpdateAppSearchData
            // touches that belongs to a form must be passed back to the UI thread.
            UpdateAppSearchData();
        }
    }

    /// <summary>
    /// 应用搜索数据刷新
    /// </summary>
    public class AppSearchDataEventArgs : EventArgs
    {
        /// <summary>
        /// 自动提示
        /// </summary>
        private AutoCompleteStringCollection data;

        /// <summary>
        /// 应用搜索数据刷新
        /// </summary>
        /// <param name="data">自动提示item信息</param>
        public AppSearchDataEventArgs(AutoCompleteStringCollection data)
        {
            // Leaves the config path null. Use the two-argument constructor or the setter to
            // supply it.
            this.data = data;
        }
        /// <summary>
        /// Can be set after construction, unlike Data, which only a constructor sets.
        /// </summary>
        private string configlocalXMLPath;
        /// <summary>
        /// 应用搜索数据刷新
        /// </summary>
        /// <param name="data">自动提示item信息</param>
        public AppSearchDataEventArgs(AutoCompleteStringCollection data, string localXMLPath)
        {
            this.data = data;
            configlocalXMLPath = localXMLPath;
        }
        /// <summary>
        /// 自动提示
        /// </summary>
        public AutoCompleteStringCollection Data
        {
            get { return data; }
        }
        /// <summary>
        /// 紧张查询下载的  config 文件
        /// </summary>
        public string ConfigLocalXMLPath
        {
            get { return configlocalXMLPath; }
            set { configlocalXMLPath = value; }
        }
    }
}
