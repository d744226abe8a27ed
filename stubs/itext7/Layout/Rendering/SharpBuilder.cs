// Stand-in for itext7 (not served here): turns the iText-named elements into iTextSharp ones when they
// are added to the document, working out what each inherits (font size, bold, colour, alignment).
using iText.Kernel.Colors;
using iText.Kernel.Pdf.Canvas.Draw;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;
using Sharp = iTextSharp.text;
using SharpDraw = iTextSharp.text.pdf.draw;
using SharpPdf = iTextSharp.text.pdf;

namespace iText.Layout.Rendering;

internal static class SharpBuilder
{
    /// <summary>Multiplied by the largest font size of a line to give the distance between baselines.</summary>
    private const float LineHeight = 1.2f;

    /// <summary>
    /// Only tables, paragraphs and line separators are handled; any other block element, such as a
    /// Div or a List, throws NotSupportedException here, whereas iText 7 lays those out as well.
    /// </summary>
    internal static Sharp.IElement Build(IBlockElement element, float available, TextProps inherited) => element switch
    {
        Table table => BuildTable(table, available, inherited),
        Paragraph paragraph => BuildParagraph(paragraph, inherited),
        LineSeparator separator => BuildSeparator(separator),
        _ => throw new NotSupportedException($"{element.GetType().Name} cannot be laid out.")
    };

    private static SharpPdf.PdfPTable BuildTable(Table table, float available, TextProps inherited)
    {
        var columns = table.NumberOfColumns;
        var header = Grid.Place(table.HeaderCells, columns);
        var body = Grid.Place(table.BodyCells, columns);
        var footer = Grid.Place(table.FooterCells, columns);
        var widths = ColumnLayout.Compute(table, available, inherited, header.Cells.Concat(body.Cells).Concat(footer.Cells));
        var total = widths.Sum();

        var result = new SharpPdf.PdfPTable(widths)
        {
            HorizontalAlignment = Sharp.Element.ALIGN_LEFT,
            SpacingBefore = table.MarginTop,
            // iTextSharp has one switch for both: the last row on every page reaches the page bottom.
            ExtendLastRow = table.ExtendBottomRow || table.ExtendBottomRowOnSplit
        };

        if (total >= available - 0.01f)
        {
            result.WidthPercentage = 100;
        }
        else
        {
            result.TotalWidth = total;
            result.LockedWidth = true;
        }

        // iTextSharp takes the footer rows right after the header rows and counts them among them.
        var headerRows = AppendGrid(result, header, widths, inherited);
        var footerRows = AppendGrid(result, footer, widths, inherited);
        AppendGrid(result, body, widths, inherited);

        result.HeaderRows = headerRows + footerRows;
        result.FooterRows = footerRows;

        return result;
    }

    /// <summary>
    /// Adds the grid's rows and returns how many rows that made. Rows joined by rowspans become one row:
    /// a cell spanning all of them stays a cell, and the cells beside it go into a nested table, which
    /// iTextSharp keeps together better than its own rowspans. Cells in the last row get lastRowMinHeight.
    /// </summary>
    private static int AppendGrid(SharpPdf.PdfPTable table, Grid grid, float[] widths, TextProps inherited, float lastRowMinHeight = 0)
    {
        var rows = 0;

        for (var row = 0; row < grid.RowCount;)
        {
            var end = BlockEnd(grid, row);
            var tall = grid.Cells.Where(c => c.Row == row && c.Row + c.Rowspan - 1 == end).ToList();

            if (end == row || tall.Count == 0)
            {
                for (var r = row; r <= end; r++) AppendRow(table, grid, r, widths, inherited, lastRowMinHeight);
                rows += end - row + 1;
            }
            else
            {
                AppendBlock(table, grid, row, end, tall, widths, inherited, lastRowMinHeight);
                rows++;
            }

            row = end + 1;
        }

        return rows;
    }

    /// <summary>The last row that rowspans starting at row (or in rows they reach) run into.</summary>
    private static int BlockEnd(Grid grid, int row)
    {
        var end = row;

        for (var r = row; r <= end; r++)
        {
            foreach (var cell in grid.Cells.Where(c => c.Row == r)) end = Math.Max(end, r + cell.Rowspan - 1);
        }

        return end;
    }

