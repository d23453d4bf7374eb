using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace NorveRo.Properties
{
    /// <summary>
    /// The blank target faces TargetImage shoots on. They are drawn by TargetImage's own draw
    /// methods (which save NAME1000.jpg in the working directory) once per process, and each read
    /// gives a new Bitmap, as a resource read does.
    /// </summary>
    internal static class Resources
    {
        static readonly Dictionary<string, byte[]> faces = new Dictionary<string, byte[]>();

        static Bitmap face(string name, System.Func<TargetImage, bool> draw)
        {
            lock (faces)
            {
                if (!faces.ContainsKey(name) && draw(new TargetImage()))
                {
                    faces[name] = File.ReadAllBytes(name + "1000.jpg");
                }
                return new Bitmap(new MemoryStream(faces[name]));
            }
        }

        internal static Bitmap ISSF25RF1000 { get { return face("ISSF25RF", t => t.draw25RfTarget()); } }
        internal static Bitmap ISSF25PR1000 { get { return face("ISSF25PR", t => t.draw25PrecTarget()); } }
        internal static Bitmap INT25COLT1000 { get { return face("INT25COLT", t => t.drawColtTarget()); } }
        internal static Bitmap ISSF10P1000 { get { return face("ISSF10P", t => t.draw10PAirTarget()); } }
        internal static Bitmap PELNETIA10PSPRINT1000 { get { return face("PELNETIA10PSPRINT", t => t.draw10PSprintTarget()); } }
    }
}
