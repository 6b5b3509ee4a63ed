// A small stand-in for the FFmpeg.NET package that runs Debian's ffmpeg.
// Files given to ffmpeg (backslashes become '/', as in Engine), what it reports about an input,
// and conversion options (Default values add nothing to the ffmpeg command line).
using System;
using System.IO;
using FFmpeg.NET.Enums;

namespace FFmpeg.NET
{
    public class InputFile
    {
        public InputFile(string path)
        {
            FileInfo = new FileInfo(path.Replace('\\', '/'));
        }

        public FileInfo FileInfo { get; }
    }

    public class OutputFile
    {
        public OutputFile(string path)
        {
            FileInfo = new FileInfo(path.Replace('\\', '/'));
        }

        public FileInfo FileInfo { get; }
    }

    public class MetaData
    {
        public TimeSpan Duration { get; set; }

        // Null when ffmpeg reports no video stream.
        public Video VideoData { get; set; }

        public class Video
        {
            // "WIDTHxHEIGHT", as ffmpeg prints it.
            public string FrameSize { get; set; }
        }
    }

    public class ConversionOptions
    {
        public VideoCodecProfile VideoCodecProfile { get; set; }

        // Passed as "-f", so the container does not depend on the output file's extension.
        public VideoFormat VideoFormat { get; set; }

        public VideoSize VideoSize { get; set; }

        // Added verbatim before the output file.
        public string ExtraArguments { get; set; }
    }
}

namespace FFmpeg.NET.Enums
{
    public enum VideoCodecProfile
    {
        Default
    }

    public enum VideoFormat
    {
        mp4
    }

    public enum VideoSize
    {
        Default
    }
}
