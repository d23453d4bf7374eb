/*
 * Renders shooting results as images in two ways. It stamps each recorded shot onto a stored
 * target picture and saves one PNG per overlay, and it can draw blank target faces from ring sizes
 * in millimetres and save them as JPEG files. Shot rendering starts in createTargetImages, which
 * looks up a Target per part by name, turns the coded coordinate strings into pixel positions
 * through convertXyShots, calcX and calcY, and passes them to drawShots, which picks filled
 * circles or crosshairs by caliber. All millimetre/pixel work goes through mmToPixel and pixelToMm
 * at a fixed 96 DPI, divided by a zoom or factor that sets how many millimetres the 1000-pixel
 * ring area spans. Each method catches its own exceptions, reports them through the static
 * sendError event and returns false, 0, null or an empty list instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;

namespace NorveRo
{
    /// <summary>
    /// Holds the output file names and a white brush used by the blank-target drawing methods;
    /// createTargetImages uses neither and relies only on the stored pictures and the per-part
    /// Target values.
    /// </summary>
    public class TargetImage
    {
        /// <summary>
        /// Raised with a "NorveRo.TargetImage:" prefix, a method label and the exception text
        /// whenever a method catches an exception. Because it is static, every instance reports to
        /// the same subscribers, and with none attached the null-conditional call drops the
        /// message.
        /// </summary>
        public static event WelveVio.message sendError;

        /// <summary>
        /// Pixels per inch behind every conversion: one millimetre is 96 / 25.4 ≈ 3.78 pixels, so
        /// mmToPixel(25.4) gives 96 and pixelToMm(1000) gives about 264.58 mm.
        /// </summary>
        const float DPI = 96;

        /// <summary>
        /// Pixel width that the outermost scoring ring of a generated blank target spans. The draw
        /// methods scale their millimetre sizes to it and add a margin on each side, and the
        /// constructor writes it into the output file names, so changing it changes both.
        /// </summary>
        float pxImgSize = 1000;
        /// <summary>
        /// When true, the draw methods add a short text near the lower right corner, about 100
        /// pixels from the right edge and 40 from the bottom; false here, so nothing is written.
        /// </summary>
        bool signature = false;
        /// <summary>
        /// Encoder for the blank-target draw methods, in line with the .jpg extension built in the
        /// constructor; createTargetImages writes PNG regardless of this field.
        /// </summary>
        ImageFormat imgFormat = ImageFormat.Jpeg;

        /// <summary>
        /// Relative output file names of the blank targets, so they are resolved against the
        /// process's current directory. Each is the target name plus pxImgSize, e.g. "ISSF25RF" +
        /// "1000" + ".jpg", the same stem as the resource names that getTarget reads.
        /// </summary>
        string ISSF25RF;
        string ISSF25PR;
        string ISSF10P;
        string PELNETIA10PSPRINT;
        string INT25COLT;
        /// <summary>
        /// Shared white brush for clearing the canvas and painting white rings and number text;
        /// drawColtTarget hides it with a local brush of the same name.
        /// </summary>
        SolidBrush whiteBrush;

        /// <summary>
        /// Field initializers run before this body, so the names are built from pxImgSize's initial
        /// value and always carry the same size the draw methods render at.
        /// </summary>
        public TargetImage()
        {
            ISSF25RF = "ISSF25RF" + pxImgSize.ToString() + ".jpg";
            ISSF25PR = "ISSF25PR" + pxImgSize.ToString() + ".jpg";
            ISSF10P = "ISSF10P" + pxImgSize.ToString() + ".jpg";
            PELNETIA10PSPRINT = "PELNETIA10PSPRINT" + pxImgSize.ToString() + ".jpg";
            INT25COLT = "INT25COLT" + pxImgSize.ToString() + ".jpg";
            whiteBrush = new SolidBrush(Color.White);
        }

  #region "Creates target image files of SFP-Results"

  #region  Main
        /// <summary>
        /// Expects res.mlTarget to hold six ';'-separated target names, one per part, paired by
        /// position with the six coordinate strings and the six value strings. For each overlay of
        /// each part it clones the stored target picture, draws that overlay's shots on the clone
        /// and writes it as PNG to MlTargetFileBaseNamePath with "&lt;index&gt;" replaced by a
        /// running number. For example, parts with 2, 1 and 3 overlays give files 1–2, 3 and 4–6.
        /// An unknown name ends the whole run at that part, and files already written stay.
        /// </summary>
        public void createTargetImages(SyneTro.Resultat res)
        {
            try
            {
                // Running file number shared across all parts and overlays of the result.
                int index = 0;
                char[] splitChar1 = {';'};

                // The temp folder is created first so that deleteFiles below can list it.
                if (!Directory.Exists(WelveVio.Globals.DirTmpPath))
                {
                    Directory.CreateDirectory(WelveVio.Globals.DirTmpPath);
                }

                // delete all existing target images files
                deleteFiles(WelveVio.Globals.DirTmpPath, WelveVio.Globals.MlTargetFileBaseName.Replace("<index>", "*"));

                // create the shot coordinates of all serie/overlay in mm
                string[] mlTargetList = res.mlTarget.Split(splitChar1, StringSplitOptions.RemoveEmptyEntries);
                // Both lists are built with exactly six entries, so the count test below can only
                // fail through mlTarget; empty entries are dropped from mlTarget before counting,
                // so "A;;B" counts as two names.
                List<string> mlXyDelOvelseList = new List<string>{res.mlXyDelOvelse1, res.mlXyDelOvelse2, res.mlXyDelOvelse3, res.mlXyDelOvelse4, res.mlXyDelOvelse5, res.mlXyDelOvelse6 };
                List<string> serierDelOvelseList = new List<string>{res.serierDelOvelse1, res.serierDelOvelse2, res.serierDelOvelse3, res.serierDelOvelse4, res.serierDelOvelse5, res.serierDelOvelse6 };

                // Returns without drawing anything unless there are six names; the earlier target
                // files have already been deleted at this point, so none remain.
                if (mlTargetList.Length != 6 || mlXyDelOvelseList.Count != 6)
                    return;

                for (int i = 0; i < mlXyDelOvelseList.Count; i++)
                {
                    // Each part may use a different target, so zoom, center and the dark-area
                    // threshold are looked up per part, not once per result.
                    Target target = getTarget(mlTargetList[i]);
                    if (target is null) return;

                    // Yields one list of pixel coordinates per ';' group of this part; an empty
                    // coordinate string yields no lists and therefore no files for the part.
                    List<List<FloatCoordinates>> mlXyList = convertXyShots(mlXyDelOvelseList[i], serierDelOvelseList[i], target);

                    foreach (List<FloatCoordinates> xyList in mlXyList)
                    {
                        // Incremented before drawing, so numbering starts at 1, and an overlay
                        // whose drawing fails still uses up its number, leaving a gap.
                        index++;
                        // Drawing goes onto a clone so the shared resource picture stays unmarked
                        // for the next overlay and the next call.
                        Image imgClone = (Image)target.img.Clone();
                        // The caliber comes from the result and applies to all six parts, while
                        // zoom comes from this part's target. An unrecognised caliber gives size
                        // 0, which makes drawShots fall back to crosshairs.
                        if (drawShots(imgClone, xyList, getCaliberSize(res.mlCal, target.zoom), target.zoom, target.crossHairFactor))
                        {
                            imgClone.Save(WelveVio.Globals.MlTargetFileBaseNamePath.Replace("<index>", index.ToString()), ImageFormat.Png);
                        }
                        // Disposed after each overlay whether or not it was saved.
                        imgClone.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception here ends processing of all remaining parts; files already written
                // stay on disk.
                sendError?.Invoke("NorveRo.TargetImage:createTargetImages: " + ex.ToString());
            }
        }

        /// <summary>
        /// Parses one part's coordinate string: overlays are separated by ';', shots by '%', and a
        /// shot is "x#y" in millimetres with '.' as decimal point. For example, "12.5#-3;0#0%1#1"
        /// gives two overlays with one and two shots. The value string is split by ';' the same way
        /// and read character by character, so its j-th character classifies the j-th shot of the
        /// same overlay. Shots that fail to parse are skipped but still advance j.
        /// </summary>
        List<List<FloatCoordinates>> convertXyShots(string mlXyDelOvelse, string mlValDelOvelse, Target target)
        {
            try
            {
                char[] splitChar1 = {';'};
                char[] splitChar2 = {'%'};
                char[] splitChar3 = {'#'};
                List <List<FloatCoordinates>> mlXyList = new List<List<FloatCoordinates>>();

                string[] mlXyDelOvelseList = mlXyDelOvelse.Split(splitChar1, StringSplitOptions.RemoveEmptyEntries);
                // The value string shares the ';' grouping, so group i of the coordinates pairs
                // with group i of the values.
                string[] mlValDelOvelseList = mlValDelOvelse.Split(splitChar1, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < mlXyDelOvelseList.Length; i++)
                {
                    List<FloatCoordinates> mlXyOverlay = new List<FloatCoordinates>();

                    string[] mlXyShots = mlXyDelOvelseList[i].Split(splitChar2, StringSplitOptions.RemoveEmptyEntries);
                    for (int j = 0; j < mlXyShots.Length; j++)
                    {
                        string[] mlXy = mlXyShots[j].Split(splitChar3, StringSplitOptions.RemoveEmptyEntries);
                        // A shot with a missing or extra '#' part, such as "5" or "1#2#3", is
                        // dropped without a report.
                        if (mlXy.Length == 2)
                        {
                            float x = 0, y = 0;
                            // InvariantCulture keeps '.' as the decimal separator on any machine
                            // locale; NumberStyles.Any also accepts signs, thousands separators
                            // and currency symbols.
                            if ((float.TryParse(mlXy[0], NumberStyles.Any, CultureInfo.InvariantCulture, out x)) && (float.TryParse(mlXy[1], NumberStyles.Any, CultureInfo.InvariantCulture, out y)))
                            {
                                // Indexes by the shot's raw position in the overlay. If the value
                                // group has fewer characters than there are shots, the resulting
                                // exception lands in the catch and the whole part returns no
                                // overlays.
                                char valEinzel = mlValDelOvelseList[i][j];
                                bool inDarkArea = false;
                                // The two marker characters from Globals always count as dark-area
                                // hits, whatever the target's threshold.
                                if (valEinzel.Equals(WelveVio.Globals.InnerTreff) || valEinzel.Equals(WelveVio.Globals.TiTreff))
                                {
                                    inDarkArea = true;
                                }
                                else if(char.IsNumber(valEinzel))
                                {
                                    // A digit counts as dark when it reaches the target's
                                    // threshold: with darkAreaMinVal 7, a '7' or '9' is drawn
                                    // green and a '6' red. Any other character leaves the shot
                                    // outside the dark area.
                                    if ((int)char.GetNumericValue(valEinzel) >= target.darkAreaMinVal)
                                    {
                                        inDarkArea = true;
                                    }
                                }
                                // Conversion happens only after classification and turns
                                // millimetres from the target centre into image pixels.
                                x = calcX(x, target);
                                y = calcY(y, target);
                                mlXyOverlay.Add(new FloatCoordinates() { x = x, y = y, inDarkArea = inDarkArea });
                            }
                        }
                    }
                    // An overlay whose shots were all skipped is still added as an empty list, so
                    // createTargetImages saves an unmarked copy of the target for it.
                    mlXyList.Add(mlXyOverlay);
                }
                return mlXyList;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.TargetImage:convertXyShots: " + ex.ToString());
                // An empty list makes the caller produce no images for this part while it goes on
                // with the next part.
                return new List<List<FloatCoordinates>>();
            }
        }

        /// <summary>
        /// Maps a horizontal offset in millimetres to an image column, with positive values to the
        /// right of the target centre. Because zoom is the target's span in millimetres divided by
        /// the 264.58 mm that 1000 pixels cover, mmToPixel(mm) / zoom reduces to mm × 1000 / span.
        /// On a 500 mm target, 10 mm lands 20 pixels right of center.
        /// </summary>
        float calcX(float shot, Target target)
        {
            try
            {
                float begin = target.center;
                float x = begin + mmToPixel(shot)/target.zoom;
                return x;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.TargetImage:calcX: " + ex.ToString());
                return 0;
            }
        }

        /// <summary>
        /// Same scaling as calcX but subtracted, because image rows grow downward while a positive
        /// shot y means above the centre; y = 10 mm on a 250 mm target gives center − 40 pixels.
        /// </summary>
        float calcY(float shot, Target target)
        {
            try
            {
                float begin = target.center;
                float y = begin - mmToPixel(shot)/target.zoom;
                return y;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.TargetImage:calcY: " + ex.ToString());
                return 0;
            }
        }

        /// <summary>
        /// Converts millimetres to pixels at DPI, e.g. 4.5 mm × 96 / 25.4 ≈ 17.01 pixels.
        /// </summary>
        float mmToPixel(float mm)
        {
            try
            {
                return mm * DPI / 25.4F;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.TargetImage:mmToPixel: " + ex.ToString());
                return 0;
            }
        }

        /// <summary>
        /// Inverse of mmToPixel. With pxImgSize = 1000 it gives the 264.58 mm that 1000 pixels span
        /// at 96 DPI, the denominator of every zoom and factor value.
        /// </summary>
        float pixelToMm(float pixels)
        {
            try
            {
                return pixels * 25.4F / DPI;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.TargetImage:pixelToMm: " + ex.ToString());
                return 0;
            }
        }

        /// <summary>
        /// Returns the bullet diameter in image pixels for a caliber label, or 0 for any label not
        /// listed; the match is exact and case-sensitive. Dividing by zoom applies the target's
        /// scale: ".22" is 5.6 mm, about 21.17 pixels at 96 DPI, and on a 155.5 mm target with zoom
        /// ≈ 0.5877 that becomes about 36 pixels, the same as 5.6 × 1000 / 155.5.
        /// </summary>
        float getCaliberSize(string cal, float zoom)
        {
            try
            {
                switch (cal)
                {
                    case "4.5mm":
                        return mmToPixel(4.5F)/zoom;
                    case ".177":
                        return mmToPixel(4.5F)/zoom;
                    case ".22":
                        return mmToPixel(5.6F)/zoom;
                    case "6.5mm":
                        return mmToPixel(6.5F)/zoom;
                    case ".30":
                        return mmToPixel(7.62F)/zoom;
                    case "8mm":
                        return mmToPixel(8F)/zoom;
                    case ".32":
                        return mmToPixel(8.13F)/zoom;
                    case ".38":
                        return mmToPixel(9.65F)/zoom;
                    case ".45":
                        return mmToPixel(11.43F)/zoom;
                    case ".50":
                        return mmToPixel(12.7F)/zoom;
                    default:
                        // drawShots reads 0 as the signal to switch to crosshair markers.
                        return 0;
                }
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.TargetImage:getCaliberSize: " + ex.ToString());
                return 0;
            }
        }

        /// <summary>
        /// Maps a target name to its stored picture and drawing values, or to null for any other
        /// name, which stops createTargetImages. zoom is the scoring span in millimetres over
        /// 264.58 mm: 500 / 264.58 ≈ 1.89, 250 / 264.58 ≈ 0.945 and 155.5 / 264.58 ≈ 0.588. center
        /// is half the picture height in whole pixels (integer division), and calcX and calcY use
        /// that same value for both axes.
        /// </summary>
        Target getTarget(string target)
        {
            try
            {
                switch (target)
                {
                    case "ISSF25RF":
                        // darkAreaMinVal is the lowest score digit drawn green: 5 for this target,
                        // 7 or 8 for the others.
                        return new Target() { center = Properties.Resources.ISSF25RF1000.Height/2, zoom = 500F/pixelToMm(1000), img = Properties.Resources.ISSF25RF1000, darkAreaMinVal = 5, crossHairFactor = 1 };
                    case "ISSF25PR":
                        return new Target() { center = Properties.Resources.ISSF25PR1000.Height/2, zoom = 500F/pixelToMm(1000), img = Properties.Resources.ISSF25PR1000, darkAreaMinVal = 7, crossHairFactor = 1 };
                    // Same picture and values as "ISSF25PR"; only the name differs.
                    case "ISSF25PRC":
                        return new Target() { center = Properties.Resources.ISSF25PR1000.Height/2, zoom = 500F/pixelToMm(1000), img = Properties.Resources.ISSF25PR1000, darkAreaMinVal = 7, crossHairFactor = 1 };
                    case "INT25COLT":
                        // crossHairFactor scales the fallback crosshair. With it the 15 mm arm is
                        // 30 pixels on the 500 mm targets, 33 here (15 × 4 × 0.55) and about 34 on
                        // the 155.5 mm targets.
                        return new Target() { center = Properties.Resources.INT25COLT1000.Height/2, zoom = 250F/pixelToMm(1000), img = Properties.Resources.INT25COLT1000, darkAreaMinVal = 7, crossHairFactor = (float)0.55 };
                    case "ISSF10P":
                        return new Target() { center = Properties.Resources.ISSF10P1000.Height/2, zoom = 155.5F/pixelToMm(1000), img = Properties.Resources.ISSF10P1000, darkAreaMinVal = 7, crossHairFactor = (float)0.35 };
                    case "PELNETIA10PSPRINT":
                        return new Target() { center = Properties.Resources.PELNETIA10PSPRINT1000.Height/2, zoom = 155.5F/pixelToMm(1000), img = Properties.Resources.PELNETIA10PSPRINT1000, darkAreaMinVal = 8, crossHairFactor = (float)0.35 };
                    default:
                        return null;
                }
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.TargetImage:getTargetZoom: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Chooses the marker: a nonzero size draws filled circles of that diameter, while 0 draws
        /// crosshairs sized from zoom and crossHairFactor. It returns the helper's result, and
        /// createTargetImages saves the image only when that result is true.
        /// </summary>
        bool drawShots(Image img, List<FloatCoordinates> shots, float size, float zoom, float crossHairFactor)
        {
            try
            {
                if (size != 0 )
                {
                    // drawing shots with defined size (shot circle)
                    return drawShotCircle(img, shots, size);
                }
                else
                {
                    // drawing shots crosshair based on zoomfactor of target and crosshair size (factor)
                    return drawCrossHair(img, shots, zoom, crossHairFactor);
                }
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.TargetImage:drawHits: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Paints each shot onto img in place as a circle of diameter size centred on its pixel
        /// position, lime for dark-area hits and red for the rest; later shots cover earlier ones
        /// where they overlap. Returns false only if drawing throws, for example when
        /// Graphics.FromImage cannot draw on the image's pixel format.
        /// </summary>
        bool drawShotCircle(Image img, List<FloatCoordinates> shots, float size)
        {
            try
            {
                SolidBrush greenBrush = new SolidBrush(Color.Lime);
                SolidBrush redBrush = new SolidBrush(Color.Red);
                Bitmap bitmap = new Bitmap(img);
                using (Graphics g = Graphics.FromImage(img))
                {
                    // Pixel page units make the shot coordinates, already in image pixels, map one
                    // to one; anti-aliasing smooths the circle edges.
                    g.PageUnit = GraphicsUnit.Pixel;
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    foreach (FloatCoordinates shot in shots)
                    {
                        // Subtracting half the size turns the bounding-box corner that FillEllipse
                        // expects into a centred circle: size 36 at (500, 480) fills the box from
                        // (482, 462).
                        if(shot.inDarkArea)
                            g.FillEllipse(greenBrush, shot.x - size / 2, shot.y - size / 2, size, size); //Target läuft oben links vom Wert aus
                        else
                            g.FillEllipse(redBrush, shot.x - size / 2, shot.y - size / 2, size, size);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.TargetImage:drawShotCircle: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Draws each shot as a plus sign made of two crossing bars centred on the shot. The arm
        /// length is 15 mm and the bar thickness 2 mm at target scale, times crossHairFactor: on a
        /// 500 mm target with zoom ≈ 1.89 that is 30 by 4 pixels. Colours follow the same dark-area
        /// rule as drawShotCircle.
        /// </summary>
        bool drawCrossHair(Image img, List<FloatCoordinates> shots, float zoom, float crossHairFactor)
        {
            try
            {
                float len = mmToPixel(15) / zoom * crossHairFactor;
                float w = mmToPixel(2) / zoom * crossHairFactor;
                SolidBrush greenBrush = new SolidBrush(Color.Lime);
                SolidBrush redBrush = new SolidBrush(Color.Red);
                Bitmap bitmap = new Bitmap(img);
                using (Graphics g = Graphics.FromImage(img))
                {
                    g.PageUnit = GraphicsUnit.Pixel;
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    foreach (FloatCoordinates shot in shots)
                    {
                        if(shot.inDarkArea)
                        {
                            // Horizontal bar first, then the vertical one; each is centred by
                            // subtracting half its length and half its thickness.
                            g.FillRectangle(greenBrush, shot.x - len / 2, shot.y -  w / 2, len, w);
                            g.FillRectangle(greenBrush, shot.x -  w / 2, shot.y - len / 2,  w, len);
                        }
                        else
                        {
                            g.FillRectangle(redBrush, shot.x - len / 2, shot.y -  w / 2, len, w);
                            g.FillRectangle(redBrush, shot.x -  w / 2, shot.y - len / 2,  w, len);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.TargetImage:drawCrossHair: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Deletes every file in dir that matches a wildcard pattern, such as the base name with
        /// "*" in place of "&lt;index&gt;". The first failure stops the loop, is reported and
        /// returns false, leaving the remaining files; createTargetImages goes on regardless of the
        /// result.
        /// </summary>
        bool deleteFiles(string dir, string pattern)
        {
            try
            {
                string[] files = Directory.GetFiles(dir, pattern);

                foreach (string file in files)
                {
                    File.Delete(file);
                }
                return true;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.TargetImage:deleteFiles: " + ex.ToString());
                return false;
            }
        }

  #endregion

  #region "Drawing target zones"

        // **********************************************************************************************
        // ********************************* 25m Rapid Fire *********************************************
        // **********************************************************************************************
        public bool draw25RfTarget()
        {
            // Draws one solid black 500 mm disc with thin white ring lines inside it, numbers 5 to
            // 9 on the vertical axis and two white bars on the horizontal axis, then writes
            // ISSF25RF as JPEG. Every millimetre size becomes pixels as mmToPixel(mm) / factor,
            // which reduces to mm × pxImgSize / zwSizeMm, here 2 pixels per millimetre.
            try
            {
                float zwSizeMm = 500;               // size of zone in married zome (zaehlzone)
                float zoneRingSizeMm = 10;          // size of black ring (black circle - married circle|rect) each circle (zones) increases by this value
                float beginMm = 500;                // start with the largest circle/rect
                float innenTreffSizeMm = 50;        // this is the smallest black circle to point
                float unreadRingSizeMm = 80;        // size increasement of ring between black and black circer (invert adges)
                float pointWidthMm = 1;
                int countSwartzZones = 6;
                
                // factor ≈ 500 / 264.58 ≈ 1.89, so the 500 mm outer ring is exactly pxImgSize =
                // 1000 pixels across. The 10 mm margin becomes 20 pixels per side, giving a
                // 1040-pixel image with center 520, and the 1 mm point width becomes 2-pixel ring
                // lines.
                float factor = zwSizeMm/pixelToMm(pxImgSize);
                float zoneRingSize = mmToPixel(zoneRingSizeMm) / factor;
                float pointWidth = mmToPixel(pointWidthMm) / factor;
                float imgSize = pxImgSize + (zoneRingSize * 2);
                float center = imgSize/2;

                // for targets with numbers (e.g. 10m Air, 25m CF, ...)
                float numberOffsetX_Mm = 3.8F;
                float numberOffsetY_Mm = 4.9F;
                // The offsets move each number's top-left corner up and to the left so the text
                // sits near its ring midpoint: 3.8 and 4.9 mm become about 7.6 and 9.8 pixels.
                float numberOffsetX = mmToPixel(numberOffsetX_Mm) / factor;
                float numberOffsetY = mmToPixel(numberOffsetY_Mm) / factor;
                string fontFamilyName = "Arial";
                float fontSize = 13F;

                // The float size is truncated to whole pixels; 1040 is exact here, while center
                // stays the float computed before truncation.
                Bitmap bitmap = new Bitmap((int)imgSize, (int)imgSize);
                bitmap.SetResolution(DPI, DPI);

                SolidBrush blackBrush = new SolidBrush(Color.Black);

                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.PageUnit = GraphicsUnit.Pixel;
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;

                    // White background first. Each later shape is painted over what came before,
                    // so the largest ring has to be drawn first and the smaller ones after it.
                    g.FillRectangle(whiteBrush, 0, 0, imgSize, imgSize);
                    float size = beginMm;
                    float start;
                    start = center - mmToPixel(size) / 2/ factor;
                    // The 500 mm disc is 1000 pixels wide and starts at 520 − 500 = 20.
                    addTargetZoneBlack(g, start, mmToPixel(size) / factor); //bigest circle
                    // Five more rings at 420, 340, 260, 180 and 100 mm, each 80 mm smaller.
                    // addTargetZoneBonW paints a white disc and then a black disc 2 pixels smaller
                    // on each side, leaving a 2-pixel white line on the black face.
                    for (int i = 1; i < countSwartzZones; i++)
                    {
                        size = size - unreadRingSizeMm;
                        start = center - mmToPixel(size) / 2/ factor;
                        addTargetZoneBonW(g, pointWidth, start, mmToPixel(size) / factor, whiteBrush);
                    }

                    // The 50 mm centre ring is drawn separately because it is not on the 80 mm
                    // step.
                    size = innenTreffSizeMm;
                    start = center - mmToPixel(size) / 2/ factor;
                    addTargetZoneBonW(g, pointWidth, start, mmToPixel(size) / factor, whiteBrush);

                    // Write the numbers of each zone to hit starting at largest zone
                    size = beginMm + unreadRingSizeMm/2;
                    // Starting at 540 mm and stepping down by 80 gives 460, 380, 300, 220 and 140
                    // mm, each midway between two ring lines (460 lies between 500 and 420). Each
                    // number is written above and below the centre only, in white on the black
                    // face.
                    for (int i = 5; i < 10; i++)
                    {
                        Brush brush = Brushes.White;

                        size = size - unreadRingSizeMm;
                        start = center - mmToPixel(size) / 2/ factor;

                        // The arguments put x at center and y at the top end of the diameter; the
                        // second call after start moves uses the bottom end.
                        drawText(g, fontFamilyName, fontSize, i.ToString(), center, start, brush, numberOffsetX, numberOffsetY);

                        start = center + mmToPixel(size) / 2/ factor;

                        drawText(g, fontFamilyName, fontSize, i.ToString(), center, start, brush, numberOffsetX, numberOffsetY);
                    }

                    // Zeitloginische Schusszeichen on outside edge down
                    float width = mmToPixel(5) / factor;
                    // The bars are 125 mm long and 5 mm thick (250 by 10 pixels), set 1 mm (2
                    // pixels) in from the edge of the black disc and centred on the horizontal
                    // axis: the left one spans x 22 to 272 and the right one 768 to 1018.
                    float height = mmToPixel(125) / factor;
                    float space = mmToPixel(1) / factor;
                    
                    size = beginMm;
                    start = center - mmToPixel(size) / 2/ factor;
                    g.FillRectangle(Brushes.White, start + space, center - width/2, height, width);
                    start = center + mmToPixel(size) / 2/ factor;
                    g.FillRectangle(whiteBrush, start - space - height, center - width/2, height, width);
                    
                    if(signature)
                    {
                        drawText(g, "Arial", 15, "velnonix.example", imgSize - 100, imgSize - 40, Brushes.Black, 0, 0);
                    }
                }

                // Saves under the relative name built in the constructor, resolved against the
                // current working directory.
                bitmap.Save(ISSF25RF, imgFormat);

                return true;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.TargetImage:draw25RfTarget: " + ex.ToString());
                return false;
            }
        }

        // **********************************************************************************************
        // ********************************* 25m Precision **********************************************
        // **********************************************************************************************
        public bool draw25PrecTarget()
        {
            // Draws the 500 mm face as six thin black ring lines on white, a solid 200 mm black
            // disc with thin white lines inside it, and numbers 1 to 9 on both axes, then writes
            // ISSF25PR as JPEG. The scale matches draw25RfTarget: 2 pixels per millimetre, a
            // 1040-pixel image and center 520, with 0.5 mm lines giving 1-pixel rings.
            try
            {
                float zwSizeMm = 500;               // size of zone in married zome (zaehlzone)
                float zoneRingSizeMm = 10;          // size of black ring (black circle - married circle|rect) each circle (zones) increases by this value
                float beginMm = 500;                // start with the largest circle/rect
                float innenTreffSizeMm = 25;        // this is the smallest black circle to point
                float unreadRingSizeMm = 50;        // size increasement of ring between black and black circer (invert adges)
                float pointWidthMm = (float)0.5;    // width of the black point line
                int countWszZones = 6;              // lightlicht wsz zones
                int countSwartzZones = 4;           // dark wsz zones (starting with the middle (black) inner zone
                
                float factor = zwSizeMm/pixelToMm(pxImgSize);
                float zoneRingSize = mmToPixel(zoneRingSizeMm) / factor;
                float pointWidth = mmToPixel(pointWidthMm) / factor;
                float imgSize = pxImgSize + (zoneRingSize * 2);
                float center = imgSize/2;

                // for targets with numbers (e.g. 10m Air, 25m CF, ...)
                float numberOffsetX_Mm = 6;
                float numberOffsetY_Mm = 8;
                float numberOffsetX = mmToPixel(numberOffsetX_Mm) / factor; // about 60mm in mm/10
                float numberOffsetY = mmToPixel(numberOffsetY_Mm) / factor;
                string fontFamilyName = "Arial";
                float fontSize = 22F;

                Bitmap bitmap = new Bitmap((int)imgSize, (int)imgSize);
                bitmap.SetResolution(DPI, DPI);
                
                SolidBrush blackBrush = new SolidBrush(Color.Black);
                
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.PageUnit = GraphicsUnit.Pixel;
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;

                    g.FillRectangle(whiteBrush, 0, 0, imgSize, imgSize);
                    float size = beginMm;
                    float start;
                    start = center - mmToPixel(size) / 2/ factor;
                    addTargetZoneWonB(g, pointWidth, start, mmToPixel(size) / factor, whiteBrush); //bigest circle
                    // Rings at 450, 400, 350, 300 and 250 mm follow the 500 mm one. Each is a
                    // black disc with a white disc 1 pixel smaller on each side painted over it,
                    // so only a thin black outline remains.
                    for (int i = 1; i < countWszZones; i++)
                    {
                        size = size - unreadRingSizeMm;
                        start = center - mmToPixel(size) / 2/ factor;
                        addTargetZoneWonB(g, pointWidth, start, mmToPixel(size) / factor, whiteBrush);
                    }

                    // One more 50 mm step gives the 200 mm solid black disc, which covers the
                    // centre of all the white rings drawn so far.
                    size = size - unreadRingSizeMm;
                    start = center - mmToPixel(size) / 2/ factor;
                    addTargetZoneBlack(g, start, mmToPixel(size) / factor) ;// innest black circle
                    // Three white lines inside the black disc at 150, 100 and 50 mm; the 25 mm
                    // ring after them is off this step and drawn separately.
                    for (int i = 1; i < countSwartzZones; i++)
                    {
                        size = size - unreadRingSizeMm;
                        start = center - mmToPixel(size) / 2/ factor;
                        addTargetZoneBonW(g, pointWidth, start, mmToPixel(size) / factor, whiteBrush);
                    }

                    size = innenTreffSizeMm;
                    start = center - mmToPixel(size) / 2/ factor;
                    addTargetZoneBonW(g, pointWidth, start, mmToPixel(size) / factor, whiteBrush);

                    // Write the numbers of each zone to hit starting at largest zone
                    size = beginMm + unreadRingSizeMm/2;
                    // Nine numbers: starting from 525 mm and stepping by 50 gives midpoints 475,
                    // 425, … 75 mm, so 1 sits between the 500 and 450 rings and 9 between 100 and
                    // 50. From 7 on (175 mm and smaller) the midpoint lies inside the 200 mm black
                    // disc, so the text turns white.
                    for (int i = 1; i < 10; i++)
                    {
                        Brush brush = Brushes.Black;
                        if(i >= 7)
                            brush = Brushes.White;

                        size = size - unreadRingSizeMm;
                        start = center - mmToPixel(size) / 2/ factor;

                        // Each number is written four times: left and top here, then right and
                        // bottom after start moves to the far end. Swapping the x and y arguments
                        // turns the left position into the top one.
                        drawText(g, fontFamilyName, fontSize, i.ToString(), start, center, brush, numberOffsetX, numberOffsetY);
                        drawText(g, fontFamilyName, fontSize, i.ToString(), center, start, brush, numberOffsetX, numberOffsetY);

                        start = center + mmToPixel(size) / 2/ factor;

                        drawText(g, fontFamilyName, fontSize, i.ToString(), start, center, brush, numberOffsetX, numberOffsetY);
                        drawText(g, fontFamilyName, fontSize, i.ToString(), center, start, brush, numberOffsetX, numberOffsetY);
                    }

                    if(signature)
                    {
                        drawText(g, "Arial", 15, "velnonix.example", imgSize - 100, imgSize - 40, Brushes.Black, 0, 0);
                    }
                }

                bitmap.Save(ISSF25PR, imgFormat);
                return true;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.TargetImage:draw25PrecTarget: " + ex.ToString());
                return false;
            }
        }

        // **********************************************************************************************
        // ******************************** 10m Air Pistol **********************************************
        // **********************************************************************************************
        public bool draw10PAirTarget()
        {
            // Draws the 155.5 mm face the same way as draw25PrecTarget, with 16 mm steps and
            // numbers 1 to 8, then writes ISSF10P. The scale is 1000 / 155.5 ≈ 6.43 pixels per
            // millimetre, so the 4.5 mm margin becomes about 28.9 pixels. imgSize ≈ 1057.9 is
            // truncated to a 1057-pixel bitmap while center stays ≈ 528.9, and the 0.2 mm lines
            // are about 1.3 pixels wide.
            try
            {
                float zwSizeMm = 155.5F;            // size of zone in married zome (zaehlzone)
                float zoneRingSizeMm = 4.5F;        // size of black ring (black circle - married circle|rect) each circle (zones) increases by this value
                float beginMm = 155.5F;             // start with the largest circle/rect
                float innenTreffSizeMm = 5;         // this is the smallest black circle to point
                float unreadRingSizeMm = 16;        // size increasement of ring between black and black circer (invert adges)
                float pointWidthMm = (float)0.2;    // width of the black point line
                int countWszZones = 6;              // lightlicht wsz zones
                int countSwartzZones = 4;           // dark wsz zones (starting with the middle (black) inner zone
                
                float factor = zwSizeMm/pixelToMm(pxImgSize);
                float zoneRingSize = mmToPixel(zoneRingSizeMm) / factor;
                float pointWidth = mmToPixel(pointWidthMm) / factor;
                float imgSize = pxImgSize + (zoneRingSize * 2);
                float center = imgSize/2;

                // for targets with numbers (e.g. 10m Air, 25m CF, ...)
                float numberOffsetX_Mm = 1.3F;
                float numberOffsetY_Mm = 1.6F;
                float numberOffsetX = mmToPixel(numberOffsetX_Mm) / factor;
                float numberOffsetY = mmToPixel(numberOffsetY_Mm) / factor;
                string fontFamilyName = "Arial";
                float fontSize = 15F;

                Bitmap bitmap = new Bitmap((int)imgSize, (int)imgSize);
                bitmap.SetResolution(DPI, DPI);
                
                SolidBrush blackBrush = new SolidBrush(Color.Black);
                
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.PageUnit = GraphicsUnit.Pixel;
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;

                    g.FillRectangle(whiteBrush, 0, 0, imgSize, imgSize);
                    float size = beginMm;
                    float start;

                    start = center - mmToPixel(size) / 2/ factor;
                    addTargetZoneWonB(g, pointWidth, start, mmToPixel(size) / factor, whiteBrush); //bigest circle
                    // Outline rings at 139.5, 123.5, 107.5, 91.5 and 75.5 mm inside the 155.5 mm
                    // one.
                    for (int i = 1; i < countWszZones; i++)
                    {
                        size = size - unreadRingSizeMm;
                        start = center - mmToPixel(size) / 2/ factor;
                        addTargetZoneWonB(g, pointWidth, start, mmToPixel(size) / factor, whiteBrush);
                    }

                    // 59.5 mm solid black disc.
                    size = size - unreadRingSizeMm;
                    start = center - mmToPixel(size) / 2/ factor;
                    addTargetZoneBlack(g, start, mmToPixel(size) / factor) ;// innest black circle
                    // White lines at 43.5, 27.5 and 11.5 mm, followed by the separately sized 5 mm
                    // centre ring.
                    for (int i = 1; i < countSwartzZones; i++)
                    {
                        size = size - unreadRingSizeMm;
                        start = center - mmToPixel(size) / 2/ factor;
                        addTargetZoneBonW(g, pointWidth, start, mmToPixel(size) / factor, whiteBrush);
                    }

                    size = innenTreffSizeMm;
                    start = center - mmToPixel(size) / 2/ factor;
                    addTargetZoneBonW(g, pointWidth, start, mmToPixel(size) / factor, whiteBrush);

                    // Write the numbers of each zone to hit starting at largest zone
                    size = beginMm + unreadRingSizeMm/2;
                    // Midpoints start at 163.5 mm and step by 16: 1 sits at 147.5 mm, 7 at 51.5 mm
                    // (inside the 59.5 mm black disc, hence white text) and 8 at 35.5 mm. Only
                    // eight numbers are written.
                    for (int i = 1; i < 9; i++)
                    {
                        Brush brush = Brushes.Black;
                        if(i >= 7)
                            brush = whiteBrush;

                        size = size - unreadRingSizeMm;
                        start = center - mmToPixel(size) / 2/ factor;

                        drawText(g, fontFamilyName, fontSize, i.ToString(), start, center, brush, numberOffsetX, numberOffsetY);
                        drawText(g, fontFamilyName, fontSize, i.ToString(), center, start, brush, numberOffsetX, numberOffsetY);

                        start = center + mmToPixel(size) / 2/ factor;

                        drawText(g, fontFamilyName, fontSize, i.ToString(), start, center, brush, numberOffsetX, numberOffsetY);
                        drawText(g, fontFamilyName, fontSize, i.ToString(), center, start, brush, numberOffsetX, numberOffsetY);
                    }

                    if(signature)
                    {
                        drawText(g, "Arial", 15, "velnonix.example", imgSize - 100, imgSize - 40, Brushes.Black, 0, 0);
                    }
                }

                bitmap.Save(ISSF10P, imgFormat);
                return true;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.TargetImage:draw10PAirTarget: " + ex.ToString());
                return false;
            }
        }

        // **********************************************************************************************
        // ******************************** 10m Air Pistol Sprint ***************************************
        // **********************************************************************************************
        public bool draw10PSprintTarget()
        {
            // Draws the sprint face: three outline rings, a black disc and white lines inside it,
            // all 26.5 mm apart, with numbers 5 to 9, then writes PELNETIA10PSPRINT. The scale and
            // image size equal those of draw10PAirTarget, since both use 155.5 mm and a 4.5 mm
            // margin.
            try
            {
                float zwSizeMm = 155.5F;            // size of zone in married zome (zaehlzone)
                float zoneRingSizeMm = 4.5F;        // size of black ring (black circle - married circle|rect) each circle (zones) increases by this value
                float beginMm = 155.5F;             // start with the largest circle/rect
                float innenTreffSizeMm = 11.5F;     // this is the smallest black circle to point
                float unreadRingSizeMm = 26.5F;     // size increasement of ring between black and black circer (invert adges)
                float pointWidthMm = (float)0.2;    // width of the black point line
                int countWszZones = 3;              // lightlicht wsz zones
                int countSwartzZones = 3;           // dark wsz zones (starting with the middle (black) inner zone
                
                float factor = zwSizeMm/pixelToMm(pxImgSize);
                float zoneRingSize = mmToPixel(zoneRingSizeMm) / factor;
                float pointWidth = mmToPixel(pointWidthMm) / factor;
                float imgSize = pxImgSize + (zoneRingSize * 2);
                float center = imgSize/2;

                // for targets with numbers (e.g. 10m Air, 25m CF, ...)
                float numberOffsetX_Mm = 1.3F;
                float numberOffsetY_Mm = 1.6F;
                float numberOffsetX = mmToPixel(numberOffsetX_Mm) / factor;
                float numberOffsetY = mmToPixel(numberOffsetY_Mm) / factor;
                string fontFamilyName = "Arial";
                float fontSize = 15F;

                Bitmap bitmap = new Bitmap((int)imgSize, (int)imgSize);
                bitmap.SetResolution(DPI, DPI);
                
                SolidBrush blackBrush = new SolidBrush(Color.Black);
                
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.PageUnit = GraphicsUnit.Pixel;
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;

                    g.FillRectangle(whiteBrush, 0, 0, imgSize, imgSize);
                    float size = beginMm;
                    float start;

                    start = center - mmToPixel(size) / 2/ factor;
                    addTargetZoneWonB(g, pointWidth, start, mmToPixel(size) / factor, whiteBrush); //bigest circle
                    // Outline rings at 129 and 102.5 mm inside the 155.5 mm one. The black disc
                    // follows at 76 mm, then white lines at 49.5 and 23 mm and the 11.5 mm centre
                    // ring.
                    for (int i = 1; i < countWszZones; i++)
                    {
                        size = size - unreadRingSizeMm;
                        start = center - mmToPixel(size) / 2/ factor;
                        addTargetZoneWonB(g, pointWidth, start, mmToPixel(size) / factor, whiteBrush);
                    }

                    size = size - unreadRingSizeMm;
                    start = center - mmToPixel(size) / 2/ factor;
                    addTargetZoneBlack(g, start, mmToPixel(size) / factor) ;// innest black circle
                    for (int i = 1; i < countSwartzZones; i++)
                    {
                        size = size - unreadRingSizeMm;
                        start = center - mmToPixel(size) / 2/ factor;
                        addTargetZoneBonW(g, pointWidth, start, mmToPixel(size) / factor, whiteBrush);
                    }

                    size = innenTreffSizeMm;
                    start = center - mmToPixel(size) / 2/ factor;
                    addTargetZoneBonW(g, pointWidth, start, mmToPixel(size) / factor, whiteBrush);

                    // Write the numbers of each zone to hit starting at largest zone
                    size = beginMm + unreadRingSizeMm/2;
                    // Midpoints start at 168.75 mm and step by 26.5: 5 at 142.25, 6 at 115.75, 7
                    // at 89.25, 8 at 62.75 and 9 at 36.25 mm. Numbers 8 and 9 fall inside the 76
                    // mm black disc and are white.
                    for (int i = 5; i < 10; i++)
                    {
                        Brush brush = Brushes.Black;
                        if(i >= 8)
                            brush = whiteBrush;

                        size = size - unreadRingSizeMm;
                        start = center - mmToPixel(size) / 2/ factor;

                        drawText(g, fontFamilyName, fontSize, i.ToString(), start, center, brush, numberOffsetX, numberOffsetY);
                        drawText(g, fontFamilyName, fontSize, i.ToString(), center, start, brush, numberOffsetX, numberOffsetY);

                        start = center + mmToPixel(size) / 2/ factor;

                        drawText(g, fontFamilyName, fontSize, i.ToString(), start, center, brush, numberOffsetX, numberOffsetY);
                        drawText(g, fontFamilyName, fontSize, i.ToString(), center, start, brush, numberOffsetX, numberOffsetY);
                    }

                    if(signature)
                    {
                        drawText(g, "Arial", 15, "velnonix.example", imgSize - 100, imgSize - 40, Brushes.Black, 0, 0);
                    }
                }

                bitmap.Save(PELNETIA10PSPRINT, imgFormat);
                return true;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.TargetImage:draw10PSprintTarget: " + ex.ToString());
                return false;
            }
        }

        // **********************************************************************************************
        // ********************************* 25m Standard Pistol ****************************************
        // **********************************************************************************************
        public bool drawColtTarget()
        {
            // Draws the 250 mm face with 25 mm steps, numbers 1 to 9 and a 1 mm white dot at the
            // very centre, then writes INT25COLT. At 1000 / 250 = 4 pixels per millimetre the 5.6
            // mm margin is 22.4 pixels, and imgSize 1044.8 becomes a 1044-pixel bitmap with center
            // 522.4. The 0.25 mm lines are 1 pixel wide.
            try
            {
                float zwSizeMm = 250F;              // size of zone in married zome (zaehlzone)
                float zoneRingSizeMm = 5.6F;        // size of black ring (black circle - married circle|rect) each circle (zones) increases by this value
                float beginMm = 250F;               // start with the largest circle/rect
                float innenTreffSizeMm = 12.5F;     // this is the smallest black circle to point
                float unreadRingSizeMm = 25;        // size increasement of ring between black and black circer (invert adges)
                float pointWidthMm = (float)0.25;   // width of the black point line
                int countWszZones = 6;              // lightlicht wsz zones
                int countSwartzZones = 4;           // dark wsz zones (starting with the middle (black) inner zone
                
                float factor = zwSizeMm/pixelToMm(pxImgSize);
                float zoneRingSize = mmToPixel(zoneRingSizeMm) / factor;
                float pointWidth = mmToPixel(pointWidthMm) / factor;
                float imgSize = pxImgSize + (zoneRingSize * 2);
                float center = imgSize/2;

                // for targets with numbers (e.g. 10m Air, 25m CF, ...)
                float numberOffsetX_Mm = 2F;
                float numberOffsetY_Mm = (float)2.3;
                float numberOffsetX = mmToPixel(numberOffsetX_Mm) / factor;
                float numberOffsetY = mmToPixel(numberOffsetY_Mm) / factor;
                string fontFamilyName = "Arial";
                float fontSize = 14F;

                Bitmap bitmap = new Bitmap((int)imgSize, (int)imgSize);
                bitmap.SetResolution(DPI, DPI);
                
                SolidBrush blackBrush = new SolidBrush(Color.Black);
                // This local brush hides the field of the same name within this method, so all
                // white painting here uses it.
                SolidBrush whiteBrush = new SolidBrush(Color.White);
                
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.PageUnit = GraphicsUnit.Pixel;
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;

                    g.FillRectangle(whiteBrush, 0, 0, imgSize, imgSize);
                    float size = beginMm;
                    float start;

                    start = center - mmToPixel(size) / 2/ factor;
                    addTargetZoneWonB(g, pointWidth, start, mmToPixel(size) / factor, whiteBrush); //bigest circle
                    // Outline rings at 225, 200, 175, 150 and 125 mm inside the 250 mm one, then
                    // the 100 mm black disc and white lines at 75, 50 and 25 mm.
                    for (int i = 1; i < countWszZones; i++)
                    {
                        size = size - unreadRingSizeMm;
                        start = center - mmToPixel(size) / 2/ factor;
                        addTargetZoneWonB(g, pointWidth, start, mmToPixel(size) / factor, whiteBrush);
                    }

                    size = size - unreadRingSizeMm;
                    start = center - mmToPixel(size) / 2/ factor;
                    addTargetZoneBlack(g, start, mmToPixel(size) / factor);// innest black circle
                    for (int i = 1; i < countSwartzZones; i++)
                    {
                        size = size - unreadRingSizeMm;
                        start = center - mmToPixel(size) / 2/ factor;
                        addTargetZoneBonW(g, pointWidth, start, mmToPixel(size) / factor, whiteBrush);
                    }

                    // innen zone and inner treff
                    size = innenTreffSizeMm;
                    start = center - mmToPixel(size) / 2/ factor;
                    addTargetZoneBonW(g, pointWidth, start, mmToPixel(size) / factor, whiteBrush);
                    // The 1 mm dot (4 pixels) is painted last so it sits on the black centre of
                    // the 12.5 mm ring.
                    size = 1;
                    start = center - mmToPixel(size) / 2/ factor;
                    addTargetZoneWhite(g, start, mmToPixel(size) / factor, whiteBrush);

                    // Write the numbers of each zone to hit starting at largest zone
                    size = beginMm + unreadRingSizeMm/2;
                    // Midpoints from 262.5 mm stepping by 25: 1 at 237.5, 7 at 87.5 (inside the
                    // 100 mm black disc, so white text) and 9 at 37.5 mm.
                    for (int i = 1; i < 10; i++)
                    {
                        Brush brush = Brushes.Black;
                        if(i >= 7)
                            brush = Brushes.White;

                        size = size - unreadRingSizeMm;
                        start = center - mmToPixel(size) / 2/ factor;

                        drawText(g, fontFamilyName, fontSize, i.ToString(), start, center, brush, numberOffsetX, numberOffsetY);
                        drawText(g, fontFamilyName, fontSize, i.ToString(), center, start, brush, numberOffsetX, numberOffsetY);

                        start = center + mmToPixel(size) / 2/ factor;

                        drawText(g, fontFamilyName, fontSize, i.ToString(), start, center, brush, numberOffsetX, numberOffsetY);
                        drawText(g, fontFamilyName, fontSize, i.ToString(), center, start, brush, numberOffsetX, numberOffsetY);
                    }

                    if(signature)
                    {
                        drawText(g, "Arial", 15, "velnonix.example", imgSize - 100, imgSize - 40, Brushes.Black, 0, 0);
                    }
                }

                bitmap.Save(INT25COLT, imgFormat);
                return true;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.TargetImage:drawColtTarget: " + ex.ToString());
                return false;
            }
        }

  #endregion

  #region "Drawing helper"

        /// <summary>
        /// Writes text with its top-left corner at (startX − offsetX, startY − offsetY) in the
        /// graphics' pixel units. The font size is in points, and a new Font is created on each
        /// call.
        /// </summary>
        bool drawText(Graphics g, string font, float size, string text, float startX, float startY, Brush brush, float offsetX, float offsetY)
        {
            try
            {
                g.DrawString(text, new Font(font, size), brush, startX - offsetX, startY - offsetY);
                return true;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.TargetImage:drawText: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Paints a ring outline: a black disc of diameter size with its bounding box at (start,
        /// start), then a white disc inset by pxZoneRingSize on every side, leaving a black ring
        /// that wide. Using start for both x and y centres the ring because callers derive start
        /// from the centre of a square image. The white disc erases everything inside, so rings
        /// must be drawn from largest to smallest.
        /// </summary>
        bool addTargetZoneWonB(Graphics g, float pxZoneRingSize, float start, float size, Brush whiteBrush)
        {
            try
            {
                SolidBrush blackBrush = new SolidBrush(Color.Black);
                g.FillEllipse(blackBrush, start, start, size, size ); // black circle
                start += pxZoneRingSize;
                g.FillEllipse(whiteBrush, start, start, size - pxZoneRingSize*2, size - pxZoneRingSize*2 ); // white circle
                return true;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.TargetImage:addTargetZoneWonB: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Mirror of addTargetZoneWonB: a white disc with a black disc inset by pxZoneRingSize,
        /// leaving a white ring of that width on a black face. For example, size 200 and width 2
        /// leave a black disc of 196 pixels.
        /// </summary>
        bool addTargetZoneBonW(Graphics g, float pxZoneRingSize, float start, float size, Brush whiteBrush)
        {
            try
            {
                SolidBrush blackBrush = new SolidBrush(Color.Black);
                g.FillEllipse(whiteBrush, start, start, size, size ); // white circle
                start += pxZoneRingSize;
                g.FillEllipse(blackBrush, start, start, size - pxZoneRingSize*2, size - pxZoneRingSize*2 ); // black circle
                return true;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.TargetImage:addTargetZoneBonW: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Solid black disc with no inner ring, used as the filled centre on which the later
        /// white-line rings are drawn.
        /// </summary>
        bool addTargetZoneBlack(Graphics g, float start, float size)
        {
            try
            {
                SolidBrush blackBrush = new SolidBrush(Color.Black);
                g.FillEllipse(blackBrush, start, start, size, size ); // black circle
                return true;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.TargetImage:addTargetZoneBlack: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Solid white disc, used only for the small centre dot in drawColtTarget.
        /// </summary>
        bool addTargetZoneWhite(Graphics g, float start, float size, Brush whiteBrush)
        {
            try
            {
                g.FillEllipse(whiteBrush, start, start, size, size ); // white circle
                return true;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("NorveRo.TargetImage:addTargetZoneWhite: " + ex.ToString());
                return false;
            }
        }

  #endregion
  
  #endregion
    }
}
