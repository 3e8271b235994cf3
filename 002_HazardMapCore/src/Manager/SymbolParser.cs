/*
 * Turns one CSV row into a LayerSymbolEntity. Subclasses override Parse, which returns null and
 * sets ErrorMessage when it rejects a row; callers read ErrorMessage right after a null result.
 * OriginalSymbolParser reads a short layout whose type name is looked up in the symbol master. The
 * two fixed-layout parsers read only the name and coordinates from wider rows, and give every
 * symbol a reserved size-24 type id and floor 1.
 */
using HazardMapCore.Common;
using HazardMapCore.Entity.Master;
using HazardMapCore.Entity.Project;
using System.Collections.Generic;
using System.Linq;

namespace HazardMapCore.Manager
{
    public class SymbolParser
    {
        protected const Constant.SymbolSize DefaultSymbolSize = Constant.SymbolSize.Size24;

        public string ErrorMessage { get; set; }

        /// <summary>
        /// Only OriginalSymbolParser reads this list; the other parsers accept null.
        /// </summary>
        protected List<SymbolTypeEntity> symbolMaster { get; set; }

        public SymbolParser(List<SymbolTypeEntity> master)
        {
            this.symbolMaster = master;
        }
        /// <summary>
        /// The base parser rejects every row without setting ErrorMessage.
        /// </summary>
        public virtual LayerSymbolEntity Parse(string[] cols)
        {
            return null;
        }
    }

    public class OriginalSymbolParser : SymbolParser
    {
        /// <summary>
        /// CSVの列番号
        /// </summary>
        private class CsvColNo
        {
            /// <summary>
            /// Columns 0 to 4 are required; the name position in columns 5 and 6 is optional.
            /// </summary>
            public const int Name = 0;
            public const int Type = 1;
            public const int FloorNum = 2;
            public const int CoordLon = 3;
            public const int CoordLat = 4;
            public const int NameCoordLon = 5;
            public const int NameCoordLat = 6;
        }

        public OriginalSymbolParser(List<SymbolTypeEntity> master) : base(master)
        {
        }

        public override LayerSymbolEntity Parse(string[] cols)
        {
            LayerSymbolEntity sym = new LayerSymbolEntity();
            // Fewer than five cells cannot hold the required fields. This check comes first so
            // that the fixed indexes below stay in range.
            if (cols.Length < 5)
            {
                this.ErrorMessage = "[名称,種別,階数,経度,緯度] を入力してください。";
                return null;
            }
            var name = cols[CsvColNo.Name];
            if (string.IsNullOrEmpty(name))
            {
                this.ErrorMessage = "名称を入力してください。";
                return null;
            }
            sym.Name = name;

            var type = cols[CsvColNo.Type];
            if (string.IsNullOrEmpty(type))
            {
                this.ErrorMessage = "種別を入力してください。";
                return null;
            }

            // Type names must match exactly, case included. SingleOrDefault throws if the master
            // has two types with the same name.
            var matchType = this.symbolMaster.SingleOrDefault(s => s.Type == type);
            if (matchType == null)
            {
                this.ErrorMessage = $"種別: {type} は存在しません。";
                return null;
            }
            sym.SymbolTypeId = matchType.SymbolTypeId;

            var floor = cols[CsvColNo.FloorNum];
            if (string.IsNullOrEmpty(floor))
            {
                this.ErrorMessage = "階数を入力してください。";
                return null;
            }
            // The floor must be a whole number from 0 to 255 inclusive, so "3.5" and "256" both
            // fail.
            if (!int.TryParse(floor, out int fl) || fl < 0 || 255 < fl)
            {
                // The braces hold literal numbers, so the message reads 0 ～ 255.
                this.ErrorMessage = $"階数には {0} ～ {255} を入力してください。";
                return null;
            }
            sym.FloorNumber = fl;

            var coordLon = cols[CsvColNo.CoordLon];
            var coordLat = cols[CsvColNo.CoordLat];
            string chk = CoordinateEntity.TryParse(coordLon, coordLat, out CoordinateEntity sCoord);
            if (!string.IsNullOrEmpty(chk))
            {
                // The prefix tells which coordinate failed: the symbol's position here, the name's
                // position below.
                this.ErrorMessage = "シンボル" + chk;
                return null;
            }
            sym.Coordinate = sCoord;

            // Both name columns must be present, which takes seven cells or more. A row of six
            // cells falls back to the symbol position.
            if (cols.Length >= (CsvColNo.NameCoordLat + 1))
            {
                var nameLon = cols[CsvColNo.NameCoordLon];
                var nameLat = cols[CsvColNo.NameCoordLat];
                chk = CoordinateEntity.TryParse(nameLon, nameLat, out CoordinateEntity nCoord);
                if (!string.IsNullOrEmpty(chk))
                {
                    this.ErrorMessage = "名称" + chk;
                    return null;
                }
                sym.NameCoordinate = nCoord;
            }
            else
            {
                // A separate copy of the symbol position, so the two coordinates are distinct
                // objects.
                sym.NameCoordinate = new CoordinateEntity()
                {
                    Lon = sCoord.Lon,
                    Lat = sCoord.Lat,
                };
            }

            return sym;
        }
    }

