/*
 * Pairs a rectangle with a text string; ApplicationOptimizationItem uses one for the rating-stars
 * area and its tooltip. The three shorter constructors chain to the full one, filling in
 * Rectangle.Empty and string.Empty.
 */
using System.Drawing;

namespace PriviZo.Plugin
{
    public class ApplicationOperationBounds
    {
        private Rectangle bounds;
        private string text;
        public Rectangle Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Chains down to the two-argument constructor, so new ApplicationOperationBounds() gives
        /// an empty rectangle and an empty, non-null text.
        /// </summary>
        public ApplicationOperationBounds()
            : this(Rectangle.Empty)
        { }

        public ApplicationOperationBounds(Rectangle _bounds)
            : this(_bounds, string.Empty)
        { }

        /// <summary>
        /// Text-only form: Bounds stays Rectangle.Empty until it is set.
        /// </summary>
        public ApplicationOperationBounds(string _text)
            : this(Rectangle.Empty, _text)
        { }
        public ApplicationOperationBounds(Rectangle _bounds, string _text)
        {
            bounds = _bounds;
            text = _text;
        }
    }
}
