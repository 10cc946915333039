namespace XA_PA4
{
    /// <summary>
    /// 文字列リソース番号（Common.GetResourceStr / Common.DispMessage に渡す番号）
    /// </summary>
    public static class Resource
    {
        public const int D_STR_NO_90 = 90;      // EEPROM書込み中（前半）
        public const int D_STR_NO_91 = 91;      // EEPROM書込み中（後半）
        public const int D_STR_NO_415 = 415;    // コントローラのエラー応答
        public const int D_STR_NO_424 = 424;    // 軸が動作中
        public const int D_STR_NO_433 = 433;    // ポジションデータなし
        public const int D_STR_NO_434 = 434;    // ポジションデータなし（2行目）
    }
}
