// A small stand-in for the FFmpeg.NET package that runs Debian's ffmpeg.
// Event arguments raised by Engine.ConvertAsync, and the error it reports.
using System;

namespace FFmpeg.NET
{
    public class FFmpegException : Exception
    {
        public FFmpegException(int exitCode, string message, Exception innerException = null)
            : base(message, innerException)
        {
            ExitCode = exitCode;
        }

        // ffmpeg's exit code, or -1 when it could not be started.
        public int ExitCode { get; }
    }
}

namespace FFmpeg.NET.Events
{
    public class ConversionEventArgs : EventArgs
    {
        public InputFile Input { get; set; }
        public OutputFile Output { get; set; }
    }

    public class ConversionProgressEventArgs : ConversionEventArgs
    {
        public TimeSpan ProcessedDuration { get; set; }
        public TimeSpan TotalDuration { get; set; }
    }

    public class ConversionDataEventArgs : ConversionEventArgs
    {
        // One line that ffmpeg wrote to stderr.
        public string Data { get; set; }
    }

    public class ConversionErrorEventArgs : ConversionEventArgs
    {
        public FFmpegException Exception { get; set; }
    }

    public class ConversionCompleteEventArgs : ConversionEventArgs
    {
    }
}
