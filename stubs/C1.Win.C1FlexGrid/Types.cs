// Stand-in replacement for the ComponentOne C1FlexGrid grid control, written from the callers in src/.
// This file: enums, event arguments, delegates, cell ranges, styles, rows and columns.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid.Util
{
    // The callers import this namespace but use nothing from it; an assembly holds a namespace only through a type.
    internal class Placeholder { }
}

namespace C1.Win.C1FlexGrid
{
    public enum AllowSortingEnum { None, SingleColumn }
    public enum AllowResizingEnum { None, Columns }
    public enum AllowDraggingEnum { None, Columns }
    public enum HighLightEnum { Always, WithFocus, Never }
    public enum FocusRectEnum { None, Light }
    /// <summary>
    /// The library's SelectionModeEnum also has values such as Cell, CellRange, Column, ColumnRange
    /// and ListBox. This stub offers only these three.
    /// </summary>
    public enum SelectionModeEnum { Default, Row, RowRange }
    public enum KeyActionEnum { None, MoveDown, MoveAcross }
    /// <summary>
    /// The library's TextAlignEnum also has top, bottom and General alignments. This stub offers
    /// only the three centre-line values.
    /// </summary>
    public enum TextAlignEnum { LeftCenter, CenterCenter, RightCenter }
    [Flags] public enum SortFlags { None = 0, Ascending = 1, Descending = 2 }
    [Flags] public enum ClearFlags { Content = 1 }

    public class RowColEventArgs : EventArgs
    {
        public int Row, Col;
        public RowColEventArgs(int row, int col) { Row = row; Col = col; }
    }
    public class ValidateEditEventArgs : RowColEventArgs
    {
        public bool Cancel;
        public ValidateEditEventArgs(int row, int col) : base(row, col) { }
    }
    public class KeyEditEventArgs : KeyEventArgs
    {
        public int Row, Col;
        public KeyEditEventArgs(int row, int col, Keys keyData) : base(keyData) { Row = row; Col = col; }
    }
    public class KeyPressEditEventArgs : KeyPressEventArgs
    {
        public int Row, Col;
        public KeyPressEditEventArgs(int row, int col, char keyChar) : base(keyChar) { Row = row; Col = col; }
    }
    public class RangeEventArgs : EventArgs
    {
        public CellRange OldRange, NewRange;
        public RangeEventArgs(CellRange oldRange, CellRange newRange) { OldRange = oldRange; NewRange = newRange; }
    }
    public class SortColEventArgs : EventArgs
    {
        public int Col;
        public SortColEventArgs(int col) { Col = col; }
    }
    public delegate void RowColEventHandler(object sender, RowColEventArgs e);
    public delegate void ValidateEditEventHandler(object sender, ValidateEditEventArgs e);
    public delegate void KeyEditEventHandler(object sender, KeyEditEventArgs e);
    public delegate void KeyPressEditEventHandler(object sender, KeyPressEditEventArgs e);
    public delegate void RangeEventHandler(object sender, RangeEventArgs e);
    public delegate void SortColEventHandler(object sender, SortColEventArgs e);

    /// <summary>A block of cells; corners are kept as given (r1 may be greater than r2).</summary>
    public struct CellRange
    {
        public int r1, c1, r2, c2;
        private C1FlexGrid m_Grid;
        internal CellRange(C1FlexGrid grid, int row1, int col1, int row2, int col2)
        {
            m_Grid = grid; r1 = row1; c1 = col1; r2 = row2; c2 = col2;
        }
        /// <summary>Writes the value into every cell of the range (CellChanged for each).</summary>
        public object Data
        {
            get { return m_Grid == null ? null : m_Grid.GetData(r1, c1); }
            set
            {
                for (int r = Math.Min(r1, r2); r <= Math.Max(r1, r2); r++)
                    for (int c = Math.Min(c1, c2); c <= Math.Max(c1, c2); c++)
                        m_Grid.SetData(r, c, value);
            }
        }
    }

