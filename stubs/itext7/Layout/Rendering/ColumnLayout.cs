// Stand-in for itext7 (not served here): a table's column widths in points, from the widths given or,
// for a table made with a column count, from its content.
using iText.Layout.Element;
using iText.Layout.Splitting;
using iText.IO.Font.Otf;

namespace iText.Layout.Rendering;

internal static class ColumnLayout
{
    /// <summary>Where a Tab goes when its paragraph has no tab stop for it.</summary>
    internal const float DefaultTabInterval = 50;

    internal static float[] Compute(Table table, float available, TextProps inherited, IEnumerable<GridCell> cells)
    {
        var target = table.Width?.Resolve(available);
        float[] widths;

        if (table.ColumnWidths is { } given)
        {
            var percentBase = target ?? available;
            widths = given.Select(v => v.IsPercent ? percentBase * v.Value / 100 : v.Value).ToArray();

            // Point columns with a table width set keep their proportions.
            var sum = widths.Sum();
            if (target is { } total && sum > 0 && given.All(v => !v.IsPercent)) widths = Scale(widths, total / sum);
        }
        else
        {
            widths = Auto(table.NumberOfColumns, target, available, inherited, cells.ToList());
        }

        // Never wider than the space there is: a table too wide for its cell is narrowed to fit.
        var width = widths.Sum();
        if (width > available && width > 0) widths = Scale(widths, available / width);

        return widths.Select(w => Math.Max(w, 0.01f)).ToArray();
    }

    /// <summary>
    /// Each column gets at least its narrowest content (longest unbreakable run) and, space allowing,
    /// up to its widest (every paragraph on one line); space beyond that is shared out.
    /// </summary>
    private static float[] Auto(int columns, float? target, float available, TextProps inherited, List<GridCell> cells)
    {
        var min = new float[columns];
        var max = new float[columns];

        foreach (var cell in cells.Where(c => c.Colspan == 1))
        {
            var (cellMin, cellMax) = MeasureCell(cell.Cell, inherited);
            min[cell.Column] = Math.Max(min[cell.Column], cellMin);
            max[cell.Column] = Math.Max(max[cell.Column], cellMax);
        }

        // A spanning cell that needs more than its columns have shares the rest out evenly.
        foreach (var cell in cells.Where(c => c.Colspan > 1))
        {
            var (cellMin, cellMax) = MeasureCell(cell.Cell, inherited);
            Spread(min, cell.Column, cell.Colspan, cellMin);
            Spread(max, cell.Column, cell.Colspan, cellMax);
        }

        for (var i = 0; i < columns; i++) max[i] = Math.Max(max[i], min[i]);

        var (sumMin, sumMax) = (min.Sum(), max.Sum());
        var total = target ?? Math.Min(sumMax, available);

        if (sumMax <= 0) return Enumerable.Repeat(total / columns, columns).ToArray();
        if (sumMax <= total) return max.Select(m => m + (total - sumMax) * m / sumMax).ToArray();
        if (sumMin >= total) return sumMin > 0 ? Scale(min, total / sumMin) : Enumerable.Repeat(total / columns, columns).ToArray();

        return min.Select((m, i) => m + (total - sumMin) * (max[i] - m) / (sumMax - sumMin)).ToArray();
    }

    private static (float Min, float Max) MeasureCell(Cell cell, TextProps inherited)
    {
        var props = cell.Resolve(inherited);
        var (min, max) = (0f, 0f);

        foreach (var item in cell.Content)
        {
            var (itemMin, itemMax) = item switch
            {
                Paragraph paragraph => MeasureParagraph(paragraph, props),
                Image image => (image.AutoScale ? 0 : image.Data.Width, image.Data.Width),
                // A nested table is narrowed to fit its cell, so it asks for no width of its own.
                Table nested => (0f, nested.ColumnWidths?.Where(v => !v.IsPercent).Sum(v => v.Value) ?? 0f),
                _ => (0f, 0f)
            };

            (min, max) = (Math.Max(min, itemMin), Math.Max(max, itemMax));
        }

        var extra = cell.PaddingLeft + cell.PaddingRight + (cell.BorderLeft?.Width ?? 0) / 2 + (cell.BorderRight?.Width ?? 0) / 2;

        return (min + extra, max + extra);
    }

    private static (float Min, float Max) MeasureParagraph(Paragraph paragraph, TextProps inherited)
    {
        var props = paragraph.Settings.Apply(inherited);
        var rule = props.Split ?? DefaultSplitCharacters.Instance;
        var (line, word, min, tabs) = (0f, 0f, 0f, 0);

        foreach (var item in paragraph.Items)
        {
            if (item is Tab)
            {
                var position = tabs < paragraph.TabStops.Count ? paragraph.TabStops[tabs].Position : DefaultTabInterval * (tabs + 1);
                tabs++;
                (line, min, word) = (Math.Max(line, position), Math.Max(min, position), 0);
                continue;
            }

            var (text, runProps) = item switch
            {
                Text run => (run.Content, run.Settings.Apply(props)),
                _ => ((string)item, props)
            };

            var chars = text.ToCharArray();
            var glyphs = new GlyphLine(chars);

            for (var i = 0; i < chars.Length; i++)
            {
                var width = Fonts.Width(chars[i].ToString(), runProps);
                (line, word) = (line + width, word + width);

                if (!rule.IsSplitCharacter(glyphs, i)) continue;

                min = Math.Max(min, word - (char.IsWhiteSpace(chars[i]) ? width : 0));
                word = 0;
            }
        }

        min = Math.Max(min, word);
        var padding = paragraph.PaddingLeft + paragraph.PaddingRight;

        return (min + padding, line + padding);
    }

    private static void Spread(float[] widths, int first, int count, float needed)
    {
        var have = 0f;
        for (var i = first; i < first + count; i++) have += widths[i];
        if (needed <= have) return;

        for (var i = first; i < first + count; i++) widths[i] += (needed - have) / count;
    }

    private static float[] Scale(float[] widths, float factor) => widths.Select(w => w * factor).ToArray();
}