    private static void AppendRow(SharpPdf.PdfPTable table, Grid grid, int row, float[] widths, TextProps inherited, float lastRowMinHeight)
    {
        var starts = grid.Cells.Where(c => c.Row == row).ToDictionary(c => c.Column);

        for (var column = 0; column < grid.Columns;)
        {
            if (starts.TryGetValue(column, out var cell))
            {
                var minHeight = cell.Row + cell.Rowspan == grid.RowCount ? lastRowMinHeight : 0;
                table.AddCell(BuildCell(cell.Cell, Sum(widths, column, cell.Colspan), inherited, cell.Rowspan, cell.Colspan, minHeight));
                column += cell.Colspan;
                continue;
            }

            // A place covered by a rowspan from above: iTextSharp skips it itself.
            var above = grid.Cells.FirstOrDefault(c => c.Row < row && c.Row + c.Rowspan > row && c.Column == column);
            if (above != null)
            {
                column += above.Colspan;
                continue;
            }

            // A row left short gets an invisible cell, so that it is still drawn.
            table.AddCell(new SharpPdf.PdfPCell { Border = Sharp.Rectangle.NO_BORDER, Padding = 0 });
            column++;
        }
    }

    private static void AppendBlock(SharpPdf.PdfPTable table, Grid grid, int first, int last, List<GridCell> tall, float[] widths, TextProps inherited, float lastRowMinHeight)
    {
        var minHeight = last == grid.RowCount - 1 ? lastRowMinHeight : 0;
        var slots = new List<(int Column, int Span, GridCell? Tall, Grid? Part)>();

        for (var column = 0; column < grid.Columns;)
        {
            var cell = tall.FirstOrDefault(c => c.Column == column);

            if (cell != null)
            {
                slots.Add((column, cell.Colspan, cell, null));
                column += cell.Colspan;
                continue;
            }

            var end = column;
            while (end < grid.Columns && !tall.Any(c => c.Column <= end && end < c.Column + c.Colspan)) end++;

            var start = column;
            var inside = grid.Cells.Where(c => !tall.Contains(c) && c.Row >= first && c.Row <= last && c.Column >= start && c.Column < end);
            slots.Add((column, end - column, null, grid.Part(first, last, column, end - column, inside)));
            column = end;
        }

        var tallCells = slots
            .Where(s => s.Tall != null)
            .ToDictionary(s => s.Column, s => BuildCell(s.Tall!.Cell, Sum(widths, s.Column, s.Span), inherited, 1, s.Span, minHeight));

        var tallHeight = tallCells.Count == 0 ? 0 : tallCells.Max(c => Height(c.Value, Sum(widths, c.Key, c.Value.Colspan)));

        foreach (var slot in slots)
        {
            if (slot.Tall != null)
            {
                table.AddCell(tallCells[slot.Column]);
                continue;
            }

            var partWidths = widths.Skip(slot.Column).Take(slot.Span).ToArray();
            var nested = BuildPart(slot.Part!, partWidths, inherited, minHeight);

            // As with a rowspan, a taller cell beside makes the last row of the nested cells grow.
            var height = nested.TotalHeight;
            if (height < tallHeight && nested.Rows.Count > 0)
            {
                var lastRow = nested.GetRowHeight(nested.Rows.Count - 1);
                nested = BuildPart(slot.Part!, partWidths, inherited, Math.Max(minHeight, lastRow + tallHeight - height));
            }

            table.AddCell(new SharpPdf.PdfPCell(nested) { Border = Sharp.Rectangle.NO_BORDER, Padding = 0, Colspan = slot.Span });
        }
    }

    private static SharpPdf.PdfPTable BuildPart(Grid part, float[] widths, TextProps inherited, float lastRowMinHeight)
    {
        var nested = new SharpPdf.PdfPTable(widths)
        {
            TotalWidth = widths.Sum(),
            LockedWidth = true,
            HorizontalAlignment = Sharp.Element.ALIGN_LEFT
        };

        AppendGrid(nested, part, widths, inherited, lastRowMinHeight);

        return nested;
    }