    /// <summary>Cell appearance. Unset values (empty colour, null font/alignment) fall back to the base style.</summary>
    public class CellStyle
    {
        private readonly string m_strName;
        internal C1FlexGrid Grid;
        private Color m_BackColor = Color.Empty, m_ForeColor = Color.Empty;
        private Font m_Font;
        internal TextAlignEnum? Align;
        internal CellStyle(string name, C1FlexGrid grid) { m_strName = name; Grid = grid; }
        public string Name { get { return m_strName; } }
        public Color BackColor { get { return m_BackColor; } set { m_BackColor = value; Changed(); } }
        public Color ForeColor { get { return m_ForeColor; } set { m_ForeColor = value; Changed(); } }
        public Font Font { get { return m_Font; } set { m_Font = value; Changed(); } }
        public TextAlignEnum TextAlign
        {
            get { return Align ?? TextAlignEnum.LeftCenter; }
            set { Align = value; Changed(); }
        }
        private void Changed() { if (Grid != null) Grid.Invalidate(); }

        /// <summary>Applies "Key:Value;..." (BackColor, ForeColor, Font, TextAlign); returns a DataType if given.</summary>
        internal Type Parse(string text)
        {
            Type type = null;
            foreach (string item in C1FlexGrid.SplitOutsideQuotes(text, ';'))
            {
                int n = item.IndexOf(':');
                if (n <= 0) continue;
                string key = item.Substring(0, n).Trim(), val = item.Substring(n + 1).Trim();
                try
                {
                    switch (key)
                    {
                        case "BackColor": m_BackColor = (Color)new ColorConverter().ConvertFromInvariantString(val); break;
                        case "ForeColor": m_ForeColor = (Color)new ColorConverter().ConvertFromInvariantString(val); break;
                        case "Font": m_Font = (Font)new FontConverter().ConvertFromInvariantString(val); break;
                        case "TextAlign": Align = (TextAlignEnum)Enum.Parse(typeof(TextAlignEnum), val); break;
                        case "DataType": type = Type.GetType(val); break;
                    }
                }
                catch (Exception) { }   // 解釈できない値は無視
            }
            return type;
        }
    }

    public class CellStyleCollection
    {
        private readonly Dictionary<string, CellStyle> m_Styles = new Dictionary<string, CellStyle>();
        private readonly C1FlexGrid m_Grid;
        internal CellStyleCollection(C1FlexGrid grid) { m_Grid = grid; }
        /// <summary>Creates a named style (or returns the existing one of that name).</summary>
        public CellStyle Add(string name)
        {
            CellStyle cs;
            if (!m_Styles.TryGetValue(name, out cs)) m_Styles[name] = cs = new CellStyle(name, m_Grid);
            return cs;
        }
        public CellStyle this[string name]
        {
            get { CellStyle cs; return m_Styles.TryGetValue(name, out cs) ? cs : null; }
        }
    }

    public class Row
    {
        private readonly C1FlexGrid m_Grid;
        private int m_nHeight = -1;
        private CellStyle m_Style;
        internal object[] Data = new object[0];
        internal CellStyle[] Styles = new CellStyle[0];
        internal Row(C1FlexGrid grid) { m_Grid = grid; }
        /// <summary>Height in pixels; -1 = Rows.DefaultSize.</summary>
        public int Height { get { return m_nHeight; } set { m_nHeight = value; m_Grid.LayoutChanged(); } }
        /// <summary>The row's own style, created on first use; it applies to every cell of the row.</summary>
        public CellStyle StyleNew
        {
            get { return m_Style ?? (m_Style = new CellStyle("", m_Grid)); }
        }
        internal CellStyle Style { get { return m_Style; } }
        /// <summary>
        /// Only content is cleared here. The library's ClearFlags also covers styles and user data,
        /// and this stub has no such flags.
        /// </summary>
        public void Clear(ClearFlags flags)
        {
            if ((flags & ClearFlags.Content) != 0) Array.Clear(Data, 0, Data.Length);
            m_Grid.Invalidate();
        }
        internal object Get(int col) { return col >= 0 && col < Data.Length ? Data[col] : null; }
        internal void Set(int col, object value)
        {
            if (col >= Data.Length) Array.Resize(ref Data, col + 1);
            Data[col] = value;
        }
        internal CellStyle GetStyle(int col) { return col >= 0 && col < Styles.Length ? Styles[col] : null; }
        internal void SetStyle(int col, CellStyle cs)
        {
            if (col >= Styles.Length) Array.Resize(ref Styles, col + 1);
            Styles[col] = cs;
        }
    }

