using System.Drawing;

namespace WelleRel.Properties
{
    /// <summary>
    /// The button images the Designers load: blank placeholders of the original size (32x32).
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap UpdateTropBlue32 { get { return new Bitmap(32, 32); } }
        internal static Bitmap nifSearchTropBlue32 { get { return new Bitmap(32, 32); } }
    }
}
