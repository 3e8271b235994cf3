/*
 * Gives entities XML persistence. Load reads a file into a new instance of the requested type.
 * Save serializes the runtime type of the instance, so a subclass saved through a BaseEntity
 * reference keeps its own members. Both use UTF-8 without a byte order mark.
 */
using HazardMapCore.Utility;
using ShapeLib;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace HazardMapCore.Entity
{
    public class BaseEntity
    {
        protected static Encoding Enc = new UTF8Encoding(false);

        public static T Load<T>(string filePath) where T : BaseEntity
        {
            var xml = new XmlSerializer(typeof(T));
            using (StreamReader reader = new StreamReader(filePath, Enc))
            {
                return xml.Deserialize(reader) as T;
            }

        }

        public void Save(string filePath)
        {
            var xml = new XmlSerializer(this.GetType());
            using (StreamWriter writer = new StreamWriter(filePath, false, Enc))
            {
                xml.Serialize(writer, this);
            }
        }
    }

    public class HatchEntity : BaseEntity
    {
        /// <summary>
        /// 複数のポリゴンの集まり（穴あり、重なりもある）を順に格納
        /// </summary>
        public List<List<Point>> Polygons { get; set; }
    }
}
