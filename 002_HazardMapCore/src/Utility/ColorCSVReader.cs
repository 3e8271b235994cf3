/*
 * Reads a legend color file from the legend folder and returns its lines, each trimmed, joined
 * into one semicolon-separated string.
 */
using System;
using System.Collections.Generic;
using System.IO;

using HazardMapCore.Common;

namespace HazardMapCore.Utility
{
    class ColorCSVReader
    {
        public static string GetColors(string filename)
        {
            List<string> list = new List<string>();
            try
            {
                using (StreamReader sr = new StreamReader(Path.Combine(Constant.LegendFolder, filename)))
                {
                    while (!sr.EndOfStream)
                    {
                        string line = sr.ReadLine();
                        list.Add(line.Trim());
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged, not thrown, so the caller gets the lines read before the
                // error, or an empty string if there were none.
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
            }

            // Lines " a" and "b " give "a;b"; a blank line stays as an empty entry, so "a", "",
            // "b" gives "a;;b".
            return string.Join(";", list);
        }
    }
}