    /// <summary>How high the cell is at that width.</summary>
    private static float Height(SharpPdf.PdfPCell cell, float width)
    {
        var probe = new SharpPdf.PdfPTable(1) { TotalWidth = width, LockedWidth = true };
        var copy = new SharpPdf.PdfPCell(cell) { Colspan = 1 };

        probe.AddCell(copy);

        return probe.TotalHeight;
    }

    private static SharpPdf.PdfPCell BuildCell(Cell cell, float width, TextProps inherited, int rowspan, int colspan, float minHeight)
    {
        var props = cell.Resolve(inherited);
        var contentWidth = Math.Max(1, width - cell.PaddingLeft - cell.PaddingRight);
        SharpPdf.PdfPCell result;

        if (cell.Content is [Image image])
        {
            // With fit, iTextSharp scales the image to the cell's width.
            result = new SharpPdf.PdfPCell(image.Data.CreateCopy(), image.AutoScale);
        }
        else
        {
            result = new SharpPdf.PdfPCell();

            foreach (var item in cell.Content)
            {
                result.AddElement(item switch
                {
                    Image picture => BuildImage(picture, contentWidth),
                    IBlockElement block => Build(block, contentWidth, props),
                    _ => throw new NotSupportedException($"{item.GetType().Name} cannot go in a cell.")
                });
            }
        }

        result.Rowspan = rowspan;
        result.Colspan = colspan;
        result.PaddingTop = cell.PaddingTop;
        result.PaddingRight = cell.PaddingRight;
        result.PaddingBottom = cell.PaddingBottom;
        result.PaddingLeft = cell.PaddingLeft;
        result.UseAscender = true;
        result.UseDescender = true;
        result.HorizontalAlignment = Align(props.Alignment);
        result.VerticalAlignment = cell.VerticalAlignment switch
        {
            VerticalAlignment.BOTTOM => Sharp.Element.ALIGN_BOTTOM,
            VerticalAlignment.MIDDLE => Sharp.Element.ALIGN_MIDDLE,
            _ => Sharp.Element.ALIGN_TOP
        };

        if (cell.BackgroundColor != null) result.BackgroundColor = cell.BackgroundColor.ToBaseColor();

        var height = Math.Max(cell.MinHeight, minHeight);
        if (height > 0) result.MinimumHeight = height;

        ApplyBorders(result, cell);

        return result;
    }

    private static void ApplyBorders(SharpPdf.PdfPCell result, Cell cell)
    {
        var mask = Sharp.Rectangle.NO_BORDER;

        result.UseVariableBorders = true;
        result.BorderWidthTop = Side(cell.BorderTop, Sharp.Rectangle.TOP_BORDER, c => result.BorderColorTop = c);
        result.BorderWidthRight = Side(cell.BorderRight, Sharp.Rectangle.RIGHT_BORDER, c => result.BorderColorRight = c);
        result.BorderWidthBottom = Side(cell.BorderBottom, Sharp.Rectangle.BOTTOM_BORDER, c => result.BorderColorBottom = c);
        result.BorderWidthLeft = Side(cell.BorderLeft, Sharp.Rectangle.LEFT_BORDER, c => result.BorderColorLeft = c);
        result.Border = mask;

        // Only a border's width and colour are kept, and iTextSharp draws cell borders as plain
        // lines, so dashed, dotted or double borders all come out solid, unlike iText 7, which
        // draws each kind of border in its own style.
        float Side(Border? border, int side, Action<Sharp.BaseColor> setColor)
        {
            if (border == null) return 0;

            mask |= side;
            setColor(border.Color.ToBaseColor());

            return border.Width;
        }
    }

    private static Sharp.Image BuildImage(Image image, float width)
    {
        var result = image.Data.CreateCopy();

        // Fit scales only to the width: the height limit is a thousand times the width, so a tall
        // image is never shrunk to the space left, whereas iText 7's auto-scale keeps the image
        // within the available height too.
        if (image.AutoScale) result.ScaleToFit(width, width * 1000);

        return result;
    }

