/*
 * Appends timestamped, level-tagged lines to a text file and rotates that file once it grows past
 * a size limit. Each write first creates the folder if needed. It then renames an oversized file
 * with a timestamp suffix and prunes older renamed copies. Finally it appends the line using code
 * page 932. Level filtering happens before the timestamp is added.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace LoggerLib
{
    public enum LogLevel : byte
    {
        Error = 0,
        Warning,
        Info,
        Debug,
        None,
        ERROR = Error,
        DEBUG = Debug
    }

    public class Logger
    {
        private const string Delimiter = "\t";
        private const string ExDelimiter = "\r\n";
        private const string DateFormat = "yyyy/MM/dd HH:mm:ss.fff";
        private const char FileDelimiter = '_';

        public string LogFolder { get; set; } = "";
        public string FileName { get; set; } = "Log.txt";
        public int BackupCount { get; set; } = 2;
        /// <summary>
        /// Measured in kilobytes: Rotate multiplies it by 1024, so the default 1024 rotates at
        /// 1,048,576 bytes.
        /// </summary>
        public long FileSize { get; set; } = 1024;
        public static LogLevel[] LogLevels { get; } = new LogLevel[] { LogLevel.Error, LogLevel.Warning, LogLevel.Info, LogLevel.Debug, LogLevel.None };
        public LogLevel Level { get; set; } = LogLevel.Info;

        public Logger(string folder, LogLevel level)
        {
            LogFolder = folder;
            Level = level;
        }

        public void Write(string msg)
        {
            var log = DateTime.Now.ToString(DateFormat) + Delimiter + msg;

            CreateFolder(LogFolder);
            Rotate(LogFolder, FileName, BackupCount, FileSize);
            Output(LogFolder, FileName, log);
        }

        public void Write(LogLevel level, string msg)
        {
            if (Level == LogLevel.None) return;
            // Lower values are more severe. With Level Info (2), Debug (3) is dropped while Error
            // (0) and Warning (1) pass.
            if (level > Level) return;
            var log = level.ToString() + Delimiter + msg;
            Write(log);
        }

        public void Write(LogLevel level, string msg, Exception ex)
        {
            // The exception text starts on a new line, so one entry can span several lines of the
            // file.
            var log = msg + ExDelimiter + ex.ToString();
            Write(level, log);
        }

        private void Output(string folder, string fileName, string log)
        {
            using (var sw = new StreamWriter(Path.Combine(folder, fileName), true, Encoding.GetEncoding(932)))
            {
                sw.WriteLine(log);
            }
        }

        private void CreateFolder(string folder)
        {
            if (Directory.Exists(folder)) return;
            Directory.CreateDirectory(folder);
        }

        private void Rotate(string folder, string file, int count, long size)
        {
            var logfile = Path.Combine(folder, file);
            if (!File.Exists(logfile)) return;
            var info = new FileInfo(logfile);
            if (info.Length < size * 1024) return;

            var fname = Path.GetFileNameWithoutExtension(file);
            var ext = Path.GetExtension(file);

            // The rotated name is the base name, an underscore, a 14-digit yyyyMMddHHmmss stamp
            // and the original extension.
            var newfile = fname + FileDelimiter + DateTime.Now.ToString("yyyyMMddHHmmss") + ext;
            var rlogfile = Path.Combine(folder, newfile);
            File.Move(logfile, rlogfile);

            // Each '?' matches one character, so the pattern targets names carrying the 14-digit
            // stamp built above.
            var filenameformat = fname + FileDelimiter + "??????????????" + ext;
            var files = Directory.GetFiles(folder, filenameformat, SearchOption.TopDirectoryOnly);
            Array.Sort(files);
            // The stamp sorts lexically in time order, so descending order puts the newest first.
            // The first count files are kept and the rest deleted; with count 2 and four rotated
            // files, the two oldest go.
            var desc = files.OrderByDescending(f => f).ToArray();
            for (int i = 0; i < desc.Length; i++)
            {
                if (i < count) continue;
                File.Delete(desc[i]);
            }
        }
    }
}
