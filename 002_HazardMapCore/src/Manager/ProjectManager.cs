/*
 * Keeps the open project's entity, file path and folder, plus a SymbolMasterManager for that
 * folder, and creates, opens, saves and closes it. CreateNew or Open must run first, because
 * saving, importing, exporting and the id helpers all read Project. The original-symbol import and
 * the export also need SymMngr. Imports turn CSV rows into LayerSymbolEntity lists through a
 * SymbolParser and report row errors as text; they hand the list back without storing it in the
 * project. Export writes the project's symbols back as CSV, looking up each type name in the
 * symbol master.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using HazardMapCore.Common;
using HazardMapCore.Entity;
using HazardMapCore.Entity.Project;
using HazardMapCore.Utility;

namespace HazardMapCore.Manager
{
    public class ProjectManager
    {
        /// <summary>
        /// Encoding for exported CSV files, a fixed code page rather than the UTF-8 used for the
        /// XML files.
        /// </summary>
        private static readonly Encoding CsvEnc = Encoding.GetEncoding(932);

        #region プロパティ
        public ProjectEntity Project { get; set; }
        public string ProjectFolder { get; protected set; }
        public string ProjectFile { get; protected set; }
        /// <summary>
        /// プロジェクト名
        /// </summary>
        public string ProjectName
        {
            // The project name is the last segment of the folder path, so projects\River gives
            // River. It is empty when no project is open.
            get
            {
                if (string.IsNullOrEmpty(ProjectFolder)) { return string.Empty; }
                return Path.GetFileName(ProjectFolder);
            }
        }
        public SymbolMasterManager SymMngr { get; set; }
        #endregion

        #region 新規作成、保存、終了
        /// <summary>
        /// プロジェクトを新規作成する
        /// </summary>
        /// <param name="projName"></param>
        public void CreateNew(string projName, string folderPath)
        {
            // The project lives in folderPath\projName, and that folder is created if it is
            // missing. ProjectFolder must be set before the symbol master is created inside it.
            string tempProjFilePath = GetTemplateProjectFilePath();
            ProjectFolder = Path.Combine(folderPath, projName);
            ProjectFile = Path.Combine(ProjectFolder, Constant.ProjectFileName);

            if (!Directory.Exists(ProjectFolder))
            {
                Directory.CreateDirectory(ProjectFolder);
            }

            // A template project file, when present, is copied over any existing project file and
            // then loaded, so the new project starts with the template's definitions. Without a
            // template, an empty project is saved instead.
            if(File.Exists(tempProjFilePath))
            {
                // 安全圏等定義ファイル
                File.Copy(tempProjFilePath, ProjectFile, true);
                Project = ProjectEntity.Load<ProjectEntity>(ProjectFile);
            }
            else
            {
                Project = new ProjectEntity();
                Project.Save(ProjectFile);
            }

            // A fresh manager seeds the project's symbol master from the template folder.
            SymMngr = new SymbolMasterManager();
            SymMngr.CreateNew(GetTemplateFolderPath(), ProjectFolder);
        }

        /// <summary>
        /// プロジェクトを開く
        /// </summary>
        /// <param name="projFilePath"></param>
        /// <returns></returns>
        public bool Open(string projFilePath)
        {
            // The file is loaded before the paths are assigned, so a load that throws leaves
            // ProjectFile and ProjectFolder as they were. The folder is then taken from the file's
            // directory, and the symbol master is reopened from it. The method always returns
            // true.
            Project = ProjectEntity.Load<ProjectEntity>(projFilePath);
            ProjectFile = projFilePath;
            ProjectFolder = Path.GetDirectoryName(ProjectFile);

            SymMngr = new SymbolMasterManager();
            SymMngr.Open(ProjectFolder);

            return true;
        }

        /// <summary>
        /// プロジェクトを保存する
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            // Overwrites ProjectFile and needs an open project. The method always returns true.
            this.Project.Save(ProjectFile);
            return true;
        }

        /// <summary>
        /// プロジェクトを閉じる
        /// </summary>
        /// <returns></returns>
        public bool Close()
        {
            this.Project = null;
            this.ProjectFile = null;
            this.ProjectFolder = null;
            return true;
        }   
        #endregion

        #region プロジェクト取得
        /// <summary>
        /// プロジェクトフォルダにあるフォルダを取得する
        /// </summary>
        /// <returns>Key:プロジェクト名  Value:プロジェクトファイルパス</returns>
        public Dictionary<string, string> GetProjects()
        {
            // Maps each subfolder of the projects folder to the project file path inside it;
            // whether that file exists is not checked. The result is empty when the projects
            // folder is missing. Folder names are unique within one directory, so Add never meets
            // a duplicate key.
            Dictionary<string, string> fileDic = new Dictionary<string, string>();
            if (Directory.Exists(Constant.ProjectsFolder))
            {
                foreach (var proj in Directory.GetDirectories(Constant.ProjectsFolder, "*", SearchOption.TopDirectoryOnly))
                {
                    string projName = Path.GetFileName(proj);
                    string fileName = Constant.ProjectFileName;
                    string fullPath = Path.Combine(proj, fileName);
                    fileDic.Add(projName, fullPath);
                }
            }
            return fileDic;
        }

        public string ImportHinansyoSymbol(List<string[]> csvLines, out List<LayerSymbolEntity> symbols)
        {
            // This parser assigns a fixed reserved type id and never reads the master, so null is
            // passed. The same holds for HinanbasyoSymbolParser below.
            var parser = new HinansyoSymbolParser(null);
            return ImportSpecificSymbol(csvLines, parser, Constant.SymbolType.Hinansyo, out symbols);
        }

        public string ImportHinanbasyoSymbol(List<string[]> csvLines, out List<LayerSymbolEntity> symbols)
        {
            var parser = new HinanbasyoSymbolParser(null);
            return ImportSpecificSymbol(csvLines, parser, Constant.SymbolType.Hinanbasyo, out symbols);
        }


        public string ImportOriginalSymbol(List<string[]> csvLines, out List<LayerSymbolEntity> symbols)
        {
            // Original symbols name their type in the CSV, so this parser needs the project's
            // symbol types. Unlike the specific imports, this returns the parsed rows alone, not
            // merged with existing symbols. It also fills symbols with the rows that parsed even
            // when other rows failed.
            return this.ImportSymbol(csvLines, new OriginalSymbolParser(SymMngr.SymbolMaster.SymbolTypes), out symbols);
        }

        public string ImportSpecificSymbol(List<string[]> csvLines, SymbolParser parser, Constant.SymbolType symType, out List<LayerSymbolEntity> symbols)
        {
            // symbols stays null on any error, whether from parsing or a duplicate name. On
            // success it holds every existing symbol of other types followed by the imported ones,
            // so the old symbols of the imported type are dropped.
            symbols = null;
            var error = ImportSymbol(csvLines, parser, out List<LayerSymbolEntity> tempSymbols);
            if (string.IsNullOrEmpty(error))
            {
                // This is a deferred query: each Any call and the final Concat evaluate it again
                // against Project.LayerSymbol.
                var otherSymbols = this.Project.LayerSymbol.Where(c => !Constant.SymbolTypeId.IsSameType(c.SymbolTypeId, symType));
                // Without errors every line after the header that is not blank became one symbol,
                // in order, so these are the one-based CSV line numbers of tempSymbols.
                var lineNos = Enumerable.Range(1, csvLines.Count)
                    .Where(n => n > 1 && !string.IsNullOrEmpty(string.Join(string.Empty, csvLines[n - 1]))).ToList();
                // For example, a header, a row, a blank line and another row give lineNos [2, 4].
                List<string> errorMsg = new List<string>();
                for (int i = 0; i < tempSymbols.Count; i++)
                {
                    var sym = tempSymbols[i];
                    // Here names are only checked against symbols of other types; ImportSymbol
                    // already reported duplicates inside the file.
                    if (otherSymbols.Any(o => o.Name == sym.Name))
                    {
                        // The CSV line number is reported, the same as ImportSymbol's messages.
                        errorMsg.Add(string.Format("{0}行目 - 名称: {1} は重複しています。", lineNos[i], sym.Name));
                    }
                }

                if (errorMsg.Any())
                {
                    error = string.Join("\r\n", errorMsg);
                }
                else
                {
                    symbols = otherSymbols.Concat(tempSymbols).ToList();
                }
            }
            return error;
        }

        /// <summary>
        /// Line numbers are one-based and count the header and blank lines, so they match the file.
        /// A row the parser rejects is reported with the parser's message and dropped. A row whose
        /// name repeats an earlier one is reported but still added. With no errors the joined
        /// string is empty, which callers test with IsNullOrEmpty.
        /// </summary>
        protected string ImportSymbol(List<string[]> csvLines, SymbolParser parser, out List<LayerSymbolEntity> symbols)
        {
            List<string> errMsg = new List<string>();
            symbols = new List<LayerSymbolEntity>();
            int no = 0;
            foreach (var col in csvLines)
            {
                no++;
                if (no == 1) { continue; } // Skip header
                // A row is blank when all its cells are empty: ["", ""] joins to an empty string.
                if (string.IsNullOrEmpty(string.Join(string.Empty, col))) { continue; }

                var entity = parser.Parse(col);
                if (entity == null)
                {
                    errMsg.Add(string.Format("{0}行目 - {1}", no, parser.ErrorMessage));
                    continue;
                }
                if (symbols.Any(s => s.Name == entity.Name))
                {
                    errMsg.Add(string.Format("{0}行目 - 名称: {1} は重複しています。", no, entity.Name));
                }
                symbols.Add(entity);
            }
            return string.Join("\r\n", errMsg);
        }

        /// <summary>
        /// 表記をCSVファイルに出力する
        /// </summary>
        /// <param name="csvFilePath"></param>
        public void ExportSymbol(string csvFilePath, OutputMode mode)
        {
            // The target folder is created if it is missing, and the file is overwritten.
            var csvFolder = Path.GetDirectoryName(csvFilePath);
            if (!Directory.Exists(csvFolder))
            {
                Directory.CreateDirectory(csvFolder);
            }
            using (var writer = new StreamWriter(csvFilePath, false, CsvEnc))
            {
                // Only the two modes handled here write lines; any other mode leaves an empty
                // file.
                if (mode == OutputMode.SymbolAndName)
                {
                    writer.WriteLine("名称,種別,階数,経度,緯度,名称経度,名称緯度");
                    foreach (var sym in this.Project.LayerSymbol)
                    {
                        // Coordinates are formatted with Constant.LonLatFormat. The type column
                        // holds the type's name, found by id in the symbol master.
                        string formatStr = "{0},{1},{2}," +
                                           "{3:" + Constant.LonLatFormat + "}," +
                                           "{4:" + Constant.LonLatFormat + "}," +
                                           "{5:" + Constant.LonLatFormat + "}," +
                                           "{6:" + Constant.LonLatFormat + "}";
                        // Single needs exactly one master type with this id and throws otherwise.
                        var type = SymMngr.SymbolMaster.SymbolTypes.Single(t => t.SymbolTypeId == sym.SymbolTypeId);
                        var line = string.Format(formatStr, sym.Name, type.Type, sym.FloorNumber,
                                                            sym.Coordinate.Lon, sym.Coordinate.Lat,
                                                            sym.NameCoordinate.Lon, sym.NameCoordinate.Lat);
                        writer.WriteLine(line);
                    }
                }
                else if (mode == OutputMode.Symbol)
                {
                    // Same layout as above, without the columns for the name position.
                    writer.WriteLine("名称,種別,階数,経度,緯度");
                    foreach (var sym in this.Project.LayerSymbol)
                    {
                        string formatStr = "{0},{1},{2}," +
                                           "{3:" + Constant.LonLatFormat + "}," +
                                           "{4:" + Constant.LonLatFormat + "}";
                        var type = SymMngr.SymbolMaster.SymbolTypes.Single(t => t.SymbolTypeId == sym.SymbolTypeId);
                        var line = string.Format(formatStr, sym.Name, type.Type, sym.FloorNumber,
                                                            sym.Coordinate.Lon, sym.Coordinate.Lat);
                        writer.WriteLine(line);
                    }
                }
            }
        }
        #endregion


        #region IDを取得
        /// <summary>
        /// Each GetNew*Id method returns one more than the largest id in its list, or 1 when the
        /// layer is null or empty. For example, ids 3 and 7 give 8, and free ids below the maximum
        /// are not reused.
        /// </summary>
        public long GetNewMapId()
        {
            if (this.Project.LayerMap == null || !this.Project.LayerMap.ShapeMaps.Any())
            {
                return 1;
            }
            return this.Project.LayerMap.ShapeMaps.Max(m => m.Id) + 1;
        }

        public long GetNewDepthId()
        {
            if (this.Project.LayerMesh == null || !this.Project.LayerMesh.ShapeDepths.Any())
            {
                return 1;
            }
            return this.Project.LayerMesh.ShapeDepths.Max(m => m.Id) + 1;
        }

        public long GetNewContourId()
        {
            if (this.Project.LayerMesh == null || !this.Project.LayerMesh.ShapeContours.Any())
            {
                return 1;
            }
            return this.Project.LayerMesh.ShapeContours.Max(m => m.Id) + 1;
        }

        public long GetNewDzoneId()
        {
            if (this.Project.LayerDzone == null || !this.Project.LayerDzone.ShapeDzones.Any())
            {
                return 1;
            }
            return this.Project.LayerDzone.ShapeDzones.Max(m => m.Id) + 1;
        }

        public long GetNewSymbolId()
        {
            if (this.Project.LayerSymbol == null || !this.Project.LayerSymbol.Any())
            {
                return 1;
            }
            return this.Project.LayerSymbol.Max(s => s.Id) + 1;
        }

        public bool ExistType(long symbolTypeId)
        {
            // True when at least one symbol in the project uses this type id.
            if (!this.Project.LayerSymbol.Any(s => s.SymbolTypeId == symbolTypeId))
            {
                return false;
            }
            return true;
        }
        #endregion

        #region 汎用
        /// <summary>
        /// 参照用テンプレートプロジェクトファイル(安全圏等定義ファイル)を取得する
        /// </summary>
        /// <returns></returns>
        static string GetTemplateProjectFilePath()
        { 
            // The template project file sits in AppRootFolder\template and has the same file name
            // as every project file.
            return Path.Combine(GetTemplateFolderPath(), Constant.ProjectFileName);
        }

        /// <summary>
        /// テンプレートフォルダのパスを取得する
        /// </summary>
        /// <returns></returns>
        static string GetTemplateFolderPath()
        {
            return Path.Combine(Constant.AppRootFolder, "template");
        }
        #endregion
    }
}
