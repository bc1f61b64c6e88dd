/*
 * Data shapes for app categories: AppCategories wraps a list of AppCategory, and each AppCategory
 * has a name, a display title, a system flag and a list of strings placing apps in it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ApplicationPlugin
{
    /// <summary>
    /// 分类类
    /// </summary>    
    public class AppCategories
    {
        #region fields

        private List<AppCategory> mCategories;

        #endregion

        #region properties

        /// <summary>
        /// 分类集合
        /// </summary>
        public List<AppCategory> Categories
        {
            // Set-only: a list can be assigned, but it cannot be read back through this property.
            set { mCategories = value; }
        }

        #endregion
    }

    /// <summary>
    /// 分类类
    /// </summary>
    public class AppCategory
    {
        #region fields

        /// <summary>
        /// 分类名字
        /// </summary>
        private string mName;
        /// <summary>
        /// 显示的格式化的分类名
        /// </summary>
        private string mTitle;
        /// <summary>
        /// 是否为系统自带分类
        /// </summary>
        private bool mIsSystem;
        /// <summary>
        /// 应用所在位置列表,格式为
        /// 应用名:优先级 0为最高 500以上基本为系统
        /// </summary>
        private List<string> mAppLocation;

        #endregion

        #region properties       

        /// <summary>
        /// 分类名字
        /// </summary>
        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        /// <summary>
        /// 显示的格式化的分类名
        /// </summary>
        public string Title
        {
            // Title and Name are independent strings; setting one does not derive the other.
            get { return mTitle; }
            set { mTitle = value; }
        }

        /// <summary>
        /// 是否为系统自带分类
        /// </summary>
        public bool IsSystem
        {
            get { return mIsSystem; }
            set { mIsSystem = value; }
        }

        /// <summary>
        /// 应用所在位置列表
        /// </summary>
        public List<string> AppLocation
        {
            // Also set-only. The assigned list is kept by reference, so later changes the caller
            // makes to that list show up in mAppLocation.
            set { mAppLocation = value; }
        }
        #endregion
    }
}
