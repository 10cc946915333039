using System;
using System.Windows.Forms;

public static partial class Common
{
	/// <summary>
	/// 範囲選択ダイアログの開始/終了No.を連動させる（常に 開始 ≦ 終了）。
	/// p_rdoAll（全データ）がある場合は、選択中は開始/終了No.を入力不可にする。
	/// </summary>
	public static void LinkPosRange(RadioButton p_rdoAll, NumericUpDown p_numStart, NumericUpDown p_numEnd)
	{
		// 呼出し側が Minimum/Maximum/Value を設定する途中でも範囲外にならないよう、相手の範囲内でのみ合わせる
		p_numStart.ValueChanged += delegate
		{
			if(p_numEnd.Value < p_numStart.Value && p_numStart.Value <= p_numEnd.Maximum) p_numEnd.Value = p_numStart.Value;
		};
		p_numEnd.ValueChanged += delegate
		{
			if(p_numStart.Value > p_numEnd.Value && p_numEnd.Value >= p_numStart.Minimum) p_numStart.Value = p_numEnd.Value;
		};
		if(p_rdoAll != null)
		{
			EventHandler h = delegate { p_numStart.Enabled = p_numEnd.Enabled = !p_rdoAll.Checked; };
			p_rdoAll.CheckedChanged += h;
			h(null, EventArgs.Empty);
		}
	}
}
