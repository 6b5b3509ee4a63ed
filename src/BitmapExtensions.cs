/*
 * Writes a Bitmap to disk as a full-quality JPEG. Backslashes become the platform separator so the
 * folder part can be split off. The JPEG encoder is picked from the installed GDI+ encoders by its
 * format GUID and given a single quality parameter.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace VFD_Setup
{
    internal static class BitmapExtensions
    {
        /// <summary>
        /// Saves the bitmap as a JPEG of quality 100, creating its folder first.
        /// </summary>
        public static void SaveJPG100(this Bitmap bmp, string fileName)
        {
            fileName = fileName.Replace('\\', Path.DirectorySeparatorChar);
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            ImageCodecInfo jpeg = System.Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
            EncoderParameters parameters = new EncoderParameters(1);
            parameters.Param[0] = new EncoderParameter(Encoder.Quality, 100L);
            bmp.Save(fileName, jpeg, parameters);
        }
    }
}
