/// <summary>
/// 共通定義（コントローラのエラーコードリスト）
/// </summary>
public static partial class Common
{
    /// <summary>
    /// エラーコードリストファイル名（1行 = コード,日本語,英語）
    /// </summary>
    public const string D_ERROR_LIST_FILE = "ErrorList.csv";
}
