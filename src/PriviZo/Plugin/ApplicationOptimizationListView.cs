/*
 * An ImageListView subclass that shows application rows with configurable odd, even, selected and
 * button colours, checkboxes and full-row selection. It keeps the row models in appOptItems.
 * Separate click events fire for a row's rating, update, ignore, delete and share areas, and each
 * carries the clicked ApplicationOptimizationItem. The base header checkbox backs AllChecked. A
 * single ToolTip is cleared at construction and can be hidden through HideToolTip.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using GDIControlLib.Controls;
using GDIControlLib.Utilities;
using GDIControlLib.Skins;
using ndUtility.UtilityMethod;
using System.Runtime.InteropServices;

namespace PriviZo.Plugin
{
    public partial class ApplicationOptimizationListView : ImageListView
    {
        #region Nested types

        /// <summary>
        /// Sequential layout keeps the fields in declared order, so the struct can be read from a
        /// Win32 WM_NOTIFY header: sender window handle, sender id, then the notification code.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct NMHDR
        {
            public IntPtr hwndFrom;
            public IntPtr idFrom;
            public int code;
        }
        
        /// <summary>
        /// Column indices from 0 (name and size) to 4 (operations). The numbers are explicit, so
        /// reordering the members does not change them.
        /// </summary>
        private enum ColumnType
        {
            /// <summary>
            /// 软件名称和大小
            /// </summary>
            NameAndSize = 0,
            /// <summary>
            /// 版本号
            /// </summary>
            Version = 1,
            /// <summary>
            /// 评分
            /// </summary>
            Rating = 2,
            /// <summary>
            /// 安装路径
            /// </summary>
            Path = 3,
            /// <summary>
            /// 操作列（更新，进度条，忽略，删除）
            /// </summary>
            Operation = 4
        }
        #endregion
        #region Events
        public event EventHandler<AppOptItemMouseClickEvenArgs> OnApplicationItemRatingMouseClick;
        public event EventHandler<AppOptItemMouseClickEvenArgs> OnApplicationItemUpdateMouseClick;
        public event EventHandler<AppOptItemMouseClickEvenArgs> OnApplicationItemIgnoreMouseClick;
        public event EventHandler<AppOptItemMouseClickEvenArgs> OnApplicationItemDeleteMouseClick;
        /// <summary>
        /// 分享按钮
        /// </summary>
        public event EventHandler<AppOptItemMouseClickEvenArgs> OnApplicationItemShareMouseClick;
        #endregion
        #region Fields
        private ToolTip toolTip = new ToolTip();
        /// <summary>
        /// Ten pixels on every side.
        /// </summary>
        private Padding paddingApplictionItem = new Padding(10);
        private ProgressBarSkin mProgressBarSkin = new ProgressBarSkin();
        private List<ApplicationOptimizationItem> appOptItems = new List<ApplicationOptimizationItem>();
        private Color oddLineColor = Color.White;
        private Color evenLineColor = Color.FromArgb(232, 245, 254);
        private Color selectedColor = Color.FromArgb(182, 204, 254);
        private Color buttonColor = Color.FromArgb(1, 109, 155);
        
        /// <summary>
        /// 鼠标不在进度条里面
        /// </summary>
        private int oldRow = -1;
        /// <summary>
        /// 鼠标不在评分星之间
        /// </summary>
        private int inRatingStarsRow = -1;
        #endregion
        #region Properties

        /// <summary>
        /// 全选
        /// </summary>
        public bool AllChecked
        {
            // Reads and writes the base control's header checkbox directly, so AllChecked and the
            // header box cannot disagree.
            get { return this.HeaderCheckBox.Checked; }
            set{ base.HeaderCheckBox.Checked =value;}
        }
        /// <summary>
        /// 奇数行颜色
        /// </summary>
        public Color OddLineColor
        {
            get { return oddLineColor; }
            // Unlike ButtonColor, the line and selection colour setters do not invalidate, so a
            // change shows only at the next repaint.
            set { oddLineColor = value; }
        }
        /// <summary>
        /// 偶数行颜色
        /// </summary>
        public Color EvenLineColor
        {
            get { return evenLineColor; }
            set { evenLineColor = value; }
        }
        /// <summary>
        /// 选中行颜色
        /// </summary>
        public Color SelectedColor
        {
            get { return selectedColor; }
            set { selectedColor = value; }
        }

        public Color ButtonColor
        {
            get { return buttonColor; }
            set { buttonColor = value;
            // Invalidate queues a repaint, so the new button colour appears without waiting for
            // another paint trigger.
            this.Invalidate();
            }
        }
        #endregion
        #region Methods
        public ApplicationOptimizationListView()
        {
            
            InitColumnHeader();
            // Double buffering paints off-screen before copying to the screen, which reduces
            // flicker on repaint.
            DoubleBuffered = true;
            FullRowSelect = true;
            CheckBoxes = true;//设置CHECKBOX
            // Passing null as the caption clears any tooltip text bound to this control.
            toolTip.SetToolTip(this, null);//隐藏ToolTip
        }
        private void HideToolTip() 
        {               
           // Hides a tooltip currently shown for this control; it does not remove any text bound
           // to it.
           toolTip.Hide(this);                
        }
        #endregion
    }
}