    public class HinansyoSymbolParser : SymbolParser
    {
        /// <summary>
        /// CSVの列番号
        /// </summary>
        private class CsvColNo
        {
            /// <summary>
            /// Only Name, Lat and Lon are read. In this layout latitude comes before longitude.
            /// </summary>
            public const int No = 0;
            public const int Name = 1;
            public const int Address = 2;
            public const int Contact = 3;
            public const int Dupulicate = 4;
            public const int Law = 5;
            public const int Capacity = 6;
            public const int Lat = 7;
            public const int Lon = 8;
        }

        /// <summary>
        /// A row needs all nine cells even though only three of them are read.
        /// </summary>
        public const int ColCount = 9;

        public HinansyoSymbolParser(List<SymbolTypeEntity> master) : base(master)
        {
        }
        public override LayerSymbolEntity Parse(string[] cols)
        {
            // The type id and floor are the same for every row of this layout.
            LayerSymbolEntity sym = new LayerSymbolEntity()
            {
                SymbolTypeId = Constant.SymbolTypeId.GetReservedId(Constant.SymbolType.Hinansyo, Constant.SymbolSize.Size24),
                FloorNumber = 1,
            };
            if (cols.Length < ColCount)
            {
                // CsvColNo is zero-based, so one is added to show column numbers as a spreadsheet
                // does, for example 2 for the name.
                this.ErrorMessage = $"{CsvColNo.Name + 1}列目:名称、{CsvColNo.Lat + 1}列目:緯度、{CsvColNo.Lon + 1}列目:経度 を入力してください。";
                return null;
            }
            var name = cols[CsvColNo.Name];
            if (string.IsNullOrEmpty(name))
            {
                this.ErrorMessage = "名称を入力してください。";
                return null;
            }
            sym.Name = name;

            // --------
            // 座標
            // --------
            var coordLon = cols[CsvColNo.Lon];
            var coordLat = cols[CsvColNo.Lat];
            // TryParse takes longitude first, although the file has latitude in the earlier
            // column.
            string chk = CoordinateEntity.TryParse(coordLon, coordLat, out CoordinateEntity sCoord);
            if (!string.IsNullOrEmpty(chk))
            {
                this.ErrorMessage = "シンボル" + chk;
                return null;
            }
            sym.Coordinate = sCoord;

            // The name is placed on the symbol's own position.
            sym.NameCoordinate = new CoordinateEntity()
            {
                Lon = sym.Coordinate.Lon,
                Lat = sym.Coordinate.Lat,
            };

            return sym;
        }
    }
    /// <summary>
    /// Follows the same rules as HinansyoSymbolParser for a sixteen-column layout. The hazard
    /// columns are not read.
    /// </summary>
    public class HinanbasyoSymbolParser : SymbolParser
    {
        /// <summary>
        /// CSVの列番号
        /// </summary>
        private class CsvColNo
        {
            public const int No = 0;
            public const int Name = 1;
            public const int Address = 2;
            public const int Contact = 3;
            public const int Kozui = 4;
            public const int Gakekuzure = 5;
            public const int Takashio = 6;
            public const int Earthquake = 7;
            public const int Tsunami = 8;
            public const int Fire = 9;
            public const int Naisui = 10;
            public const int Volcano = 11;
            public const int Dupulicate = 12;
            public const int Capacity = 13;
            public const int Lat = 14;
            public const int Lon = 15;
        }

        /// <summary>
        /// Sixteen cells are required, and the coordinates are in the last two.
        /// </summary>
        public const int ColCount = 16;


        public HinanbasyoSymbolParser(List<SymbolTypeEntity> master) : base(master)
        {
        }
        public override LayerSymbolEntity Parse(string[] cols)
        {
            LayerSymbolEntity sym = new LayerSymbolEntity()
            {
                SymbolTypeId = Constant.SymbolTypeId.GetReservedId(Constant.SymbolType.Hinanbasyo, Constant.SymbolSize.Size24),
                FloorNumber = 1,
            };
            if (cols.Length < ColCount)
            {
                // Column numbers are shown counting from one: 2, 15 and 16.
                this.ErrorMessage = $"{CsvColNo.Name + 1}列目:名称、{CsvColNo.Lat + 1}列目:緯度、{CsvColNo.Lon + 1}列目:経度 を入力してください。";
                return null;
            }

            var name = cols[CsvColNo.Name];
            if (string.IsNullOrEmpty(name))
            {
                this.ErrorMessage = "名称を入力してください。";
                return null;
            }
            sym.Name = name;

            // --------
            // 座標
            // --------
            var coordLon = cols[CsvColNo.Lon];
            var coordLat = cols[CsvColNo.Lat];
            // As above, longitude is passed first even though latitude comes first in the file.
            string chk = CoordinateEntity.TryParse(coordLon, coordLat, out CoordinateEntity sCoord);
            if (!string.IsNullOrEmpty(chk))
            {
                this.ErrorMessage = "シンボル" + chk;
                return null;
            }
            sym.Coordinate = sCoord;
            sym.NameCoordinate = new CoordinateEntity()
            {
                Lon = sym.Coordinate.Lon,
                Lat = sym.Coordinate.Lat,
            };
            return sym;
        }
    }
}
