/*
 * Describes one symbol type. SourceIconPath is kept out of the XML, and SymbolTypeId starts at -1.
 */
using System.Dynamic;
using System.Xml.Serialization;

namespace HazardMapCore.Entity.Master
{
    /// <summary>
    /// シンボル種別
    /// </summary>
    public class SymbolTypeEntity:BaseEntity
    {
        public string IconPath { get; set; }
        [XmlIgnore]
        public string SourceIconPath { get; set; }
        public string Type { get; set; }
        public long SymbolTypeId { get; set; } = -1;
        public FontEntity Font { get; set; }
    }
}
