/*
 * Holds the whole project, including the map, mesh, dzone, admin boundary, symbol and hatch
 * layers, and detects unsaved edits. IsEdited loads the saved file, and Compare serializes both
 * objects to XML in memory and compares the bytes. Only what XmlSerializer writes takes part, so
 * members marked XmlIgnore never register as edits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace HazardMapCore.Entity.Project
{
    /// <summary>
    /// プロジェクト情報クラス
    /// </summary>
    [Serializable]
    public class ProjectEntity : BaseEntity
    {
        /// <summary>
        /// 渡されたファイルパスの中身と比較して編集されているかどうかを返す
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>編集されていたか</returns>
        public Boolean IsEdited(string filePath)
        {
            // The saved state is read back through BaseEntity.Load and becomes the side the
            // current object is compared against.
            var loadData = BaseEntity.Load<ProjectEntity>(filePath);

            // Identical serialized bytes mean no edit; any difference in the written XML counts as
            // an edit.
            if (this.Compare(loadData))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 渡されたオブジェクトと比較し、等しいかどうかを返す
        /// </summary>
        /// <param name="obj">比較オブジェクト</param>
        /// <returns>等しいかどうか</returns>
        private bool Compare(ProjectEntity obj)
        {
            var currentBytes = this.SerializeToMemory(this);
            var compareBytes = this.SerializeToMemory(obj);
            // A length mismatch settles the result before the byte-by-byte loop runs.
            if (currentBytes.Length != compareBytes.Length)
            {
                return false;
            }
            for (var i = 0; i < currentBytes.Length; i++)
            {
                if (currentBytes[i] != compareBytes[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// シリアライズを行い、結果をバイト配列で返す
        /// </summary>
        /// <param name="obj">対象オブジェクト</param>
        /// <returns>シリアライズ結果</returns>
        private byte[] SerializeToMemory(ProjectEntity obj)
        {
            // Both sides are serialized with the same type and defaults, so equal objects produce
            // equal bytes.
            var x = new XmlSerializer(typeof(ProjectEntity));
            using (var ms = new MemoryStream())
            {
                using (var sw = new StreamWriter(ms))
                {
                    x.Serialize(sw, obj);
                }
                // Disposing the writer flushes its buffer into ms. MemoryStream.ToArray still
                // works after the stream is closed, so the array holds the complete output.
                return ms.ToArray();
            }
        }

        /// <summary>
        /// 地図情報レイヤ
        /// </summary>
        public LayerMapEntity LayerMap { get; set; } = new LayerMapEntity();

        /// <summary>
        /// メッシュレイヤ
        /// </summary>
        public LayerMeshEntity LayerMesh { get; set; } = new LayerMeshEntity();

        /// <summary>
        /// 家屋倒壊等氾濫幅情報レイヤ
        /// </summary>
        public LayerDzoneEntity LayerDzone { get; set; } = new LayerDzoneEntity();

        /// <summary>
        /// 行政界レイヤ
        /// </summary>
        public LayerFileSelectEntity LayerAdminBoundary { get; set; } = new LayerFileSelectEntity();

        /// <summary>
        /// 記号レイヤリスト
        /// </summary>
        public List<LayerSymbolEntity> LayerSymbol { get; set; } = new List<LayerSymbolEntity>();

        /// <summary>
        /// ハッチレイヤリスト
        /// </summary>
        public List<LayerHatchEntity> LayerHatch { get; set; } = new List<LayerHatchEntity>();
    }
}
