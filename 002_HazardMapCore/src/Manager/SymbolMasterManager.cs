/*
 * Manages a project's symbol master: the symbolmaster folder inside the project folder, its
 * SymbolMaster.xml, and an images subfolder holding the icons. CreateNew seeds the folder from a
 * template copy, or creates it empty, and then calls Open. Open loads the XML, or saves a new
 * empty one, and makes sure the images folder exists. The file and image paths are set by Open, so
 * GetImageList needs Open to have run first.
 */
using HazardMapCore.Entity.Master;
using HazardMapCore.Utility;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace HazardMapCore.Manager
{
    public class SymbolMasterManager
    {
        protected const string FolderName = "symbolmaster";
        protected const string SymbolMasterFileName = "SymbolMaster.xml";

        public SymbolMasterEntity SymbolMaster { get; set; }

        public string SymbolMasterFile { get; set; }
        public string SymbolMasterFolder { get; set; }
        public string SymbolMasterImageFolder { get; set; }

        public void CreateNew(string templateFolder, string projFolder)
        {
            // SymbolMasterFolder is set only here, not by Open, so it stays unset for a project
            // that was only opened.
            string templateSymFolder = Path.Combine(templateFolder, SymbolMasterManager.FolderName);
            this.SymbolMasterFolder = GetSymbolMasterFolderPath(projFolder);
            if (Directory.Exists(templateSymFolder))
            {
                Util.CopyDirectory(templateSymFolder, this.SymbolMasterFolder);
            }
            else
            {
                Directory.CreateDirectory(this.SymbolMasterFolder);
            }
            // Open runs last so that it finds the copied or newly created folder.
            Open(projFolder);
        }

        public void Open(string projFolder)
        {
            this.SymbolMasterFile = GetSymbolMasterFilePath(projFolder);
            if (File.Exists(this.SymbolMasterFile))
            {
                this.SymbolMaster = SymbolMasterEntity.Load<SymbolMasterEntity>(this.SymbolMasterFile);
            }
            else
            {
                // A missing file is replaced by an empty master, saved at once so the file exists
                // afterwards.
                this.SymbolMaster = new SymbolMasterEntity();
                this.SymbolMaster.Save(this.SymbolMasterFile);
            }

            this.SymbolMasterImageFolder = GetSymbolImageFolderPath(projFolder);
            if (!Directory.Exists(this.SymbolMasterImageFolder))
            {
                Directory.CreateDirectory(this.SymbolMasterImageFolder);
            }
        }

        public ImageList GetImageList()
        {
            ImageList list = new ImageList();
            foreach (var type in this.SymbolMaster.SymbolTypes)
            {
                // Icon paths are relative to the images folder. Each image is keyed by its type id
                // as text, such as "5", so an icon can be found from a symbol's type id.
                var iconFile = Path.Combine(this.SymbolMasterImageFolder, type.IconPath);
                Image img = Util.LoadImage(iconFile);
                list.Images.Add(type.SymbolTypeId.ToString(), img);
            }
            return list;
        }

        /// <summary>
        /// シンボルの各種別アイコンの絶対パスを取得する
        /// </summary>
        /// <param name="symbolTypeId"></param>
        /// <returns></returns>
        public string GetSymbolImageFilePath(long symbolTypeId, string projFolder)
        {
            // The path is built from projFolder, not from the stored image folder. Exactly one
            // type with this id is expected.
            var type = this.SymbolMaster.SymbolTypes.SingleOrDefault(s => s.SymbolTypeId == symbolTypeId);
            return Path.Combine(GetSymbolImageFolderPath(projFolder), type.IconPath);
        }


        #region 汎用
        private static string GetSymbolImageFolderPath(string projFolder)
        {
            return Path.Combine(GetSymbolMasterFolderPath(projFolder), "images");
        }
        private static string GetSymbolMasterFilePath(string projFolder)
        {
            return Path.Combine(GetSymbolMasterFolderPath(projFolder), SymbolMasterManager.SymbolMasterFileName);
        }
        private static string GetSymbolMasterFolderPath(string projFolder)
        {
            return Path.Combine(projFolder, FolderName);
        }
        #endregion
    }
}
