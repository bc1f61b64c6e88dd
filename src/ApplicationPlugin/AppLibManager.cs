/*
 * Keeps the app library and its categories, and gives entry points that hand off to shared
 * overloads. Load passes false as its second argument, and InsertToCategory and RemoveFromCategory
 * both call ModifyCategory, differing only in the true or false flag. Callers reach the library
 * and category collections through Libraries and Categories. These read and replace the backing
 * fields directly, with no copy and no notification.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using PriviZo;
using PriviZo.Packaging;
using PriviZo.Portable.Helpers;
using PriviZo.Portable.FWError;
using PriviZo.Portable.ADBCommon;
using PriviZo.Serialization;
using PriviZo.Serialization.AndroidDevice;
using PriviZo.Utility;
using PriviZo.Misc;

namespace ApplicationPlugin
{
    public partial class AppLibManager : IDisposable
    {
        /// <summary>
        /// Per-instance lock. It is private and readonly, so outside code cannot lock on it and it
        /// cannot be swapped while held.
        /// </summary>
        private readonly object locker = new object();
        /// <summary>
        /// Name of the default category. The field is readonly, so the name is fixed per instance
        /// after construction.
        /// </summary>
        public readonly string DefaultCategoryName = "默认分类";
        /// <summary>
        /// Starts as an empty list rather than null.
        /// </summary>
        private List<string> mDownloadPackageList = new List<string>();

        #region 元素
        private string mConfigPath;

        public string DownloadPackage;
        public string DefaultDownloadPackage;

        /// <summary>
        /// 应用路径
        /// </summary>
        private string AppLibFile { get; }

        /// <summary>
        /// 应用分类文件路径
        /// </summary>
        private string AppCategoryFile { get; }

        /// <summary>
        /// 应用列表加载
        /// </summary>
        private BackgroundWorker mLibWorker;

        /// <summary>
        /// 应用分类加载
        /// </summary>
        private BackgroundWorker mCateWorker;

        /// <summary>
        /// 应用列表
        /// </summary>
        private AppLibraries mAppLibraries;


        /// <summary>
        /// 应用分类
        /// </summary>
        private AppCategories mCategories;

        /// <summary>
        /// 应用列表
        /// </summary>
        public AppLibraries Libraries
        {
            get { return mAppLibraries; }
            set { mAppLibraries = value; }
        }

        /// <summary>
        /// 应用分类
        /// </summary>
        public AppCategories Categories
        {
            get { return mCategories; }
            set { mCategories = value; }
        }


        /// <summary>
        /// 加载标志
        /// </summary>
        private Dictionary<string, bool> mFlagList;

        /// <summary>
        /// Maps a string key to an int count. It is not created at declaration, so it stays null
        /// until some code assigns it.
        /// </summary>
        private Dictionary<string, int> mAppCount;


        /// <summary>
        /// 解析任务
        /// </summary>
        private ApkAnalysis mApkAnalysis;

        /// <summary>
        /// Starts false, the bool default.
        /// </summary>
        private bool mIsConfigLoaded;
        #endregion

        #region  加载应用事件

        // 加载应用列表
        public event EventHandler<AppLibItemLoadEventArgs> LoadItem;
        #endregion

        #region 加载配置文件完成

        // 加载配置文件完成（包括应用列表和分类）
        public event EventHandler ConfigLoaded;
        #endregion
        public void Load(string dataType)
        {
            Load(dataType, false);
        }

        /// <summary>
        /// 将一组应用添加到应用组中
        /// </summary>
        /// <param name="category"></param>
        /// <param name="list"></param>
        public bool InsertToCategory(AppCategory category, string[] list)
        {
            return ModifyCategory(category, list, true);
        }

        /// <summary>
        /// 将一组应用从应用组中移除
        /// </summary>
        /// <param name="category"></param>
        /// <param name="list"></param>
        public bool RemoveFromCategory(AppCategory category, string[] list)
        {
            return ModifyCategory(category, list, false);
        }

    }
}
