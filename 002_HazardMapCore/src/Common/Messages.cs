/*
 * Japanese message strings for errors, overwrite confirmations and success notices around
 * spatial-data export. Because the class is internal and its members are const, these strings are
 * usable only within this assembly.
 */
namespace HazardMapCore.Common
{
    /// <summary>
    /// メッセージ定数クラス
    /// </summary>
    internal class Messages
    {
        public const string ErrorOccurred = "エラーが発生しました。";
        public const string InformationEvacuationAreasOutputSuccess = "立退き避難区域のファイル出力が成功しました。";
        public const string InformationShelterOutputSuccess = "避難所のファイル出力が成功しました。";
        public const string InformationFolderSelect = "フォルダを指定してください。";
        /// <summary>
        /// The \n splits the overwrite question onto a second line when it is shown.
        /// </summary>
        public const string QestionShapeFileCheck = "既に出力されたファイルが存在します。\n上書きしてよろしいですか？";
        public const string ErrorShapeFileOutput = "Shapeファイルの出力が失敗しました。";
        public const string ErrorShapeFileConvert = "Shapeファイルの変換が失敗しました。";
        public const string ErrorKMZFileOutput = "KMZファイルの出力が失敗しました。";
        public const string ErrorCSVFileOutput = "CSVファイルの出力が失敗しました。";
        public const string InformationTargetNothing = "出力する対象がありません。";
    }
}
