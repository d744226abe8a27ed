// Stand-in for itext7's iText.Layout.Renderer.TableRenderer (not served here): draws around a table
// once a part of it is laid out on a page. iTextSharp lays the table out and its cells draw their own
// borders; a subclass draws more in DrawBorders, over the part's box (GetOccupiedAreaBBox) on its
// page. TelriRo gives no table a renderer (nothing calls SetNextRenderer), so none is drawn.
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Layout.Element;
using iText.Layout.Layout;
using iText.Layout.Rendering;

namespace iText.Layout.Renderer;

public class TableRenderer : IRenderer
{
    /// <summary>The table this renderer draws.</summary>
    protected IBlockElement modelElement;

    private LayoutArea? _occupiedArea;

    public TableRenderer(Table modelElement, Table.RowRange rowRange)
    {
        this.modelElement = modelElement ?? throw new ArgumentNullException(nameof(modelElement));
        RowRange = rowRange ?? throw new ArgumentNullException(nameof(rowRange));
    }

    /// <summary>A renderer for all the table's body rows.</summary>
    public TableRenderer(Table modelElement)
        : this(modelElement, new Table.RowRange(0, Grid.Place(modelElement.BodyCells, modelElement.NumberOfColumns).RowCount - 1))
    {
    }

    internal Table.RowRange RowRange { get; }

    /// <summary>A renderer of the same kind for the table's part on the next page.</summary>
    public virtual IRenderer GetNextRenderer() => new TableRenderer((Table)modelElement);

    /// <summary>The area the part took; throws until the part has been laid out.</summary>
    public LayoutArea GetOccupiedArea() =>
        _occupiedArea ?? throw new InvalidOperationException("The table has not been laid out yet.");

    /// <summary>A copy of the part's box, free to change.</summary>
    public Rectangle GetOccupiedAreaBBox() => GetOccupiedArea().BBox.Clone();

    /// <summary>iTextSharp's cells have drawn the table's borders already, so nothing is left to draw here.</summary>
    protected virtual void DrawBorders(DrawContext drawContext)
    {
    }

    /// <summary>The part was laid out in that box on that page: draws its borders there.</summary>
    internal void Draw(PdfDocument document, Rectangle bBox, int pageNumber)
    {
        _occupiedArea = new LayoutArea(pageNumber, bBox);
        DrawBorders(new DrawContext(document));
    }
}
