/*
 * The model for one row of the application optimization list. It holds name and size, current and
 * new versions, rating text and score, install path, check state, and the operation and progress
 * state of an uninstall or update. It keeps a settable back reference to its owning
 * ApplicationOptimizationListView. It raises events for progress value changes, completion, a
 * stalled value and state display, plus an internal event for operation state changes. Setting
 * Text or Size also calls InitColumnOne, so those setters do more than store a value.
 */
using System;
using System.Collections.Generic;
using GDIControlLib.Controls;
using System.Drawing;
using GDIControlLib.Utilities;
using System.Windows.Forms;

namespace PriviZo.Plugin
{
    public partial class ApplicationOptimizationItem
    {
        /// <summary>
        /// These images are static, so all rows share one instance of each; having no initializer,
        /// each is null until assigned.
        /// </summary>
        public static Image CompleteStar;
        public static Image HalfStar;
        public static Image EmptyStar;
        public static Image UploadImage;
        public static Image DelImage;
        public static Image ShareImage;
        
        /// <summary>
        /// 应用操作状态边界列表
        /// </summary>
        private Dictionary<ApplicationOperationStates, ApplicationOperationBounds> operationBoundses;
        
        /// <summary>
        /// 未知评分文本
        /// </summary>
        private string unknowSoftRatingText = "#未知";

        /// <summary>
        /// 评分星的边界
        /// </summary>
        private ApplicationOperationBounds ratingStarsBounds = new ApplicationOperationBounds();
        /// <summary>
        /// Starts false and is exposed only through a getter, so code outside this class cannot
        /// switch it on.
        /// </summary>
        private bool isRatingShowText=false;
        private bool isChecked;
        private Image icon;
        /// <summary>
        /// Score exposes this field read-only, so it stays 0.0 until it is set inside the class.
        /// </summary>
        private double score;
        private string path;
        #region Add 20140910 v3.5
        /// <summary>
        /// 进度条进度改变触发事件
        /// </summary>
        public event EventHandler<ProgressValueEventArgs> ProgressValueChanged;
        /// <summary>
        /// 进度条进度显示结束触发事件
        /// </summary>
        public event EventHandler ProgressCompleted;
        /// <summary>
        /// 进度条进度10秒或者更多时间没有改变触发事件
        /// </summary>
        public event EventHandler ProgressValueNoneChangedCompleted;

        /// <summary>
        /// 进度条进度显示状态描述时触发的事件
        /// </summary>
        public event EventHandler ProgressStateDisplay;

        /// <summary>
        /// 进度条进度文字
        /// </summary>
        private string progressTip= "#正在卸载...";
        /// <summary>
        /// 进度条进度文字
        /// </summary>
        private string unInstallTip= "#正在卸载...";
        /// <summary>
        /// 进度条进度文字
        /// </summary>
        private string updateTip = "#正在升级...";
        /// <summary>
        /// 是否显示进度条进度
        /// </summary>
        private bool isShowProgressValueChanged;
        /// <summary>
        /// 文本
        /// </summary>
        private string text = "";
        /// <summary>
        /// 大小
        /// </summary>
        private string size = "";
        /// <summary>
        /// 当前版本号
        /// </summary>
        private string curVersion = "";
        /// <summary>
        /// 新版本号
        /// </summary>
        private string newVersion = "";
        /// <summary>
        /// 进度条进度
        /// </summary>
        private float progressValue;

        /// <summary>
        /// 是否显示进度条
        /// </summary>
        private bool isDisplayProgress=false;

        /// <summary>
        ///  进度条进度光标位置
        /// </summary>
        private int progressLightPosition=-1;

        /// <summary>
        /// Starts false and is read and written through IsDisplayUpdateAndIgnore.
        /// </summary>
        private bool isDisplayUpdateAndIgnore=false;

        /// <summary>
        /// 额外属性
        /// </summary>
        private object tag = new object();

        /// <summary>
        /// 当前操作状态改变时触发的事件
        /// </summary>
        internal event EventHandler OnCurOperStateChanged;
        /// <summary>
        /// 当前操作状态
        /// </summary>
        private ApplicationOperationStates curOperState = ApplicationOperationStates.NONE;
        /// <summary>
        /// 对应的列表控件
        /// </summary>
        private ApplicationOptimizationListView owner;

        /// <summary>
        /// 列表项
        /// </summary>
        private ImageListViewItem imageListViewItem;
        #endregion
        /// <summary>
        /// Initialised to a fresh object rather than null, so UpdateInfo does not return null
        /// unless a caller assigns null.
        /// </summary>
        private object updateInfo = new object();



        #region Properties
        public object UpdateInfo
        {
            get { return updateInfo; }
            set { updateInfo = value; }
        }

        public Dictionary<ApplicationOperationStates, ApplicationOperationBounds> OperationBoundses
        {
            // Returns the live dictionary, not a copy, so a caller that changes it changes this
            // item's own map.
            get { return operationBoundses; }
        }
        
