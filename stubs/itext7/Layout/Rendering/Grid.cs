// Stand-in for itext7 (not served here): where a table's cells fall, row by row, once spans are counted.
using iText.Layout.Element;

namespace iText.Layout.Rendering;

internal sealed record GridCell(Cell Cell, int Row, int Column, int Rowspan, int Colspan);

internal sealed class Grid
{
    private Grid(int columns, int rowCount, List<GridCell> cells)
    {
        Columns = columns;
        RowCount = rowCount;
        Cells = cells;
    }

    internal int Columns { get; }
    internal int RowCount { get; }
    internal List<GridCell> Cells { get; }

    /// <summary>
    /// Each cell takes the next free place in reading order; one too wide for what is left of the row
    /// starts the next row. A rowspan reaching past the last row ends there.
    /// </summary>
    internal static Grid Place(IReadOnlyList<Cell> cells, int columns)
    {
        var occupied = new List<bool[]>();
        var placed = new List<(Cell Cell, int Row, int Column, int Colspan)>();
        var (row, column) = (0, 0);

        foreach (var cell in cells)
        {
            var colspan = Math.Min(cell.Colspan, columns);

            while (true)
            {
                if (column + colspan > columns)
                {
                    (row, column) = (row + 1, 0);
                    continue;
                }

                if (IsFree(occupied, row, column, colspan)) break;

                column++;
            }

            for (var r = row; r < row + cell.Rowspan; r++)
            {
                while (occupied.Count <= r) occupied.Add(new bool[columns]);
                for (var c = column; c < column + colspan; c++) occupied[r][c] = true;
            }

            placed.Add((cell, row, column, colspan));
            column += colspan;
        }

        var rowCount = placed.Count == 0 ? 0 : placed.Max(p => p.Row) + 1;

        return new Grid(columns, rowCount, placed
            .Select(p => new GridCell(p.Cell, p.Row, p.Column, Math.Min(p.Cell.Rowspan, rowCount - p.Row), p.Colspan))
            .ToList());
    }

    /// <summary>A part of this grid as a grid of its own, its rows and columns counted from the part's corner.</summary>
    internal Grid Part(int firstRow, int lastRow, int firstColumn, int columnCount, IEnumerable<GridCell> cells) =>
        new(columnCount, lastRow - firstRow + 1, cells
            .Select(c => c with { Row = c.Row - firstRow, Column = c.Column - firstColumn })
            .ToList());

    private static bool IsFree(List<bool[]> occupied, int row, int column, int colspan)
    {
        if (row >= occupied.Count) return true;

        for (var c = column; c < column + colspan; c++)
        {
            if (occupied[row][c]) return false;
        }

        return true;
    }
}
