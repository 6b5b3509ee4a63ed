// A small stand-in for the FFmpeg.NET package that runs Debian's ffmpeg.
// Engine starts the ffmpeg program it is given and reads what it writes to stderr.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using FFmpeg.NET.Events;

namespace FFmpeg.NET
{
    public class Engine
    {
        private readonly string ffmpegPath;

        // Backslashes become '/', so a Windows-style path also works on Linux without MONO_IOMAP.
        public Engine(string ffmpegPath)
        {
            this.ffmpegPath = ffmpegPath.Replace('\\', '/');
        }

        public event EventHandler<ConversionProgressEventArgs> Progress;
        public event EventHandler<ConversionDataEventArgs> Data;
        public event EventHandler<ConversionErrorEventArgs> Error;
        public event EventHandler<ConversionCompleteEventArgs> Complete;

        // Reads the duration and the first video stream's frame size from "ffmpeg -i FILE".
        public Task<MetaData> GetMetaDataAsync(InputFile input)
        {
            return Task.Run(() =>
            {
                // Only the duration and the first video stream's frame size are filled here, while
                // FFmpeg.NET's metadata also carries the video format, frame rate, bit rate and
                // audio data.
                var metaData = new MetaData();
                Run("-i \"" + input.FileInfo.FullName + "\"", line =>
                {
                    var duration = FindTime(line, "Duration: ");
                    if (duration.HasValue && metaData.Duration == TimeSpan.Zero)
                    {
                        metaData.Duration = duration.Value;
                    }
                    var size = Regex.Match(line, @"\b\d{2,}x\d{2,}\b");
                    if (metaData.VideoData == null && line.Contains(" Video: ") && size.Success)
                    {
                        metaData.VideoData = new MetaData.Video { FrameSize = size.Value };
                    }
                });
                return metaData;
            });
        }

        // Runs "ffmpeg -y -i INPUT OPTIONS OUTPUT". Events are raised on a thread-pool thread.
        public Task ConvertAsync(InputFile input, OutputFile output, ConversionOptions options)
        {
            return Task.Run(() =>
            {
                // Only VideoFormat and ExtraArguments are used; every other conversion option is
                // ignored here, whereas FFmpeg.NET builds ffmpeg arguments from them too.
                var arguments = "-y -i \"" + input.FileInfo.FullName + "\" -f " + options.VideoFormat
                    + options.ExtraArguments + " \"" + output.FileInfo.FullName + "\"";
                var total = TimeSpan.Zero;
                var lastLine = "";
                FFmpegException error = null;
                try
                {
                    var exitCode = Run(arguments, line =>
                    {
                        lastLine = line;
                        Data?.Invoke(this, new ConversionDataEventArgs { Input = input, Output = output, Data = line });
                        if (total == TimeSpan.Zero)
                        {
                            total = FindTime(line, "Duration: ") ?? TimeSpan.Zero;
                        }
                        var processed = FindTime(line, "time=");
                        if (processed.HasValue && total > TimeSpan.Zero)
                        {
                            Progress?.Invoke(this, new ConversionProgressEventArgs
                            {
                                Input = input, Output = output, ProcessedDuration = processed.Value, TotalDuration = total
                            });
                        }
                    });
                    if (exitCode != 0)
                    {
                        error = new FFmpegException(exitCode, "ffmpeg exited with code " + exitCode + ": " + lastLine);
                    }
                }
                catch (Win32Exception e)
                {
                    error = new FFmpegException(-1, "Could not start " + ffmpegPath + ": " + e.Message, e);
                }
                output.FileInfo.Refresh();
                if (error == null)
                {
                    Complete?.Invoke(this, new ConversionCompleteEventArgs { Input = input, Output = output });
                }
                else
                {
                    Error?.Invoke(this, new ConversionErrorEventArgs { Input = input, Output = output, Exception = error });
                }
            });
        }

        // Finds "LABELh:mm:ss.ff" in a line of ffmpeg's output; null when absent (or "N/A").
        private static TimeSpan? FindTime(string line, string label)
        {
            var match = Regex.Match(line, Regex.Escape(label) + @"(\d+):(\d+):(\d+(?:\.\d+)?)");
            if (!match.Success)
            {
                return null;
            }
            var number = new Func<int, double>(i => double.Parse(match.Groups[i].Value, CultureInfo.InvariantCulture));
            return TimeSpan.FromSeconds(number(1) * 3600 + number(2) * 60 + number(3));
        }

        // Runs ffmpeg, passes each stderr line (ends at '\r' or '\n') to onLine, returns the exit code.
        private int Run(string arguments, Action<string> onLine)
        {
            var info = new ProcessStartInfo(ffmpegPath, "-nostdin -hide_banner " + arguments);
            info.UseShellExecute = false;
            info.RedirectStandardError = true;
            info.CreateNoWindow = true;
            using (var process = Process.Start(info))
            {
                string line;
                while ((line = process.StandardError.ReadLine()) != null)
                {
                    onLine(line);
                }
                process.WaitForExit();
                return process.ExitCode;
            }
        }
    }
}
