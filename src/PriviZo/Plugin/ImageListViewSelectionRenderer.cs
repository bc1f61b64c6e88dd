/*
 * An adorn renderer for ImageListView that overrides the focused-item hook with an empty body.
 * Because the base method is never called, whatever the base renderer would draw for the focused
 * item is not drawn.
 */
using System.Drawing;
using System.Windows.Forms;
using GDIControlLib.Controls;

namespace PriviZo.Plugin
{
    internal class ImageListViewSelectionRenderer : ImageListViewAdornRenderer
    {
        #region Fields

        private Image mSelectionIcon;

        #endregion

        #region Properties

        protected Image SelectionIcon { get; }

        #endregion

        #region OverrideMembers

        protected override void OnRenderFocused(DrawListViewItemEventArgs e)
        {
            //do nothing
        }

        #endregion
    }
}
