/*
 * Event data for loading library items: the category, its data type string, how many apps it
 * holds, and a read-only directory path. Fields start at their defaults, null or zero. Everything
 * except the directory is set through property setters.
 */
using System;

namespace ApplicationPlugin
{
    /// <summary>
    /// 加载应用事件参数
    /// </summary>
    public class AppLibItemLoadEventArgs : EventArgs
    {
        private string mDirectory;
        private AppCategory mCategory;
        private string mDataType;
        private int mCategoryAppCount;

        public AppCategory Category
        {
            get { return mCategory; }
            set { mCategory = value; }
        }

        public string Directory
        {
            get { return mDirectory; }
        }

        public string DataType
        {
            get { return mDataType; }
            set { mDataType = value; }
        }

        public int CategoryAppCount
        {
            get { return mCategoryAppCount; }
            set { mCategoryAppCount = value; }
        }
    }
}
