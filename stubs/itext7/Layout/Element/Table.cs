// Stand-in for itext7's iText.Layout.Element.Table (not served here): columns of fixed points, of
// percentages or laid out from the content; header and footer cells repeated on every page; the last
// row stretched to the page bottom.
using iText.Layout.Properties;

namespace iText.Layout.Element;

public class Table : IBlockElement
{
    /// <summary>Columns in points or in percent of the table width.</summary>
    public Table(UnitValue[] columnWidths)
    {
        ColumnWidths = columnWidths ?? throw new ArgumentNullException(nameof(columnWidths));
        NumberOfColumns = columnWidths.Length;
    }

    /// <summary>Columns whose widths follow the content: text that may not break widens its column.</summary>
    public Table(int numColumns)
    {
        NumberOfColumns = Math.Max(1, numColumns);
    }

    internal UnitValue[]? ColumnWidths { get; }
    internal int NumberOfColumns { get; }

    internal UnitValue? Width { get; private set; }
    internal float MarginTop { get; private set; }
    internal bool ExtendBottomRow { get; private set; }
    internal bool ExtendBottomRowOnSplit { get; private set; }

    internal List<Cell> HeaderCells { get; } = [];
    internal List<Cell> BodyCells { get; } = [];
    internal List<Cell> FooterCells { get; } = [];

    public Table SetMarginTop(float marginTop)
    {
        MarginTop = marginTop;
        return this;
    }

    public Table SetWidth(UnitValue width)
    {
        Width = width;
        return this;
    }

    public Table SetExtendBottomRow(bool extend)
    {
        ExtendBottomRow = extend;
        return this;
    }

    public Table SetExtendBottomRowOnSplit(bool extend)
    {
        ExtendBottomRowOnSplit = extend;
        return this;
    }

    public Table AddCell(Cell cell)
    {
        BodyCells.Add(cell);
        return this;
    }

    /// <summary>Wraps the element in a default cell: 0.5 pt black box, padding 2.</summary>
    public Table AddCell(IBlockElement element) => AddCell(new Cell(1, 1).Add(element));

    /// <summary>Header rows are repeated at the top of every page the table runs over.</summary>
    public Table AddHeaderCell(Cell cell)
    {
        HeaderCells.Add(cell);
        return this;
    }

    /// <summary>Footer rows are repeated at the bottom of every page the table runs over.</summary>
    public Table AddFooterCell(Cell cell)
    {
        FooterCells.Add(cell);
        return this;
    }

    /// <summary>A run of the table's body rows, first to last, counted from 0: what a renderer stands for.</summary>
    public class RowRange
    {
        internal RowRange(int startRow, int finishRow)
        {
            StartRow = startRow;
            FinishRow = finishRow;
        }

        internal int StartRow { get; }
        internal int FinishRow { get; }
    }
}
