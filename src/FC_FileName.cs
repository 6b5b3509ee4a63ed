using System.Windows.Forms;

namespace VFD_Setup
{
    /// <summary>
    /// File names of the media page.
    /// </summary>
    internal static class FC_FileName
    {
        /// <summary>The converter that reads and converts videos.</summary>
        public static string mediaInfo = Application.StartupPath + "\\ffmpeg.exe";
        /// <summary>The folder that converted media are written to.</summary>
        public static string currentAppPath = Application.StartupPath + "\\(temp)";
        public static string extVideo = ".MP4";
        public static string extGif = ".GIF";
    }
}
