using System;
using System.Drawing;
using System.Windows.Forms;

namespace XA_PA4
{
	/// <summary>
	/// 閉じるボタン付きタブコントロール
	/// Each tab draws a small "x" at its right end; a click on it raises TabCloseButtonClick.
	/// The tab is not removed here: the handler decides.
	/// </summary>
	public class TabControlEx : TabControl
	{
		public delegate void TabEventHandler(object sender, TabEventArgs e);

		/// <summary>タブの閉じるボタンが押された</summary>
		public event TabEventHandler TabCloseButtonClick;

		private const int D_CLOSE_SIZE = 8;		// 閉じるボタンの大きさ

		public TabControlEx()
		{
			this.DrawMode = TabDrawMode.OwnerDrawFixed;
			this.Padding = new Point(12, 3);		// 閉じるボタンの分だけタブを広げる
		}

		/// <summary>
		/// 閉じるボタンの領域
		/// </summary>
		private Rectangle GetCloseRect(int p_nIndex)
		{
			Rectangle rcTab = GetTabRect(p_nIndex);
			return new Rectangle(rcTab.Right - D_CLOSE_SIZE - 5, rcTab.Top + (rcTab.Height - D_CLOSE_SIZE) / 2, D_CLOSE_SIZE, D_CLOSE_SIZE);
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			Rectangle rcTab = GetTabRect(e.Index);
			e.Graphics.FillRectangle(e.Index == SelectedIndex ? SystemBrushes.Window : SystemBrushes.Control, rcTab);
			e.Graphics.DrawRectangle(SystemPens.ControlDark, rcTab.X, rcTab.Y, rcTab.Width - 1, rcTab.Height - 1);
			TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, this.Font, new Rectangle(rcTab.X + 4, rcTab.Y, rcTab.Width - 4, rcTab.Height),
				SystemColors.ControlText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
			Rectangle rcClose = GetCloseRect(e.Index);
			using (Pen pen = new Pen(SystemColors.ControlDarkDark, 2))
			{
				e.Graphics.DrawLine(pen, rcClose.Left, rcClose.Top, rcClose.Right, rcClose.Bottom);
				e.Graphics.DrawLine(pen, rcClose.Left, rcClose.Bottom, rcClose.Right, rcClose.Top);
			}
			base.OnDrawItem(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button != MouseButtons.Left) return;
			for (int i = 0; i < TabCount; i++)
			{
				Rectangle rcClose = GetCloseRect(i);
				rcClose.Inflate(2, 2);
				if (rcClose.Contains(e.Location))
				{
					if (TabCloseButtonClick != null)
					{
						TabEventArgs ev = new TabEventArgs();
						ev.nIndex = i;
						TabCloseButtonClick(this, ev);
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// タブイベント引数
	/// </summary>
	public class TabEventArgs : EventArgs
	{
		public int nIndex;		// タブ番号
	}
}
