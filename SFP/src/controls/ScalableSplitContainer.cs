using System;
using System.Drawing;
using System.Windows.Forms;

namespace SFP.controls
{
    /// <summary>
    /// SplitContainer whose splitter distance follows the form's scaling (a plain SplitContainer
    /// keeps the designer's pixel distance when the form is scaled to another DPI or font).
    /// </summary>
    public class ScalableSplitContainer : SplitContainer
    {
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            float f = Orientation == Orientation.Vertical ? factor.Width : factor.Height;
            if (f != 1F)
            {
                SplitterDistance = (int)Math.Round(SplitterDistance * f);
            }
        }
    }
}
