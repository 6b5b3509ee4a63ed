using System.Windows.Forms;

namespace VFD_Setup
{
    /// <summary>
    /// File names of the media page.
    /// </summary>
    internal static class FC_FileName
    {
        /// <summary>The converter that reads and converts videos.</summary>
        public static string ffmpegPath = Application.StartupPath + "\\ffmpeg.exe";
        /// <summary>The folder that converted media are written to.</summary>
        public static string tempFolder = Application.StartupPath + "\\(temp)";
        /// <summary>Pictures of this type take the picture dialog; every converted file is saved under it.</summary>
        public static string extJpg = ".JPG";
        public static string extGif = ".GIF";
    }
}
