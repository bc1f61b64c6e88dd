/*
 * Event data holding one float progress value; the constructor sets it and handlers can change it
 * through the setter.
 */
using System;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 进度条进度改变事件参数
    /// </summary>
    public class ProgressValueEventArgs : EventArgs
    {
        private float progressValue;

        /// <summary>
        /// 进度条进度
        /// </summary>
        public float ProgressValue
        {
            get { return progressValue; }
            set { progressValue = value; }
        }

        /// <summary>
        /// Stores the value as given; no range is enforced.
        /// </summary>
        public ProgressValueEventArgs(float _progressValue)
        {
            progressValue = _progressValue;
        }
    }
}
