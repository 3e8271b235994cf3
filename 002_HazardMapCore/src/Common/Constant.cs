using System.IO;

using HazardMapCore.Entity.Project;

namespace HazardMapCore.Common
{
    /// <summary>
    /// 定数クラス
    /// </summary>
    public class Constant
    {
        /// <summary>
        /// アプリケーションのルートフォルダ
        /// </summary>
        public const string DataFolder = @".\";

        /// <summary>
        /// アプリケーション名
        /// </summary>
        public const string AppName = "ハザードマップ作成支援ツール";

        /// <summary>
        /// 保存プロジェクトファイル拡張子
        /// </summary>
        public const string ProjExtension = ".proj";

        /// <summary>
        /// ファイルダイアログフィルタ：シェープファイル
        /// </summary>
        public const string FilterShape = "ESRI Shapefile(*.shp)|*.shp";

        /// <summary>
        /// ファイルダイアログフィルタ：KMLファイル
        /// </summary>
        public const string FilterKml = "Kmlファイル(*.kml,*.kmz)|*.kml;*.kmz";

        /// <summary>
        /// ファイルダイアログフィルタ：CSVファイル
        /// </summary>
        public const string FilterCsv = "CSVファイル(*.csv)|*.csv";

        /// <summary>
        /// ファイルダイアログフィルタ：PNGファイル
        /// </summary>
        public const string FilterPng = "PNGファイル(*.png)|*.png";

        /// <summary>
        /// フロア階数の上限
        /// </summary>
        public const int FloorNumberMax = 255;

        /// <summary>
        /// フロア階数の下限
        /// </summary>
        public const int FloorNumberMin = 0;

        /// <summary>
        /// 緯度経度の最大値
        /// </summary>
        public static readonly CoordinateEntity MaxCoordinate = new CoordinateEntity() { Lon = 160, Lat = 60 };

        /// <summary>
        /// 緯度経度の最小値
        /// </summary>
        public static readonly CoordinateEntity MinCoordinate = new CoordinateEntity() { Lon = 110, Lat = 10 };

        /// <summary>
        /// 緯度経度の増減値
        /// </summary>
        public const decimal LonLatIncrement = 0.0002M;

        /// <summary>
        /// 緯度経度の小数点以下の桁数
        /// </summary>
        public const int LonLatDecimalLength = 8;

        /// <summary>
        /// 立退き避難区域の出力ファイル名
        /// </summary>
        public const string EvacuationAreasOutPutFileName = "EvacuationAreas";

        /// <summary>
        /// 避難所の出力ファイル名
        /// </summary>
        public const string ShelterOutPutFileName = "Shelter";

        /// <summary>
        /// 立退き避難区域の名称
        /// </summary>
        public const string EvacuationAreasName = "立退き避難区域";

        /// <summary>
        /// 避難所の名称
        /// </summary>
        public const string ShelterName = "避難所";

        /// <summary>
        /// 立退き避難区域の出力画面タイトル
        /// </summary>
        public const string EvacuationAreasOutputTytle = "空間データ出力(立退き避難区域)";

        /// <summary>
        /// 避難所の出力画面タイトル
        /// </summary>
        public const string ShelterOutputTytle = "空間データ出力(避難所)";

        /// <summary>
        /// アプリケーションルートフォルダ
        /// </summary>
        public static string AppRootFolder
        {
            get
            {
                // Resolved against the current working directory on each read, so every folder
                // below moves if that directory changes.
                return Path.GetFullPath(DataFolder);
            }
        }

        /// <summary>
        /// 保存プロジェクトパス
        /// </summary>
        public static string ProjectsFolder
        {
            get
            {
                return Path.Combine(AppRootFolder, "projects");
            }
        }

        /// <summary>
        /// プロジェクトファイル名
        /// </summary>
        public static string ProjectFileName
        {
            get
            {
                return "hazardmap.proj";
            }
        }

        /// <summary>
        /// 一時保存フォルダ
        /// </summary>
        public static string TempFolder
        {
            get
            {
                return Path.Combine(AppRootFolder, "temp");
            }
        }

        /// <summary>
        /// 凡例ファイル置き場フォルダ
        /// </summary>
        public static string LegendFolder
        {
            get
            {
                return Path.Combine(AppRootFolder, "legend");
            }
        }

        /// <summary>
        /// コンフィグファイル格納フォルダ
        /// </summary>
        public static string ConfigFolder
        {
            get
            {
                return Path.Combine(AppRootFolder, "config");
            }
        }

        /// <summary>
        /// コンフィグファイルパス
        /// </summary>
        public static string ConfigFilePath
        {
            get
            {
                return Path.Combine(ConfigFolder, "hazardmap.config");
            }
        }

        /// <summary>
        /// 緯度経度の表示書式文字列
        /// </summary>
        public static string LonLatFormat
        {
            get
            {
                // With 8 digits the format is "f8", so 139.5 shows as 139.50000000.
                return "f" + LonLatDecimalLength.ToString();
            }
        }

        /// <summary>
        /// 座標系：世界測地系
        /// </summary>
        public class Projection
        {
            /// <summary>
            /// WGS84
            /// </summary>
            public const string WGS84 = "EPSG:4326";

