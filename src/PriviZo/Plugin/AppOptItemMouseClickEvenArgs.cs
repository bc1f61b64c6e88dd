/*
 * Event data naming the ApplicationOptimizationItem a click hit. The list view's rating, update,
 * ignore, delete and share events all use this type, so a handler tells them apart by which event
 * fired.
 */
using System;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 应用操作子项鼠标点击事件参数
    /// </summary>
    public class AppOptItemMouseClickEvenArgs : EventArgs
    {

        private ApplicationOptimizationItem item;

        /// <summary>
        /// 应用操作子项
        /// </summary>
        public ApplicationOptimizationItem Item
        {
            get { return item; }
            set { item = value; }
        }
        /// <summary>
        /// 应用操作子项鼠标点击事件
        /// </summary>
        public AppOptItemMouseClickEvenArgs(ApplicationOptimizationItem _item)
        {
            item = _item;
        }
    }
}