    private static Sharp.IElement BuildParagraph(Paragraph paragraph, TextProps inherited)
    {
        var props = paragraph.Settings.Apply(inherited);
        var result = new Sharp.Paragraph { Alignment = Align(props.Alignment) };
        var tabs = 0;

        result.SetLeading(0, LineHeight);

        foreach (var item in paragraph.Items)
        {
            result.Add(item switch
            {
                Text text => Chunk(text.Content, text.Settings.Apply(props)),
                Tab => TabChunk(paragraph, tabs++),
                _ => Chunk((string)item, props)
            });
        }

        if (paragraph.BackgroundColor == null && paragraph.PaddingLeft == 0 && paragraph.PaddingRight == 0) return result;

        // The box behind the paragraph: a borderless one-cell table whose cell paints it.
        var box = new SharpPdf.PdfPCell
        {
            Border = Sharp.Rectangle.NO_BORDER,
            PaddingLeft = paragraph.PaddingLeft,
            PaddingRight = paragraph.PaddingRight,
            PaddingTop = 0,
            PaddingBottom = 1,
            UseAscender = true,
            UseDescender = true
        };

        box.AddElement(result);

        if (paragraph.BackgroundColor != null)
        {
            box.CellEvent = new BackgroundEvent(paragraph.BackgroundColor, paragraph.BackgroundOpacity, paragraph.BorderRadius);
        }

        var wrapper = new SharpPdf.PdfPTable(1) { WidthPercentage = 100, SpacingAfter = 2 };
        wrapper.AddCell(box);

        return wrapper;
    }

    private static Sharp.Chunk Chunk(string text, TextProps props)
    {
        var chunk = new Sharp.Chunk(text, Fonts.Font(props));

        if (props.Split != null) chunk.SetSplitCharacter(new SplitCharacterAdapter(props.Split));

        return chunk;
    }

    /// <summary>The n-th Tab goes to the n-th tab stop, drawing its leader line from the text to it.</summary>
    private static Sharp.Chunk TabChunk(Paragraph paragraph, int index)
    {
        // Stops are picked by the tab's index, not by where the text has reached, and past the
        // last stop the position is an index multiple of DefaultTabInterval (the third tab with no
        // stops goes to three intervals); iText 7 sends each tab to the next stop beyond the
        // current position.
        if (index >= paragraph.TabStops.Count)
        {
            return new Sharp.Chunk(new SharpDraw.VerticalPositionMark(), ColumnLayout.DefaultTabInterval * (index + 1));
        }

        var stop = paragraph.TabStops[index];
        // Only a SolidLine leader is drawn; a dotted or dashed leader gives an empty gap here,
        // where iText 7 draws it.
        SharpDraw.IDrawInterface leader = stop.Leader is SolidLine line
            ? new SharpDraw.LineSeparator(line.LineWidth, 100, line.LineColor.ToBaseColor(), Sharp.Element.ALIGN_LEFT, -2)
            : new SharpDraw.VerticalPositionMark();

        return new Sharp.Chunk(leader, stop.Position);
    }

    /// <summary>A borderless one-cell table as high as the line is wide; the cell draws the line.</summary>
    private static SharpPdf.PdfPTable BuildSeparator(LineSeparator separator)
    {
        // Any line drawer other than SolidLine becomes a solid black line one point wide, whereas
        // iText 7 draws dotted or dashed separators with their own pattern and colour.
        var (width, color) = separator.LineDrawer is SolidLine line ? (line.LineWidth, line.LineColor) : (1f, ColorConstants.BLACK);

        var cell = new SharpPdf.PdfPCell
        {
            Border = Sharp.Rectangle.NO_BORDER,
            Padding = 0,
            FixedHeight = width,
            CellEvent = new LineEvent(color, separator.MarginLeft, separator.MarginRight)
        };

        var result = new SharpPdf.PdfPTable(1)
        {
            WidthPercentage = 100,
            SpacingBefore = separator.MarginTop,
            SpacingAfter = separator.MarginBottom
        };

        result.AddCell(cell);

        return result;
    }

    private static int Align(TextAlignment? alignment) => alignment switch
    {
        TextAlignment.RIGHT => Sharp.Element.ALIGN_RIGHT,
        TextAlignment.CENTER => Sharp.Element.ALIGN_CENTER,
        TextAlignment.JUSTIFIED => Sharp.Element.ALIGN_JUSTIFIED,
        _ => Sharp.Element.ALIGN_LEFT
    };

    private static float Sum(float[] widths, int first, int count)
    {
        var sum = 0f;
        for (var i = first; i < first + count && i < widths.Length; i++) sum += widths[i];
        return sum;
    }
}
