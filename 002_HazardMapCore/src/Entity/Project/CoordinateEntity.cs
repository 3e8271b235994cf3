/*
 * Holds a longitude and latitude pair and checks text input for it against a fixed range. TryParse
 * returns a Japanese error message on failure, or null on success.
 */
using System;

namespace HazardMapCore.Entity.Project
{
    [Serializable]
    public class CoordinateEntity:BaseEntity
    {
        public double Lon { get; set; }
        public double Lat { get; set; }

        /// <summary>
        /// 座標の有効な値
        /// </summary>
        public const double MinLon = 110;
        public const double MaxLon = 160;
        public const double MinLat = 10;
        public const double MaxLat = 60;

        /// <summary>
        /// Checks longitude before latitude and stops at the first error. coord is always a new
        /// object, so after a latitude error it holds the parsed Lon and a Lat of 0. Bounds are
        /// inclusive: "110" and "60" pass, while "109.9" fails.
        /// </summary>
        public static string TryParse(string longitude, string latitude, out CoordinateEntity coord)
        {
            coord = new CoordinateEntity();

            // --------
            // 経度
            // --------
            if (string.IsNullOrEmpty(longitude))
            {
                return "経度を入力してください。";
            }
            var isXOk = double.TryParse(longitude, out double x);
            // Builds the sample format "0.00000000" that both format error messages show.
            var digits = "0." + "".PadLeft(8, '0');
            if (!isXOk)
            {
                return string.Format("経度は {0} 形式で入力してください。", digits);
            }
            if (x < MinLon || MaxLon < x)
            {
                return string.Format($"経度には {MinLon} ～ {MaxLon} を入力してください。");
            }
            coord.Lon = x;

            // --------
            // 緯度
            // --------
            if (string.IsNullOrEmpty(latitude))
            {
                return "緯度を入力してください。";
            }
            var isLatOk = double.TryParse(latitude, out double lat);
            if (!isLatOk)
            {
                return string.Format("緯度は {0} 形式で入力してください。", digits);
            }
            if (lat < MinLat || MaxLat < lat)
            {
                return string.Format($"緯度には {MinLat} ～ {MaxLat} を入力してください。");
            }
            coord.Lat = lat;

            return null;
        }
    }
}