        public string UnknowSoftRatingText
        {
            get { return unknowSoftRatingText; }
            set { unknowSoftRatingText = value; }
        }

        
        public bool IsRatingShowText
        {
            get { return isRatingShowText; }
        }
        /// <summary>
        /// An auto-property with its own hidden backing field; it starts false.
        /// </summary>
        public bool Checked
        {
            get;
            set;
        }
        public Image Icon
        {
            get;
            set;
        }
        /// <summary>
        /// Rating is free text and is kept apart from the numeric Score.
        /// </summary>
        public string Rating
        {
            get;
            set;
        }
        public string Ignore
        {
            get;
            set;
        }
        public string UpdateToolTip
        {
            // The getter is private: outside code can set this tooltip text but only this class
            // can read it. DelteToolTip and ShareToolTip work the same way.
            private get;
            set;
        }
        public string DelteToolTip
        {
            private get;
            set;
        }

        public string ShareToolTip
        {
            private get;
            set;
        }
        public string RatingStarsToolTip
        {
            // Reads and writes go through ratingStarsBounds, so this text and RatingStarsBounds
            // live on one ApplicationOperationBounds object.
            get { return ratingStarsBounds.Text; }
            set { ratingStarsBounds.Text = value; }
        }
        public Rectangle RatingStarsBounds
        {
            // Rectangle is a struct, so a caller that changes the returned value changes only a
            // copy; assign it back to move the stored bounds.
            get { return ratingStarsBounds.Bounds; }
            set { ratingStarsBounds.Bounds = value; }
        }
        /// <summary>
        /// 正在卸载...
        /// </summary>
        public string ProgressTip
        {
            // Starts with the same text as UnInstallTip, but it is a separate field, so changing
            // UnInstallTip does not change ProgressTip.
            get { return progressTip; }
            set { progressTip = value; }
        }
        
        /// <summary>
        /// 正在卸载...
        /// </summary>
        public string UnInstallTip
        {
            get { return unInstallTip; }
            set { unInstallTip = value; }
        }
        /// <summary>
        /// 正在升级...
        /// </summary>
        public string UpdateTip
        {
            get { return updateTip; }
            set { updateTip = value; }
        }
        public string Text
        {
            get { return text; }
            // Each assignment calls InitColumnOne after storing the value, even when the value is
            // unchanged, so setting both Text and Size runs it twice.
            set { text = value;InitColumnOne(); }
        }
        public string Size
        {
            get { return size; }
            set { size = value; InitColumnOne();}
        }
        public string CurVersion
        {
            get { return curVersion; }
            set { curVersion = value; }
        }
        public string NewVersion
        {
            get { return newVersion; }
            set { newVersion = value;}
        }
        public bool IsHaveNewVersion
        {
            get {
                // True for any non-empty string: "2.0" gives true, while null or "" gives false.
                // It does not compare against CurVersion, so a NewVersion equal to CurVersion
                // still counts as new.
                return !string.IsNullOrEmpty(NewVersion);
            }
        }
        public double Score
        {
            get { return score; }
        }
        public string Path
        {
            get { return path; }
            set { path = value; }
        }
        public bool IsShowProgressValueChanged
        {
            get { return isShowProgressValueChanged; }
            set { isShowProgressValueChanged = value; }
        }
        /// <summary>
        /// 进度条进度光标位置
        /// </summary>
        public int ProgressLightPosition
        {
            // Starts at -1 before any position is assigned.
            get { return progressLightPosition; }
            set { progressLightPosition = value; }
        }
        public float ProgressValue
        {
            // Read-only from outside; progressValue starts at 0.
            get { return progressValue; }
        }

        public object Tag
        {
            // Starts as a new object rather than null.
            get { return tag; }
            set { tag = value; }
        }

        /// <summary>
        /// 是否显示进度条
        /// </summary>
        public bool IsDisplayProgress
        {
            // isDisplayProgress starts false and has no public setter.
            get { return isDisplayProgress; }
        }

        public bool IsDisplayUpdateAndIgnore
        {
            get { return isDisplayUpdateAndIgnore; }
            set { isDisplayUpdateAndIgnore = value; }
        }

        /// <summary>
        /// 当前操作状态
        /// </summary>
        public ApplicationOperationStates CurOperState
        {
            // Starts at ApplicationOperationStates.NONE and is read-only from outside.
            get { return curOperState; }
        }

        /// <summary>
        /// 对应的列表控件
        /// </summary>
        public ApplicationOptimizationListView Owner
        {
            get { return owner; }
            // A settable back reference; nothing here checks that this item is actually among that
            // list's rows.
            set { owner = value; }
        }

        /// <summary>
        /// 列表项
        /// </summary>
        public ImageListViewItem ImageListViewItem
        {
            // Read-only; imageListViewItem has no initializer, so it is null until it is assigned
            // within the class.
            get { return imageListViewItem; }
        }

        #endregion

        #region Method
        /// <summary>
        /// The static constructor has an empty body, so the shared images keep their default null
        /// until something assigns them.
        /// </summary>
        static ApplicationOptimizationItem()
        {
            
        }
        /// <summary>
        /// The parameterless constructor sets nothing, so every field keeps its initializer value;
        /// for example, curOperState is NONE and progressLightPosition is -1.
        /// </summary>
        public ApplicationOptimizationItem()
        {

        }
        #endregion
    }
}
