/*
 * Runs the GDAL command-line tools from a fixed install folder as child processes, either to read
 * a layer summary with ogrinfo or to convert between Shapefile, GeoJSON and KML with ogr2ogr. Each
 * public method follows the same order: check that the inputs and the tool exist, set the GDAL
 * environment variables on this process, build the argument string, start the tool and wait for
 * it. The summary methods parse standard output through String2GdalInfo and return null on any
 * failure. The conversion methods return an OgrResult code and log the tool's output when the exit
 * code is non-zero.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using HazardMapCore.Entity.Gdal;
using HazardMapCore.Entity.Project;

namespace HazardMapCore.Utility
{

  public class GdalUtil
  {
    /// <summary>
    /// GDALのフォルダパス
    /// </summary>
    private const string GdalFolder = @"C:\Program Files\GDAL";

    /// <summary>
    /// Geojsonの最大最小座標を取得する
    /// </summary>
    /// <param name="geojsonFilePath"></param>
    /// <returns></returns>
    public static GdalInfoEntity GetGeoJSONCoordinateRange(string geojsonFilePath)
    {
      // A missing input or tool is logged and returned as null, the same value as a failed run, so
      // callers can only tell the cases apart from the log.
      if (!File.Exists(geojsonFilePath))
      {
        LogWriter.Log.Write(LoggerLib.LogLevel.Error, string.Format("GetGeoJSONCoordinateRange: file not exists. {0}", geojsonFilePath));
        return null;
      }
      var cmdPath = Path.Combine(GdalFolder, @"ogrinfo.exe");
      if (!File.Exists(cmdPath))
      {
        LogWriter.Log.Write(LoggerLib.LogLevel.Error, string.Format("GetGeoJSONCoordinateRange: cmd not exists. {0}", cmdPath));
        return null;
      }
      // This must run before Start, because the child process takes its environment from this
      // process when it starts.
      SetGdalEnvironment();
      // -al reports every layer and -so limits the output to the summary text that String2GdalInfo
      // parses. The path is quoted so that spaces survive.
      var cmdArgs = string.Format("-al -so \"{0}\"", geojsonFilePath);
      var process = CreateProcess(cmdPath, cmdArgs);
      process.Start();
      // Only standard output is redirected, so the tool's error text is not captured here. It is
      // read to the end before waiting, so a summary larger than the pipe buffer cannot block the
      // tool.
      var output = process.StandardOutput.ReadToEnd();
      process.WaitForExit();
      if (process.ExitCode != 0)
      {
        LogWriter.Log.Write(LoggerLib.LogLevel.Error, string.Format("GetGeoJSONCoordinateRange: error. {0}", output));
        return null;
      }
      // A successful run returns a parsed entity even if no known keys appear.
      return String2GdalInfo(output);
    }

    /// <summary>
    /// Shapeファイルの情報を取得する
    /// </summary>
    /// <param name="shapeFilePath"></param>
    /// <returns></returns>
    public static GdalInfoEntity GetShapeInfo(string shapeFilePath)
    {
      if (!File.Exists(shapeFilePath))
      {
        LogWriter.Log.Write(LoggerLib.LogLevel.Error, string.Format("GetShapeInfo: file not exists. {0}", shapeFilePath));
        return null;
      }
      var cmdPath = Path.Combine(GdalFolder, @"ogrinfo.exe");
      if (!File.Exists(cmdPath))
      {
        LogWriter.Log.Write(LoggerLib.LogLevel.Error, string.Format("GetShapeInfo: cmd not exists. {0}", cmdPath));
        return null;
      }
      SetGdalEnvironment();
      // Here the layer is named explicitly after the data source. For a Shapefile the layer name
      // is the file name without its extension, so C:\data\river.shp gives layer river. -ro opens
      // the source read-only.
      var cmdArgs = @"-ro -so ""{0}"" ""{1}""";
      var layerName = Path.GetFileNameWithoutExtension(shapeFilePath);
      cmdArgs = string.Format(cmdArgs, shapeFilePath, layerName);
      var process = CreateProcess(cmdPath, cmdArgs);
      process.Start();
      var output = process.StandardOutput.ReadToEnd();
      process.WaitForExit();
      if (process.ExitCode != 0)
      {
        LogWriter.Log.Write(LoggerLib.LogLevel.Error, string.Format("GetShapeInfo: error. {0}", output));
        return null;
      }
      return String2GdalInfo(output);
    }

    /// <summary>
    /// 文字列をGDALINFOクラスに変換する
    /// </summary>
    /// <param name="geojsonInfo"></param>
    /// <returns></returns>
    private static GdalInfoEntity String2GdalInfo(string geojsonInfo)
    {
      // 返却値
      var result = new GdalInfoEntity();

      // GeometryとExtentは、Layerの下の階層にあるため
      // それようのフラグ
      var isLayer = false;

      // LayerSrsWKTパラメータ用フラグ
      var isLayerSrsWKT = false;

      // 各行ごとに情報を解析する
      foreach (var row in geojsonInfo.Replace("\r", string.Empty).Split('\n'))
      {
        // 行をコロン区切りで分割する
        var splited = row.Split(':').Select(c => c.Trim()).ToArray();
        // Each line is split at every colon and only the first two pieces are used, so a value
        // that itself contains a colon is cut off there. A line with no colon yields only prop and
        // an empty detail.
        var prop = splited[0];
        var detail = string.Empty;
        // 詳細文字列がある場合は、取り出す
        if (2 <= splited.Length)
        {
          // Any line containing a colon therefore ends the WKT block. The Layer SRS WKT line
          // itself reopens it further down.
          detail = splited[1];

          // 文字列の連結を終了する
          isLayerSrsWKT = false;
        }
        // Layer name, Geometry, Feature Count and Extent are matched before the isLayer check, so
        // they are read wherever they appear.
        if ("Layer name".Equals(prop))
        {
          result.LayerName = detail;

          // GeometryとExtentは、Layerの下の階層にある
          isLayer = true;
        }
        else if ("Geometry".Equals(prop))
        {
          result.Geometry = detail;
        }
        else if ("Feature Count".Equals(prop))
        {
          var parseResult = 0;
          // A count that does not parse, such as an empty detail, leaves FeatureCount unchanged.
          if (int.TryParse(detail, out parseResult))
          {
            result.FeatureCount = parseResult;
          }
        }
        else if ("Extent".Equals(prop))
        {
          // 括弧を削除
          Func<string, string> trimBrackets = delegate (string val)
          {
            return val.Trim().TrimStart('(').TrimEnd(')');
          };
          // 文字列をコーディネートエンティティに変換する
          Func<string, CoordinateEntity> string2Coordinate = delegate (string val)
          {
            var resultCoordinate = new CoordinateEntity();
            // The first number is taken as longitude and the second as latitude. A part that is
            // absent or fails to parse leaves that coordinate at the entity's initial value.
            var latLon = val.Split(',').Select(l => l.Trim()).ToArray();
            var tmpLon = 0.0;
            if (double.TryParse(latLon[0], out tmpLon)) { resultCoordinate.Lon = tmpLon; }
            var tmpLat = 0.0;
            if (2 <= latLon.Length && double.TryParse(latLon[1], out tmpLat)) { resultCoordinate.Lat = tmpLat; }
            return resultCoordinate;
          };

          // The extent is split on the " - " between the two pairs, so a negative coordinate keeps
          // its sign.
          var splitedDetail = detail.Split(new[] { " - " }, StringSplitOptions.None);
          // Example: detail "(139.5, 35.2) - (140.1, 35.9)" splits into two parts, and
          // trimBrackets turns the first into "139.5, 35.2". MinCoordinate becomes Lon 139.5, Lat
          // 35.2 and MaxCoordinate Lon 140.1, Lat 35.9. Without a second part, MaxCoordinate is a
          // new empty entity.
          result.MinCoordinate = string2Coordinate(trimBrackets(splitedDetail[0]));
          result.MaxCoordinate = 2 <= splitedDetail.Length ? string2Coordinate(trimBrackets(splitedDetail[1])) : new CoordinateEntity();
        }
        else if ("Layer SRS WKT".Equals(prop))
        {
          // Starts collecting the WKT: the text after the colon is appended now, and the branch
          // below appends each following line that has no colon.
          isLayerSrsWKT = true;
          result.LayerSrsWkt += detail;
        }
        else if (isLayer)
        {
          // 文字列を連結する
          if (isLayerSrsWKT)
          {
            // The raw row is appended with its indentation and no separator, so LayerSrsWkt is the
            // source lines run together. Other non-empty lines after Layer name go into Layers as
            // name and value.
            result.LayerSrsWkt += row;
          }
          else if (!string.IsNullOrEmpty(prop))
          {
            // プロパティ名を持つことがある
            result.Layers.Add(prop, detail);
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Shapeからgeojsonへ変換する
    /// </summary>
    /// <param name="shapeFilePath"></param>
    /// <param name="geojsonFilePath"></param>
    /// <param name="field"></param>
    /// <returns></returns>
    public static OgrResult Shape2Geojson(string shapeFilePath, string geojsonFilePath, string field)
    {
      //Shpファイルがなければ、終了
      if (!File.Exists(shapeFilePath))
        return OgrResult.ShpNotExists;
      //Shxファイルがなければ、終了
      if (!File.Exists(GetShxFilePath(shapeFilePath)))
        return OgrResult.ShxNotExists;
      //Dbfファイルがなければ、終了
      if (!File.Exists(GetDbfFilePath(shapeFilePath)))
        return OgrResult.DbfNotExists;

      //ogr2ogr実行ファイルがなければ、終了
      var cmdPath = Path.Combine(GdalFolder, @"ogr2ogr.exe");
      if (!File.Exists(cmdPath))
        return OgrResult.CmdNotExists;

      var folderName = Path.GetDirectoryName(geojsonFilePath);
      if (!Directory.Exists(folderName))
        Directory.CreateDirectory(folderName);

      //GDAL環境変数を設定する
      SetGdalEnvironment();

      //書き出し先ファイル名が存在していたら、削除する
      if (File.Exists(geojsonFilePath))
        File.Delete(geojsonFilePath);

      // Placeholders are {0} target SRS, {1} optional -sql clause, {2} output path, {3} source SRS
      // and {4} input path. SHAPE_ENCODING makes GDAL read the Shapefile attributes as Shift_JIS,
      // and -lco passes an ENCODING option to the output layer.
      var cmdFormat = @"--config SHAPE_ENCODING Shift_JIS -f GeoJSON -t_srs {0} {1} ""{2}"" -s_srs {3} ""{4}"" -lco ENCODING=Shift_JIS";
      var layerName = Path.GetFileNameWithoutExtension(shapeFilePath);
      // With an empty field, no -sql clause is added. Example: field depth on river.shp gives -sql
      // "select \"depth\" from \"river\"", which selects only that column.
      var sql = string.IsNullOrEmpty(field) ? string.Empty : string.Format(@"-sql ""select \""{0}\"" from \""{1}\""""", EscapeSqlValue(field), EscapeSqlValue(layerName));
      // The source reference system is given explicitly with -s_srs rather than read from the
      // file, and the output is reprojected to the -t_srs system.
      var cmdArgs = string.Format(cmdFormat, "EPSG:4326", sql, geojsonFilePath, "EPSG:4612", shapeFilePath);

      // 実行する
      var process = CreateProcess(cmdPath, cmdArgs);
      process.Start();
      process.WaitForExit();
      if (process.ExitCode != 0)
      {
        LogWriter.Log.Write(LoggerLib.LogLevel.Error, string.Format("Shape2Geojson error. {0}", process.StandardOutput.ReadToEnd()));
        return OgrResult.Failed;
      }
      return OgrResult.Success;
    }

    /// <summary>
    /// 機能：測地座標系をWGS84からJGD2000に変換する
    /// </summary>
    /// <param name="shapeSrcPath">変換元のShapeファイル</param>
    /// <param name="shapeDestPath">変換先のShapeファイル</param>
    /// <returns>変換結果</returns>
    public static OgrResult ShapeProjectionConvert(string shapeSrcPath, string shapeDestPath)
    {
      //Shpファイルがなければ、終了
      if (!File.Exists(shapeSrcPath))
        return OgrResult.ShpNotExists;
      //Shxファイルがなければ、終了
      if (!File.Exists(GetShxFilePath(shapeSrcPath)))
        return OgrResult.ShxNotExists;
      //Dbfファイルがなければ、終了
      if (!File.Exists(GetDbfFilePath(shapeSrcPath)))
        return OgrResult.DbfNotExists;

      //ogr2ogr実行ファイルがなければ、終了
      var cmdPath = Path.Combine(GdalFolder, @"ogr2ogr.exe");
      if (!File.Exists(cmdPath))
        return OgrResult.CmdNotExists;

      var folderName = Path.GetDirectoryName(shapeDestPath);
      if (!Directory.Exists(folderName))
        Directory.CreateDirectory(folderName);

      //GDAL環境変数を設定する
      SetGdalEnvironment();

      //書き出し先ファイル名が存在していたら、削除する
      if (File.Exists(shapeDestPath))
        File.Delete(shapeDestPath);

      // The source and target codes are the reverse of those in Shape2Geojson. Only the .shp
      // output path is deleted beforehand, so any sibling files from an earlier output with the
      // same name are left as they are.
      var cmdFormat = @"-s_srs {0} -t_srs {1} ""{2}"" ""{3}"" -lco ENCODING=932";
      var cmdArgs = string.Format(cmdFormat, "EPSG:4326", "EPSG:4612", shapeDestPath, shapeSrcPath);

      // 実行する
      var process = CreateProcess(cmdPath, cmdArgs);
      process.Start();
      process.WaitForExit();
      if (process.ExitCode != 0)
      {
        LogWriter.Log.Write(LoggerLib.LogLevel.Error, string.Format("ShapeProjectionConvert error. {0}", process.StandardOutput.ReadToEnd()));
        return OgrResult.Failed;
      }
      return OgrResult.Success;
    }

    /// <summary>
    /// Kmlファイルをgeojson形式に変換する
    /// </summary>
    /// <param name="kmlFilePath"></param>
    /// <param name="geojsonFilePath"></param>
    /// <returns></returns>
    public static OgrResult Kml2Geojson(string kmlFilePath, string geojsonFilePath)
    {
      //ogr2ogr実行ファイルがなければ、終了
      var cmdPath = Path.Combine(GdalFolder, @"ogr2ogr.exe");
      // Unlike the Shapefile methods, this method does not check that the KML input exists, so
      // only the tool's exit code can report that case as Failed.
      if (!File.Exists(cmdPath))
        return OgrResult.CmdNotExists;

      var folderName = Path.GetDirectoryName(geojsonFilePath);
      if (!Directory.Exists(folderName))
        Directory.CreateDirectory(folderName);

      //GDAL環境変数を設定する
      SetGdalEnvironment();

      //書き出し先ファイル名が存在していたら、削除する
      if (File.Exists(geojsonFilePath))
        File.Delete(geojsonFilePath);

      // No reference system options are passed, unlike Shape2Geojson; only the output format is
      // set.
      var cmdArgs = string.Format(@"-f GeoJSON ""{0}"" ""{1}""", geojsonFilePath, kmlFilePath);

      // 実行する
      var process = CreateProcess(cmdPath, cmdArgs);
      process.Start();
      process.WaitForExit();
      if (process.ExitCode != 0)
      {
        LogWriter.Log.Write(LoggerLib.LogLevel.Error, string.Format("Kml2Geojson error. {0}", process.StandardOutput.ReadToEnd()));
        return OgrResult.Failed;
      }
      return OgrResult.Success;
    }

    /// <summary>
    /// shapeファイルをKMLファイルへ変換します
    /// </summary>
    /// <param name="shapeSrcPath"></param>
    /// <param name="kmlDestPath"></param>
    /// <returns></returns>
    public static OgrResult Shape2KML(string shapeSrcPath, string kmlDestPath)
    {
      //Shpファイルがなければ、終了
      if (!File.Exists(shapeSrcPath))
        return OgrResult.ShpNotExists;
      //Shxファイルがなければ、終了
      if (!File.Exists(GetShxFilePath(shapeSrcPath)))
        return OgrResult.ShxNotExists;
      //Dbfファイルがなければ、終了
      if (!File.Exists(GetDbfFilePath(shapeSrcPath)))
        return OgrResult.DbfNotExists;

      //ogr2ogr実行ファイルがなければ、終了
      var cmdPath = Path.Combine(GdalFolder, @"ogr2ogr.exe");
      if (!File.Exists(cmdPath))
        return OgrResult.CmdNotExists;

      var folderName = Path.GetDirectoryName(kmlDestPath);
      if (!Directory.Exists(folderName))
        Directory.CreateDirectory(folderName);

      //GDAL環境変数を設定する
      SetGdalEnvironment();

      //書き出し先ファイル名が存在していたら、削除する
      if (File.Exists(kmlDestPath))
        File.Delete(kmlDestPath);

      // Same pattern with KML as the output format. Neither reference system options nor the
      // SHAPE_ENCODING setting used by Shape2Geojson are passed here.
      var cmdArgs = string.Format(@"-f KML ""{0}"" ""{1}""", kmlDestPath, shapeSrcPath);

      //実行する
      var process = CreateProcess(cmdPath, cmdArgs);
      process.Start();
      process.WaitForExit();
      if (process.ExitCode != 0)
      {
        LogWriter.Log.Write(LoggerLib.LogLevel.Error, string.Format("Shape2KML error. {0}", process.StandardOutput.ReadToEnd()));
        return OgrResult.Failed;
      }
      return OgrResult.Success;
    }

    /// <summary>
    /// Builds the sibling path by swapping the extension, so C:\data\river.shp gives
    /// C:\data\river.SHX, and that is the name the existence checks test.
    /// </summary>
    public static string GetShxFilePath(string shapeFilePath)
    {
      return GetFilePath(shapeFilePath, ".SHX");
    }

    public static string GetDbfFilePath(string shapeFilePath)
    {
      return GetFilePath(shapeFilePath, ".DBF");
    }
    //GDAL環境変数を設定する
    private static void SetGdalEnvironment()
    {
      // These are process-wide variables that stay set after the call, so later child processes
      // see them too. GDAL_DATA points the tools at the support files under the install folder,
      // and GDAL_FILENAME_IS_UTF8=NO makes GDAL treat file name arguments as local code page text
      // instead of UTF-8.
      Environment.SetEnvironmentVariable("GDAL_DATA", Path.Combine(GdalFolder, @"gdal-data"), EnvironmentVariableTarget.Process);
      Environment.SetEnvironmentVariable("GDAL_FILENAME_IS_UTF8", "NO", EnvironmentVariableTarget.Process);
    }

    private static Process CreateProcess(string cmd, string args)
    {
      // UseShellExecute must be false for RedirectStandardOutput to take effect, and
      // CreateNoWindow keeps a console window from opening on each run.
      return new Process
      {
        StartInfo = new ProcessStartInfo
        {
          FileName = cmd,
          Arguments = args,
          CreateNoWindow = true,
          UseShellExecute = false,
          RedirectStandardOutput = true
        }
      };
    }

    private static string GetFilePath(string shapeFilePath, string extension)
    {
      // For a bare file name the folder is empty, so Path.Combine returns only the new name,
      // relative to the current directory.
      var folderName = Path.GetDirectoryName(shapeFilePath);
      var fileName = Path.GetFileNameWithoutExtension(shapeFilePath) + extension;
      return Path.Combine(folderName, fileName);
    }

    /// <summary>
    /// SQLの識別子用にエスケープする
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    private static string EscapeSqlValue(string value)
    {
      // Doubles double quotes for the quoted SQL identifier and backslash-escapes them so the
      // value stays inside the quoted -sql argument.
      return value.Replace("\"", "\"\"").Replace("\"", "\\\"");
    }
  }
}
