using System.Drawing;

namespace NorveRo
{
    /// <summary>
    /// A target face for TargetImage: the blank face image, its center in pixels, the zoom (face mm
    /// per image mm), the lowest value in the dark area and the crosshair scale.
    /// </summary>
    class Target
    {
        public float center;
        public float zoom;
        public Image img;
        public int darkAreaMinVal;
        public float crossHairFactor;
    }

    /// <summary>
    /// One shot in face pixels, and whether it is drawn as a hit in the dark area.
    /// </summary>
    class FloatCoordinates
    {
        public float x;
        public float y;
        public bool inDarkArea;
    }
}
