/*
 * Holds a first-in, first-out queue of ApplicationInfo entries for uninstalling, plus flags
 * describing the run: running, uninstall activity started, install begun, cancel and delete
 * requests, and a pause for the user. Callers enqueue with Add, clear with RemoveAll, and read
 * Count or the queue itself through QueueAPK. The two events report activity start and uninstall
 * progress.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using PriviZo.ApplicationManager;
using System.ComponentModel;
using ndUtility.UtilityMethod;

namespace PriviZo.Plugin
{
    public class APKUninstall
    {
        #region FiledRegion
        private ApplicationService service;
        /// <summary>
        /// Queue order is processing order, so the first app added is the first dequeued.
        /// Duplicates are not filtered, so adding the same ApplicationInfo twice queues it twice.
        /// </summary>
        private Queue<ApplicationInfo> apps;
        private BackgroundWorker worker = null;
        private ApplicationInfo currentInstallApk = null;
        private bool isRuning = false;
        private bool startUninstallActivity = false;
        private bool beginInstall = false;
        private bool deleteing_APK = false;
        private bool isCancel = false;
        private bool isPauseWaitforUser = false;
        private ApplicationInfo alreadyExistsAPK = null;
        #endregion

        #region EventsRegion
        public event EventHandler<RunWorkerCompletedEventArgs> OnAppStartUnInstallActivity;
        public event EventHandler<ProgressChangedEventArgs> OnAPKUnInstall;
        #endregion
        #region MethodRegion
        public void Add(ApplicationInfo app)
        {
            apps.Enqueue(app);
        }

        public void RemoveAll()
        {
            // Clears only the pending entries; CurrentInstallApk and the state flags keep their
            // values.
            apps.Clear();
        }
        #endregion
        #region PropertiesRegion
        public bool IsRuning
        {
            get { return isRuning; }
        }
        public int Count
        {
            get { return apps.Count; }
        }
        public ApplicationInfo CurrentInstallApk
        {
            get { return currentInstallApk; }
        }

        public bool StartUninstallActivity
        {
            get { return startUninstallActivity; }
        }

        /// <summary>
        /// IsCancel and Deleteing_APK are write-only: callers can raise these flags but cannot read
        /// them back through the properties.
        /// </summary>
        public bool IsCancel
        {
            set { this.isCancel = value; }
        }
        public ApplicationInfo AlreadyExsitApk
        {
            get { return alreadyExistsAPK; }
        }

        public bool BeginInstall
        {
            get { return beginInstall; }
            set { beginInstall = value; }
        }

        public bool Deleteing_APK
        {
            set { this.deleteing_APK = value; }
        }

        /// <summary>
        /// Returns the live queue, not a copy, so enqueuing or dequeuing through it changes what
        /// Count reports.
        /// </summary>
        public Queue<ApplicationInfo> QueueAPK
        {
            get { return apps; }
        }
        #endregion
    }
}
