/*
 * A borderless list box whose rows are owner-drawn with variable heights. It exposes a header line
 * colour and a MoreInfoClick event that callers can subscribe to.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PriviZo.Plugin
{
    public class AuthorityList : ListBox
    {
        #region EventRegion
        public event EventHandler MoreInfoClick;
        #endregion
        #region FieldRegion
        private Color mHeaderLineColor = Color.FromArgb(179, 201, 227);
        #endregion
        #region PropertyRegion
        public Color HeaderLineColor
        {
            get { return mHeaderLineColor; }
            set { mHeaderLineColor = value; }
        }
        #endregion
        #region MethodRegion
        public AuthorityList()
        {
            // OwnerDrawVariable makes Windows Forms raise MeasureItem and DrawItem for each row,
            // so row height and painting come from handlers instead of the default text rendering.
            DrawMode = DrawMode.OwnerDrawVariable;
            BorderStyle = BorderStyle.None;
        }
        #endregion
    }
}