            /// <summary>
            /// JGD2000
            /// </summary>
            public const string JGD2000 = "EPSG:4612";
        }

        /// <summary>
        /// Zインデックス番号
        /// </summary>
        public class ZIndex
        {
            /// <summary>
            /// 地図情報
            /// </summary>
            public const int Map = 0;

            /// <summary>
            /// メッシュ
            /// </summary>
            public const int Mesh = 20;

            /// <summary>
            /// メッシュ等値線
            /// </summary>
            public const int MeshContour = 21;

            /// <summary>
            /// 家屋倒壊等氾濫幅情報
            /// </summary>
            public const int Dzone = 30;
        }

        /// <summary>
        /// 家屋倒壊等氾濫幅情報の種類
        /// </summary>
        public enum DzoneKinds
        {
            /// <summary>
            /// 浸水
            /// </summary>
            Sinsui,

            /// <summary>
            /// 土砂
            /// </summary>
            Dosya,
        }

        /// <summary>
        /// レイヤ設定ページ
        /// </summary>
        public enum LaylerTabs
        {
            /// <summary>
            /// 地図情報
            /// </summary>
            Map,

            /// <summary>
            /// 浸水区域
            /// </summary>
            Sinsui,

            /// <summary>
            /// 家屋倒壊等氾濫幅情報
            /// </summary>
            DZone,

            /// <summary>
            /// 記号
            /// </summary>
            Symbol,
        }

        /// <summary>
        /// シンボルサイズ
        /// </summary>
        public enum SymbolSize : long
        {
            /// <summary>
            /// サイズ：24
            /// </summary>
            Size24 = 24,

            /// <summary>
            /// サイズ：32
            /// </summary>
            Size32 = 32,
        }

        /// <summary>
        /// シンボルタイプ
        /// </summary>
        public enum SymbolType : long
        {
            /// <summary>
            /// 避難所
            /// </summary>
            Hinansyo = 100,

            /// <summary>
            /// 避難場所
            /// </summary>
            Hinanbasyo = 200,

            /// <summary>
            /// 津波避難場所
            /// </summary>
            TsunamiHinanbasyo = 300,

            /// <summary>
            /// 津波避難ビル
            /// </summary>
            TsunamiHinanBuilding = 400,

            /// <summary>
            /// 危険箇所
            /// </summary>
            KikenKasyo = 500,

            /// <summary>
            /// 要配慮者施設
            /// </summary>
            YoHairyo = 600,

            /// <summary>
            /// 役場
            /// </summary>
            Yakuba = 700,

            /// <summary>
            /// 警察
            /// </summary>
            Kesatsu = 800,

            /// <summary>
            /// 消防
            /// </summary>
            Syobo = 900,

            /// <summary>
            /// 病院
            /// </summary>
            Byoin = 1000,

            /// <summary>
            /// 水位観測所
            /// </summary>
            SuiiKansokusyo = 1100,

            /// <summary>
            /// カメラ
            /// </summary>
            Camera = 1200,

            /// <summary>
            /// ポンプ場
            /// </summary>
            Pump = 1300,

            /// <summary>
            /// 防災倉庫
            /// </summary>
            BosaiSoko = 1400,

            /// <summary>
            /// 防災施設
            /// </summary>
            BosaiSisetsu = 1500,

            /// <summary>
            /// 工場
            /// </summary>
            Kojo = 1600,

            /// <summary>
            /// 地下街
            /// </summary>
            Tikagai = 1700,

            /// <summary>
            /// 安全性
            /// </summary>
            Anzensei = 1800
        }

        /// <summary>
        /// Constクラス：シンボルタイプ関連
        /// </summary>
        public class SymbolTypeId
        {
            /// <summary>
            /// 予約済み番号
            /// </summary>
            public const long ReservedMax = 10000;

            /// <summary>
            /// 指定したIDが、指定したタイプに属するかどうか
            /// </summary>
            /// <param name="id">シンボルID</param>
            /// <param name="type">判定したいタイプ</param>
            /// <returns></returns>
            public static bool IsSameType(long id, SymbolType type)
            {
                // 予約済み識別IDより大きい場合は、計算による判定を行わない。
                if (id > ReservedMax)
                {
                    // IDs above 10000 are user-defined symbols and never match a built-in type.
                    // 10000 itself is still checked by arithmetic.
                    return false;
                }

                var typeID = (long)type;
                // Integer division drops the last two digits. For example, 324 becomes 300 and
                // matches TsunamiHinanbasyo.
                var typeOnly = (id / 100) * 100;
                if (typeOnly != typeID)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// 予約済みIDを取得する
            /// </summary>
            /// <param name="type">シンボルタイプ</param>
            /// <param name="size">シンボルサイズ</param>
            /// <returns>予約済みIDの値</returns>
            public static long GetReservedId(SymbolType type, SymbolSize size)
            {
                // The size is added to the type code, so Hinansyo at size 32 gives 132. Both sizes
                // stay under 100, so the result still passes IsSameType.
                return (long)type + (long)size;
            }
        }
    }
}
