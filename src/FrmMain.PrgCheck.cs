/*
 * Validates, encodes and compares stepped controller programs against per-command format strings
 * such as "P1-256" or "STB". CheckProgram(list) walks each step, looks up its command in
 * Common.g_CommandList and checks every field with CheckProgram(value, formats). It then pairs SR
 * with SRET, checks CALL targets in a second pass, and emits one error record per failing step.
 * Encoding packs a keyword index times a unit plus the digits of the number without its decimal
 * point, and CodeToStr reverses this using the decimal count of the format's lower bound.
 * CollationProgram encodes both programs step by step and reports every step whose five codes
 * differ.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace XA_PA4
{
	/// <summary>
	/// プログラムコマンドのチェック・変換・照合
	/// </summary>
	/// <remarks>
	/// 書式(コマンドリストの各欄、'|'区切り): キーワード + 範囲。例 "P1-256"、"0.01-655.35"、"STB"。
	/// 小数桁数は範囲の下限の書き方で決まり、入力値も同じ桁数で書く。
	/// 条件の先頭の'/'は否定("/I3" = 入力3がOFF)。
	/// コントローラ上のコード: キーワード番号(m_strKeyWord の添字) * 単位 + 数値(小数点を除いた値)。
	///   オペランド 6桁 : 単位 0x100000
	///   条件       3桁 : 単位 0x80、否定は 0x800 を加算
	///   結果       2桁 : 単位 0x80 (数値とOのみ)
	/// </remarks>
	public partial class FrmMain : Form
	{
		/// <summary> キーワード(添字がコード上の種別) </summary>
		private static readonly string[] m_strKeyWord = { "", "O", "I", "FR", "P", "PR", "PRG", "RESET", "STB" };
		/// <summary>
		/// A number at or above this unit spills into the kind when decoded; e.g. "P12" encodes to
		/// 4*0x100000+12 and decodes back to kind 4.
		/// </summary>
		private const long D_OPE_UNIT = 0x100000;
		/// <summary>
		/// Shared by conditions and results; e.g. "I3" → 2*0x80+3 = 259.
		/// </summary>
		private const long D_CND_UNIT = 0x80;
		/// <summary>
		/// Lies above the kind field for kinds below 16 (0x800/0x80), so GetConditionStr can mask
		/// it off with D_CND_NOT-1; e.g. "/I3" → 0x800+259 = 2307.
		/// </summary>
		private const long D_CND_NOT = 0x800;

		/// <summary>
		/// プログラム全体のチェック
		/// </summary>
		/// <param name="p_arrCmdList">ステップ(CommandData)のリスト</param>
		/// <param name="p_arrErr">エラー(ProgramErrorData)格納用</param>
		/// <returns>エラーなし/あり</returns>
		public bool CheckProgram(ArrayList p_arrCmdList, ArrayList p_arrErr)
		{
			// One message list per step lets later passes attach messages to earlier steps, such
			// as an unclosed SR or a missing CALL target, while output stays in step order.
			ArrayList[] arrMsg = new ArrayList[p_arrCmdList.Count];
			// Holds only the first step for each number; later duplicates are reported instead of
			// stored.
			Hashtable htSr = new Hashtable();		// SR番号 → ステップ
			int nOpenSr = -1;						// SRETを待っているSRのステップ

			for (int i = 0; i < p_arrCmdList.Count; i++)
			{
				arrMsg[i] = new ArrayList();
				Common.CommandData CmdData = (Common.CommandData)p_arrCmdList[i];

				// コマンド番号はここで名前から取り直す(ファイル読込み時の値を補正)
				CmdData.nCmdIdx = GetCommandIdx(CmdData.strCmd);
				// An unknown command skips every further check for this step, including SR/SRET
				// pairing.
				if (CmdData.nCmdIdx < 0)
				{
					arrMsg[i].Add(Common.GetResourceStr(4100));
					continue;
				}
				Common.ProgramFormat PrgFormat = (Common.ProgramFormat)Common.g_CommandList[CmdData.nCmdIdx];

				// オペランドは書式があれば必須、条件と結果は省略可
				AddFormatErr(arrMsg[i], CheckProgram(CmdData.strOperation1, PrgFormat.arrOperation1), 4101, PrgFormat.arrOperation1);
				AddFormatErr(arrMsg[i], CheckProgram(CmdData.strOperation2, PrgFormat.arrOperation2), 4102, PrgFormat.arrOperation2);
				AddFormatErr(arrMsg[i], CmdData.strCondition.Length == 0 || CheckProgram(CmdData.strCondition, PrgFormat.arrCondition), 4103, PrgFormat.arrCondition);
				AddFormatErr(arrMsg[i], CmdData.strResult.Length == 0 || CheckProgram(CmdData.strResult, PrgFormat.arrResult), 4104, PrgFormat.arrResult);

				// サブルーチン SR n ～ SRET の対応
				if (CmdData.strCmd == "SR")
				{
					// A new SR while another is still open gives the open one the same message
					// used for an SR left open at the end.
					if (0 <= nOpenSr)
					{
						arrMsg[nOpenSr].Add(Common.GetResourceStr(4105));
					}
					nOpenSr = i;

					// Encoded with GetOperationLong, the same encoding the CALL check uses, so
					// both sides compare as codes.
					long nSrNo = GetOperationLong(CmdData.strOperation1);
					if (htSr.ContainsKey(nSrNo))
					{
						arrMsg[i].Add(Common.GetResourceStr(4107));
					}
					else
					{
						htSr[nSrNo] = i;
					}
				}
				else if (CmdData.strCmd == "SRET")
				{
					// Either way the pairing resets, so a stray SRET does not affect the next SR.
					if (nOpenSr < 0)
					{
						arrMsg[i].Add(Common.GetResourceStr(4106));
					}
					nOpenSr = -1;
				}
			}
			// An SR still open after the last step.
			if (0 <= nOpenSr)
			{
				arrMsg[nOpenSr].Add(Common.GetResourceStr(4105));
			}

			// 呼出し先のSRがあるか
			for (int i = 0; i < p_arrCmdList.Count; i++)
			{
				Common.CommandData CmdData = (Common.CommandData)p_arrCmdList[i];
				// A separate pass because a CALL may come before the SR it targets.
				if (CmdData.strCmd == "CALL" && !htSr.ContainsKey(GetOperationLong(CmdData.strOperation1)))
				{
					arrMsg[i].Add(Common.GetResourceStr(4108));
				}
			}

			// ステップ順にエラー格納
			for (int i = 0; i < arrMsg.Length; i++)
			{
				if (0 < arrMsg[i].Count)
				{
					Common.ProgramErrorData ErrData = new Common.ProgramErrorData();
					// Step numbers are 1-based.
					ErrData.strNo = (i + 1).ToString();
					ErrData.arrDetail = arrMsg[i];
					p_arrErr.Add(ErrData);
				}
			}

			// Also returns false if p_arrErr already held entries before the call.
			return p_arrErr.Count == 0;
		}

		/// <summary>
		/// 値が書式のいずれかに合うかのチェック(空は書式が無い時のみ可)
		/// </summary>
		public bool CheckProgram(string p_strValue, ArrayList p_arrAllowed)
		{
			if (p_strValue.Length == 0)
			{
				return p_arrAllowed.Count == 0;
			}

			string strKey, strNum;
			SplitKeyWord(p_strValue, out strKey, out strNum);
			// The number part must be digits with at most one fraction; e.g. "P1a" splits to
			// "P","1a" and fails here.
			if (strNum.Length != 0 && !Regex.IsMatch(strNum, @"^[0-9]+(\.[0-9]+)?$"))
			{
				return false;
			}

			foreach (string strFormat in p_arrAllowed)
			{
				string strFmtKey, strRange;
				SplitKeyWord(strFormat, out strFmtKey, out strRange);
				// Keyword must match exactly and both must agree on having a number, so "STB1"
				// does not match the format "STB".
				if (strFmtKey != strKey || (strRange.Length == 0) != (strNum.Length == 0))
				{
					continue;
				}
				if (strRange.Length == 0)
				{
					return true;		// キーワードのみ
				}

				// 小数桁数が同じなら小数点を除いた整数で比較できる
				string[] arrRange = strRange.Split('-');
				// Only the lower bound's decimal count is compared; e.g. against "0.01-655.35",
				// "1.5" fails (1 decimal vs 2), while "1.50" → 150 lies in 1..65535 and passes.
				if (GetDecimals(arrRange[0]) == GetDecimals(strNum) &&
					ToNumber(arrRange[0]) <= ToNumber(strNum) && ToNumber(strNum) <= ToNumber(arrRange[arrRange.Length - 1]))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// オペランドのコード → 表示文字列(小数桁数は同じキーワードの書式から)
		/// </summary>
		public string GetOperationStr(long p_nValue, ArrayList p_arrAllowed)
		{
			// strPlain remembers the range of a format that has no keyword, for the fallback
			// below.
			int nKind = (int)(p_nValue / D_OPE_UNIT);
			string strPlain = null;

			foreach (string strFormat in p_arrAllowed)
			{
				string strKey, strRange;
				SplitKeyWord(strFormat, out strKey, out strRange);
				// Kind 0 matches a keyword-less format here, since index 0 of the keyword table is
				// empty, so the fallback is reached only for a kind that no keyword format
				// matches.
				if (nKind < m_strKeyWord.Length && strKey == m_strKeyWord[nKind])
				{
					return CodeToStr(p_nValue, D_OPE_UNIT, GetDecimals(strRange.Split('-')[0]));
				}
				if (strKey.Length == 0)
				{
					strPlain = strRange;
				}
			}
			// 数値だけの書式(ACCの10倍値など)は単位を超えても数値として戻す
			if (strPlain != null)
			{
				// A unit of long.MaxValue makes the kind 0 and keeps the whole value as the
				// number; e.g. 1048576 with 0 decimals gives "1048576" rather than "O".
				return CodeToStr(p_nValue, long.MaxValue, GetDecimals(strPlain.Split('-')[0]));
			}
			return "";
		}

		/// <summary>
		/// 条件のコード → 表示文字列
		/// </summary>
		public string GetConditionStr(long p_nValue)
		{
			// 0 is what an empty condition encodes to, since StrToCode returns 0 for "".
			if (p_nValue == 0)
			{
				return "";
			}
			// e.g. 2307: NOT bit set → "/"; 2307 & 0x7FF = 259 → kind 2 "I", number 3 → "/I3".
			return ((p_nValue & D_CND_NOT) != 0 ? "/" : "") + CodeToStr(p_nValue & (D_CND_NOT - 1), D_CND_UNIT, 0);
		}

		/// <summary>
		/// 結果のコード → 表示文字列
		/// </summary>
		public string GetResultStr(long p_nValue)
		{
			return (p_nValue == 0) ? "" : CodeToStr(p_nValue, D_CND_UNIT, 0);
		}

		/// <summary>
		/// オペランドの文字列 → コード
		/// </summary>
		public long GetOperationLong(string p_strValue)
		{
			return StrToCode(p_strValue, D_OPE_UNIT);
		}

		/// <summary>
		/// 加減速度(ACC)の文字列 → コード
		/// コントローラは1/10の値を持つ(読込み時に10倍して戻す)
		/// </summary>
		public long GetAccOperationLong(string p_strValue)
		{
			// Integer division truncates; e.g. a code of 1234 becomes 123, and GetStepCode uses
			// this for ACC so collation compares the reduced value.
			return GetOperationLong(p_strValue) / 10;
		}

		/// <summary>
		/// 条件の文字列 → コード
		/// </summary>
		public long GetConditionLong(string p_strValue)
		{
			if (p_strValue.StartsWith("/"))
			{
				return D_CND_NOT + StrToCode(p_strValue.Substring(1), D_CND_UNIT);
			}
			return StrToCode(p_strValue, D_CND_UNIT);
		}

		/// <summary>
		/// 結果の文字列 → コード
		/// </summary>
		public long GetResultLong(string p_strValue)
		{
			return StrToCode(p_strValue, D_CND_UNIT);
		}

		/// <summary>
		/// プログラム照合 コントローラに書込まれるコードで比較する
		/// </summary>
		/// <param name="p_Ctrl">コントローラから読んだプログラム</param>
		/// <param name="p_Pc">PCのプログラム</param>
		/// <param name="p_arrRslt">違うステップ(PrgCollationRst)の格納用</param>
		/// <returns>一致/不一致</returns>
		public bool CollationProgram(Common.ProgramInfo p_Ctrl, Common.ProgramInfo p_Pc, ArrayList p_arrRslt)
		{
			// Runs to the longer program; a step present on only one side gets null codes and is
			// reported with all five fields false.
			int nMax = Math.Max(p_Ctrl.arrCmdList.Count, p_Pc.arrCmdList.Count);

			for (int i = 0; i < nMax; i++)
			{
				long[] nCtrl = GetStepCode(p_Ctrl.arrCmdList, i);
				long[] nPc = GetStepCode(p_Pc.arrCmdList, i);
				Common.PrgCollationRst Rslt = new Common.PrgCollationRst();
				bool bSame = true;

				Rslt.nIdx = i + 1;
				// コマンド、オペランド１、オペランド２、条件、結果
				for (int j = 0; j < 5; j++)
				{
					// A missing step on either side makes every field a mismatch.
					bool bRslt = (nCtrl != null && nPc != null && nCtrl[j] == nPc[j]);
					Rslt.arrRslt.Add(bRslt);
					bSame &= bRslt;
				}
				if (!bSame)
				{
					p_arrRslt.Add(Rslt);
				}
			}
			return p_arrRslt.Count == 0;
		}

		/// <summary>
		/// ステップの送信コード(ステップが無ければnull)
		/// </summary>
		private long[] GetStepCode(ArrayList p_arrCmdList, int p_nIdx)
		{
			if (p_arrCmdList.Count <= p_nIdx)
			{
				return null;
			}
			Common.CommandData CmdData = (Common.CommandData)p_arrCmdList[p_nIdx];
			return new long[] {
				GetCommandIdx(CmdData.strCmd) + 1,
				(CmdData.strCmd == "ACC") ? GetAccOperationLong(CmdData.strOperation1) : GetOperationLong(CmdData.strOperation1),
				GetOperationLong(CmdData.strOperation2),
				GetConditionLong(CmdData.strCondition),
				GetResultLong(CmdData.strResult) };
		}

		/// <summary>
		/// コマンドリスト上の位置(無ければ-1)
		/// </summary>
		private int GetCommandIdx(string p_strCmd)
		{
			for (int i = 0; i < Common.g_CommandList.Count; i++)
			{
				// An empty command name never matches, even if the list holds an entry with an
				// empty strCmd.
				if (p_strCmd.Length != 0 && ((Common.ProgramFormat)Common.g_CommandList[i]).strCmd == p_strCmd)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// 書式エラーのメッセージ追加(書式を併記)
		/// </summary>
		private void AddFormatErr(ArrayList p_arrMsg, bool p_bOk, int p_nResId, ArrayList p_arrAllowed)
		{
			if (!p_bOk)
			{
				// Appends the allowed formats joined by '|', e.g. " (P1-256|STB)"; nothing is
				// appended when there are none.
				string strFormat = string.Join("|", (string[])p_arrAllowed.ToArray(typeof(string)));
				p_arrMsg.Add(Common.GetResourceStr(p_nResId) + (strFormat.Length != 0 ? " (" + strFormat + ")" : ""));
			}
		}

		/// <summary>
		/// キーワード部と数値部に分ける "FR12" → "FR","12"  "0.50" → "","0.50"
		/// </summary>
		private static void SplitKeyWord(string p_strValue, out string p_strKey, out string p_strNum)
		{
			int i = 0;
			// The key ends at the first digit or '.'; e.g. "RESET" → "RESET","" and "0.50" →
			// "","0.50".
			while (i < p_strValue.Length && !char.IsDigit(p_strValue[i]) && p_strValue[i] != '.')
			{
				i++;
			}
			p_strKey = p_strValue.Substring(0, i);
			p_strNum = p_strValue.Substring(i);
		}

		/// <summary> 小数桁数 </summary>
		private static int GetDecimals(string p_strNum)
		{
			int nPos = p_strNum.IndexOf('.');
			// e.g. "655.35" → 2, "12" → 0.
			return (nPos < 0) ? 0 : p_strNum.Length - nPos - 1;
		}

		/// <summary> 小数点を除いた整数値 </summary>
		private static long ToNumber(string p_strNum)
		{
			long nValue = 0;
			// An empty or unparsable string leaves 0; e.g. "1.50" → 150.
			long.TryParse(p_strNum.Replace(".", ""), out nValue);
			return nValue;
		}

		/// <summary>
		/// 文字列 → 種別 * 単位 + 数値(未登録のキーワード、空は0)
		/// </summary>
		private static long StrToCode(string p_strValue, long p_nUnit)
		{
			string strKey, strNum;
			SplitKeyWord(p_strValue, out strKey, out strNum);
			int nKind = Array.IndexOf(m_strKeyWord, strKey);
			// An unknown keyword yields 0 for the whole code, the same as an empty string; an
			// empty key has index 0 and gives the bare number.
			return (nKind < 0) ? 0 : nKind * p_nUnit + ToNumber(strNum);
		}

		/// <summary>
		/// 種別 * 単位 + 数値 → 文字列(キーワードの数値0は省略 "RESET")
		/// </summary>
		private static string CodeToStr(long p_nValue, long p_nUnit, int p_nDecimals)
		{
			// e.g. 4*0x100000+12 with 0 decimals → kind 4, number 12 → "P12".
			int nKind = (int)(p_nValue / p_nUnit);
			long nNum = p_nValue % p_nUnit;

			if (m_strKeyWord.Length <= nKind)
			{
				return "";
			}
			// A keyword with number 0 prints bare, e.g. "RESET"; kind 0 with 0 still prints the
			// number, as "0.00" for 2 decimals.
			if (nKind != 0 && nNum == 0)
			{
				return m_strKeyWord[nKind];
			}
			// Restores the decimal point by dividing by 10^decimals; e.g. 150 with 2 decimals →
			// "1.50", using the invariant culture.
			return m_strKeyWord[nKind] + ((decimal)nNum / (decimal)Math.Pow(10, p_nDecimals)).ToString("F" + p_nDecimals, CultureInfo.InvariantCulture);
		}
	}
}
