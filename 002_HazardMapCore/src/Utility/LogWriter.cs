/*
 * Exposes one shared logger, which stays null until Init is called, writing to a log folder under
 * the application root at the given level.
 */
using LoggerLib;
using System.IO;
using HazardMapCore.Common;

namespace HazardMapCore.Utility
{

  public class LogWriter
  {
    /// <summary>
    /// このファイルのログを出力する場合、この変数を経由して出力を行う
    /// </summary>
    public static Logger Log;
    private static string LogFolder = Path.Combine(Constant.AppRootFolder, "log");

    /// <summary>
    /// 起動時に初期化を行う
    /// </summary>
    public static void Init(LogLevel level)
    {
      Log = new Logger(LogFolder, level);
    }
  }
}
