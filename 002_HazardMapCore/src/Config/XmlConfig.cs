/*
 * Shared helpers that read typed settings from an XML tree by XPath and return a caller-supplied
 * default whenever a value cannot be used. The string and int readers treat a null node, a missing
 * element or an unusable value as absent. The enum reader matches element text to member names
 * without regard to case. ReadFilePath builds on the string reader and keeps a path only if that
 * file exists. SinsuiConfig calls these from its own loading code.
 */
using System;
using System.IO;
using System.Xml.Linq;
using System.Xml.XPath;

namespace HazardMapCore.Config
{
    /// <summary>
    /// XmlConfigの共通クラス
    /// </summary>
    public class XmlConfig
    {
        #region 文字列型読み込みメソッド

        /// <summary>
        /// 文字列型読み込みメソッド
        /// 指定されたファイルからxpathを使用してセッティング情報を取得、指定された初期値を返す
        /// </summary>
        /// <param name="xdoc">対象ファイルのXDocument</param>
        /// <param name="xpath">取得するxpath</param>
        /// <param name="defaultValue">引き出す値が存在しなかったときの値.指定しない場合は必要とする</param>
        /// <returns>取得された値。値が存在しなかった場合は、defalutValueを返す。</returns>
        protected static string GetSettingString(XNode xdoc, string xpath, string defaultValue)
        {
            // A null node is what SinsuiConfig passes when the file was missing or failed to
            // parse, so every lookup then yields its default.
            if (xdoc == null)
            {
                return defaultValue;
            }
            // The first matching element is used, and null comes back when nothing matches. An
            // absolute path such as "/sinsui/log/level" is evaluated from the document root.
            var element = xdoc.XPathSelectElement(xpath);
            if (element == null)
            {
                return defaultValue;
            }
            // Blank text, as in <level/>, counts as unset, so an element that is present but empty
            // still yields the default.
            if (string.IsNullOrEmpty(element.Value))
            {
                return defaultValue;
            }

            return element.Value;
        }

        #endregion

        #region 数値型読み込みメソッド

        /// <summary>
        /// 数値型読み込みメソッド
        /// 指定されたファイルからxpathを使用してセッティング情報を取得、指定された初期値を返す
        /// </summary>
        /// <param name="xdoc">対象ファイルのXDocument</param>
        /// <param name="xpath">取得するxpath</param>
        /// <param name="defaultValue">引き出す値が存在しなかったときの値.指定しない場合は必要とする</param>
        /// <returns>取得された値。値が存在しなかった場合は、defalutValueを返す。</returns>
        protected static int GetSettingInt(XNode xdoc, string xpath, int defaultValue)
        {
            if (xdoc == null)
            {
                return defaultValue;
            }
            var element = xdoc.XPathSelectElement(xpath);
            if (element == null)
            {
                return defaultValue;
            }
            // Text that is not a whole number in int range, such as "3.5", "abc" or an overflowing
            // value, yields the default.
            if (!int.TryParse(element.Value, out var result))
            {
                return defaultValue;
            }

            return result;
        }

        #endregion

        #region Enum型読み込みメソッド

        /// <summary>
        /// enum型読み込みメソッド
        /// 指定されたファイルからxpathを使用してセッティング情報を取得、指定された初期値を返す
        /// </summary>
        /// <param name="xelem">対象ファイルのXDocument</param>
        /// <param name="xpath">取得するxpath</param>
        /// <param name="defaultValue">引き出す値が存在しなかったときの値.指定しない場合は必要とする</param>
        /// <returns>取得された値。値が存在しなかった場合は、defalutValueを返す。</returns>
        protected static T GetSettingEnum<T>(XNode xelem, string xpath, object defaultValue) where T : struct
        {
            var element = xelem.XPathSelectElement(xpath);
            if (element == null)
            {
                // Enum.ToObject converts the default, which may be a boxed enum or an integral
                // value, to T.
                return (T)Enum.ToObject(typeof(T), defaultValue);
            }

            return GetSettingEnum<T>(element.Value, defaultValue);
        }

        protected static T GetSettingEnum<T>(string value, object defaultValue) where T : struct
        {
            // GetFields lists public fields. For an enum the static ones are its members, and the
            // IsStatic check below excludes the instance field that holds the underlying value.
            var fields = typeof(T).GetFields();
            foreach (var t in fields)
            {
                // Both names are lower-cased, so "ERROR" matches a member named Error, and the
                // first match wins.
                if (t.IsStatic && t.Name.ToLower().Equals(value.ToLower()))
                {
                    return (T)Enum.ToObject(typeof(T), t.GetValue(null));
                }
            }

            return (T)Enum.ToObject(typeof(T), defaultValue);
        }
        #endregion

        /// <summary>
        /// 指定されたxpathの文字列をファイルパスとして読み込み
        /// </summary>
        /// <param name="xnode">取得するノード</param>
        /// <param name="xpath">取得するxpath</param>
        /// <param name="defaultValue">該当するファイルが存在しなかった場合の初期値</param>
        /// <returns>読み込みパス。該当するファイルが存在しなかった場合はdefaultValueを返す</returns>
        protected static string ReadFilePath(XNode xnode, string xpath, string defaultValue)
        {
            var path = GetSettingString(xnode, xpath, defaultValue);
            // The existence check uses the path as written, so a relative path is resolved against
            // the current directory.
            if (!File.Exists(path))
            {
                // The default is returned unchanged, not expanded to a full path.
                return defaultValue;
            }

            return Path.GetFullPath(path);
        }
    }
}