    public class RowCollection
    {
        private readonly C1FlexGrid m_Grid;
        internal readonly List<Row> List = new List<Row>();
        private int m_nFixed = 1, m_nDefaultSize = 17;
        internal RowCollection(C1FlexGrid grid) { m_Grid = grid; }
        public Row this[int index] { get { return List[index]; } }
        /// <summary>Total rows including the fixed rows.</summary>
        public int Count
        {
            get { return List.Count; }
            set
            {
                value = Math.Max(0, value);
                if (value < List.Count) List.RemoveRange(value, List.Count - value);
                while (List.Count < value) List.Add(new Row(m_Grid));
                m_Grid.RowsChanged();
            }
        }
        /// <summary>Number of fixed header rows (does not change Count).</summary>
        public int Fixed
        {
            get { return m_nFixed; }
            set { m_nFixed = Math.Max(0, value); m_Grid.RowsChanged(); }
        }
        public int DefaultSize
        {
            get { return m_nDefaultSize; }
            set { m_nDefaultSize = value; m_Grid.LayoutChanged(); }
        }
        public Row Add()
        {
            Row r = new Row(m_Grid);
            List.Add(r);
            m_Grid.RowsChanged();
            return r;
        }
        public void RemoveRange(int index, int count)
        {
            if (count <= 0) return;
            List.RemoveRange(index, count);
            m_Grid.RowsChanged();
        }
        internal int HeightOf(int row)
        {
            int h = List[row].Height;
            return h < 0 ? m_nDefaultSize : h;
        }
    }

    public class Column
    {
        private readonly C1FlexGrid m_Grid;
        private int m_nWidth = -1;
        private string m_strCaption;
        internal CellStyle Style, StyleFixed;
        internal bool AllowSorting = true;
        internal Column(C1FlexGrid grid) { m_Grid = grid; }
        internal int Index { get { return m_Grid.Cols.List.IndexOf(this); } }
        /// <summary>Width in pixels; 0 hides the column, -1 = default width.</summary>
        public int Width { get { return m_nWidth; } set { m_nWidth = value; m_Grid.LayoutChanged(); } }
        /// <summary>Header text: the cell in row 0 of this column.</summary>
        public string Caption
        {
            get { return m_strCaption; }
            set
            {
                m_strCaption = value;
                if (m_Grid.Rows.Count > 0) m_Grid.Rows[0].Set(Index, value);
                m_Grid.Invalidate();
            }
        }
        /// <summary>Type the column's scrollable values are converted to (when they can be).</summary>
        public Type DataType { get; set; }
    }

    public class ColumnCollection
    {
        private readonly C1FlexGrid m_Grid;
        internal readonly List<Column> List = new List<Column>();
        /// <summary>
        /// The library exposes Cols.Fixed and Cols.DefaultSize as public properties. Here they are
        /// internal fields, so callers outside this assembly cannot set them, and assigning them
        /// does not trigger a new layout.
        /// </summary>
        internal int Fixed = 1, DefaultSize = 85;
        internal ColumnCollection(C1FlexGrid grid) { m_Grid = grid; }
        public Column this[int index] { get { return List[index]; } }
        public int Count
        {
            get { return List.Count; }
            set
            {
                if (value < List.Count) List.RemoveRange(value, List.Count - value);
                while (List.Count < value) List.Add(new Column(m_Grid));
                m_Grid.LayoutChanged();
            }
        }
        internal int WidthOf(int col)
        {
            int w = List[col].Width;
            return w < 0 ? DefaultSize : w;
        }
    }
}
