/*
 * Holds the hot-app cache configuration and a BackgroundWorker whose work handler refreshes
 * hot-app data from the web away from the calling thread. When the work ends, the completion
 * handler only writes one line to the console.
 */
using System;
using System.Data.SqlServerCe;
using ndUtility.UtilityMethod;
using GetResponse;
using System.Timers;
using GDIControlLib.Controls;
using System.ComponentModel;

namespace PriviZo.Plugin
{
    public partial class AppHotProvider
    {
        #region fields

        private AppHotConfigEntity configInfo;

        private string platform;

        private string folder;

        private string updateConfogPath;

        private BackgroundWorker worker = null;
        #endregion
        #region properties

        public AppHotConfigEntity AppHotConfigInfo
        {
            get { return configInfo; }
        }
        #endregion

        #region EventHandle
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Console.WriteLine("UpdateAppHotDataFromWeb complete !");
        }

        /// <summary>
        /// BackgroundWorker runs this on a thread-pool thread, so UpdateAppHotDataFromWeb must not
        /// touch Windows Forms controls directly.
        /// </summary>
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            this.UpdateAppHotDataFromWeb();
        }
        #endregion
    }
}
