using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace XA_PA4
{
	public partial class FrmPosition : System.Windows.Forms.Form
	{
		#region 定数
		/// <summary> 軸名称表示欄の幅 </summary>
		private static int D_AXIS_COL_WIDTH = 130;

		/// <summary> データ行 </summary>
		private static int D_POS_DATA_ROW = 2;

		#region UpdateControlDispDelegate使用
		/// <summary> 各コントロールの表示状態を更新 </summary>
		private delegate void UpdateControlDispDelegate();
		#endregion

		#region UpdateCurrentPosDelegate使用
		/// <summary> 教示部の現在指令位置の表示状態を更新 </summary>
		private delegate void UpdateCurrentPosDelegate( long[] p_nNowPulse, int p_nTeachAxisNum );
		#endregion

		#region UpdateMoveTestPosDispDelegate使用
		/// <summary> メンバを現在位置にセットする </summary>
		private delegate void UpdateMoveTestPosDispDelegate( long[] p_nNowPulse, int p_nTeachAxisNum );
		#endregion

		#endregion
	}
}
