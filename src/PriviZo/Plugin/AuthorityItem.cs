/*
 * One row of data for an AuthorityList: display text, icon, text colour, a caller-owned tag, flags
 * marking a header or the more-info button row, and a back reference to the owning list.
 */
using System.Drawing;

namespace PriviZo.Plugin
{
    public class AuthorityItem
    {
        #region FieldRegion
        private bool mIsHeader = false;
        /// <summary>
        /// Owner and IsMoreInfoButton are internal, so only code in this assembly can set the
        /// owning list or mark a row as the button row.
        /// </summary>
        internal AuthorityList Owner;
        /// <summary>
        /// mText has no public setter and starts null, so Text reads null until code inside this
        /// class assigns it.
        /// </summary>
        private string mText = null;
        private Image mIcon = null;
        /// <summary>
        /// Starts black until a caller sets ForeColor.
        /// </summary>
        private Color mForeColor = Color.Black;
        private object mTag = null;
        internal bool IsMoreInfoButton = false;
        #endregion
        #region PropertyRegion
        public bool IsHeader
        {
            get { return mIsHeader; }
            set { mIsHeader = value; }
        }
        public string Text
        {
            get { return mText; }
        }
        public Image Icon
        {
            get { return mIcon; }
            set { mIcon = value; }
        }
        public Color ForeColor
        {
            get { return mForeColor; }
            set { mForeColor = value; }
        }
        public object Tag
        {
            get { return mTag; }
            set { mTag = value; }
        }
        #endregion
    }
}
