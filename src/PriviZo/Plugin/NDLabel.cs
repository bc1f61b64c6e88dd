/*
 * A Label with an adjustable LineDistance value that starts at 5, plus a component container
 * created when the constructor runs.
 */
using System;
using System.Drawing.Text;
using System.Windows.Forms;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 自定义标签，调整了行距
    /// </summary>
    public class NdLabel : Label
    {
        private System.ComponentModel.IContainer components = null;
        private Int32 lineDistance = 5;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public NdLabel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 行距   该值表示换行后距上一行的距离，值必须大于字体大小
        /// 例如：字体大小为10，行距必须大于10才会有视觉上的效果
        /// </summary>
        public Int32 LineDistance
        {   
            get
            {
                return lineDistance;
            }
            set 
            {                  
                // Stores the value without checks or a repaint: zero and negative values are
                // accepted, and nothing here redraws the label after a change.
                this.lineDistance = value;              
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
