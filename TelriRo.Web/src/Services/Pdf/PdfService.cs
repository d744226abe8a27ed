/*
 * Builds PDF documents with iText in a MemoryStream and hands the bytes to the browser as a file
 * download. There are three kinds of output. Print(IEnumerable<IViewModel>) makes a generic grid
 * of view models. PrintNote makes a note or quotation with its order lines and totals. PrintOrders
 * makes a production sheet for a note's orders, with one page per measure order. Each path opens a
 * PdfDocument, adds a logo-and-title header and a separator, fills tables whose cells all come
 * from GetCell with values from GetValue, closes the document, and downloads it. Titles, headers
 * and filenames are localized with keys built from type names, and the empty NotePrinter,
 * QuotationPrinter and OrderPrinter classes supply those names.
 */
using System.Text.RegularExpressions;
using BlazorDownloadFile;
using iText.IO.Image;
using iText.Kernel.Colors;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using iText.Kernel.Pdf.Canvas.Draw;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;
using iText.Layout.Renderer;
using iText.Layout.Splitting;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Services.List;
using TelriRo.Web.Services.Zpl;
using Table = iText.Layout.Element.Table;
using TelriRo.Web.Support.Storage;

namespace TelriRo.Web.Services.Pdf;

public partial class PdfService : IPdfService
{
    private readonly IDataService _dataService;
    private readonly IBlazorDownloadFileService _downloader;
    private readonly ILocalizer _localizer;
    private readonly IListService _listService;
    private readonly ILogger<PdfService> _logger;
    private readonly IZplService _zplService;
    /// <summary>
    /// Static, so one value is shared by every instance, and each constructor call overwrites it
    /// from local storage.
    /// </summary>
    private static int _highlighterColor;


    public PdfService(IDataService dataService, IBlazorDownloadFileService downloader, ILocalizer localizer, IListService listService, ILogger<PdfService> logger, ILocalStorage localStorage)
    {
        _dataService = dataService;
        _downloader = downloader;
        _localizer = localizer;
        _listService = listService;
        _logger = logger;
        // Reads "highlighter_color" from local storage and uses the current static value as the
        // fallback, which starts at 0.
        _highlighterColor = localStorage.Get("highlighter_color", _highlighterColor);
    }


    /// <summary>
    /// Lazy match, so "&lt;b&gt;a&lt;/b&gt; and &lt;b&gt;b&lt;/b&gt;" gives two matches with group
    /// 1 holding "a" and "b". Because of the capture group, Regex.Split keeps the captured text: "x
    /// &lt;b&gt;y&lt;/b&gt; z" splits into "x ", "y" and " z".
    /// </summary>
    [GeneratedRegex(@"<b>(.*?)<\/b>")]
    private static partial Regex BoldRegex();

    /// <summary>
    /// Captures four groups: the type number, type text, thickness number and thickness text.
    /// Regex.Split therefore returns the prefix, those four groups and the suffix, and GetCell
    /// reads indices 1 to 4.
    /// </summary>
    [GeneratedRegex(@"<GlassType([0-9]+)>(.*?)<\/GlassType>.*?<Thickness([0-9]+)>(.*?)<\/Thickness>")]
    private static partial Regex SpecsRegex();
    
    
    /// <summary>
    /// Shared static styling objects reused by every generated cell and table.
    /// </summary>
    private static readonly DeviceRgb EmphasisColor = new(25, 41, 91);
    private static readonly DeviceRgb RedColor = new(220, 53, 69);
    private static readonly SolidBorder SolidBorder = new(ColorConstants.BLACK, 1);
    private static readonly Style Bold = new Style().SetBold();
    private static readonly Style Red = new Style().SetFontColor(RedColor);

    /// <summary>
    /// Each value selects a default span and a set of font, alignment and border settings in
    /// GetCell.
    /// </summary>
    private enum CellStyle
    {
        LogoImage,
        DocumentTitle,
        DocumentHeader,
        DocumentFooter,
        DocumentFooterAnnotations,
        DocumentFooterSignature,
        DocumentFooterSmall,
        TableHeader,
        TableContent,
        TableDisaggregated,
        TableDisaggregatedStart,
        TableDisaggregatedEnd
    }
    
    
    /// <summary>
    /// Builds every cell in every document. The element may be a string, a MarkupString, an Image
    /// or a List&lt;KeyValuePair&lt;int, string&gt;&gt;, and any other type throws
    /// InvalidOperationException. A given span replaces the style's default span, center and noWrap
    /// affect only string content, and an unknown style throws.
    /// </summary>
    private static Cell GetCell(object element, CellStyle style, Style? extraStyle = null, (int row, int column)? span = null, bool center = false, bool noWrap = false)
    {
        // Only the signature cell (1×4) and the small footer cell (1×7) span more than one column
        // by default. For example, the seven-column footers become annotations + 2 empty cells +
        // signature = 7 columns on one row.
        var (row, column) = style switch
        {
            CellStyle.LogoImage => (1, 1),
            CellStyle.DocumentTitle => (1, 1),
            CellStyle.DocumentHeader => (1, 1),
            CellStyle.DocumentFooter => (1, 1),
            CellStyle.DocumentFooterAnnotations => (1, 1),
            CellStyle.DocumentFooterSignature => (1, 4),
            CellStyle.DocumentFooterSmall => (1, 7),
            CellStyle.TableHeader => (1, 1),
            CellStyle.TableContent => (1, 1),
            CellStyle.TableDisaggregated => (1, 1),
            CellStyle.TableDisaggregatedStart => (1, 1),
            CellStyle.TableDisaggregatedEnd => (1, 1),
            _ => throw new ArgumentOutOfRangeException(nameof(style), style, null)
        };

        // An explicit span replaces both numbers. For example, span (3, 1) on the logo in
        // GetOrdersHeader makes it cover three rows of column one.
        var cell = new Cell(span?.row ?? row, span?.column ?? column);

        switch (style)
        {
            case CellStyle.LogoImage:
                cell
                    .SetBorder(Border.NO_BORDER);
                break;
            case CellStyle.DocumentTitle:
                cell
                    .SetFontColor(EmphasisColor)
                    .SetFontSize(18)
                    .SetBold()
                    .SetTextAlignment(TextAlignment.RIGHT)
                    .SetVerticalAlignment(VerticalAlignment.BOTTOM)
                    .SetPaddings(0, 15, 0, 15)
                    .SetBorder(Border.NO_BORDER);
                break;
            case CellStyle.DocumentHeader:
                cell
                    .SetFontSize(10)
                    .SetBorder(Border.NO_BORDER);
                break;
            case CellStyle.DocumentFooter:
                cell
                    .SetFontSize(10)
                    .SetBorder(Border.NO_BORDER);
                break;
            case CellStyle.DocumentFooterAnnotations:
                cell
                    .SetFontSize(10)
                    .SetBorder(Border.NO_BORDER)
                    .SetTextAlignment(TextAlignment.JUSTIFIED);
                break;
            case CellStyle.DocumentFooterSignature:
                cell
                    .SetFontSize(10)
                    .SetBorder(Border.NO_BORDER);
                break;
            case CellStyle.DocumentFooterSmall:
                cell
                    .SetFontSize(6)
                    .SetBorder(Border.NO_BORDER);
                break;

            case CellStyle.TableHeader:
                cell
                    .SetBackgroundColor(ColorConstants.LIGHT_GRAY)
                    .SetTextAlignment(TextAlignment.CENTER)
                    .SetBold()
                    .SetBorder(SolidBorder);
                break;

            case CellStyle.TableContent:
                cell
                    .SetBorder(SolidBorder);
                break;

            case CellStyle.TableDisaggregated:
                cell
                    .SetFontSize(9)
                    .SetBorder(SolidBorder);
                break;
            
            // Start and End cells leave out the inner vertical border. A from/until pair therefore
            // reads as one box split into two halves.
            case CellStyle.TableDisaggregatedStart:
                cell
                    .SetFontSize(9)
                    .SetBorder(Border.NO_BORDER)
                    .SetBorderTop(SolidBorder)
                    .SetBorderBottom(SolidBorder)
                    .SetBorderLeft(SolidBorder);
                break;
            
            case CellStyle.TableDisaggregatedEnd:
                cell
                    .SetFontSize(9)
                    .SetBorder(Border.NO_BORDER)
                    .SetBorderTop(SolidBorder)
                    .SetBorderBottom(SolidBorder)
                    .SetBorderRight(SolidBorder);
                break;
            
            default:
                throw new ArgumentOutOfRangeException(nameof(style), style, null);
        }

        // A MarkupString is converted to its text, so it goes through the string branch, including
        // the <b> tag parsing.
        if (element is MarkupString) element = element.ToString() ?? string.Empty;

        var type = element.GetType();

        // Only a List<KeyValuePair<int, string>> gets the highlighted-paragraph treatment. Any
        // other list falls through to the switch below and throws.
        if (type is { IsGenericType: true } && type.GetGenericTypeDefinition() == typeof(List<>))
        {
            type = type.GenericTypeArguments[0];
            
            if (type == typeof(KeyValuePair<int, string>))
            {
                (element as List<KeyValuePair<int, string>>)?.ForEach(i =>
                {
                    // Entries whose text has no <b> tag produce no paragraph, so they add nothing
                    // to the cell.
                    if (!ApplyBold(out var paragraph, i.Value)) return;

                    paragraph = paragraph
                        .SetTextAlignment(TextAlignment.JUSTIFIED)
                        .SetFontColor(RedColor);

                    // Key 5 gives yellow, key 6 gives pink and any other key gives blue. Each is
                    // applied as a background at 40% opacity.
                    var color = (i.Key switch
                    {
                        5 => HighlighterColor.Yellow,
                        6 => HighlighterColor.Pink,
                        _ => HighlighterColor.Blue
                    }).Value();

                    // Text on yellow or pink is black, and text on blue stays red. This replaces
                    // the red font color set just above.
                    var targetColor = i.Key is 5 or 6 ? ColorConstants.BLACK : RedColor;

                    paragraph = paragraph
                        .SetBackgroundColor(color, .4f)
                        .SetFontColor(targetColor)
                        .SetPaddingLeft(2)
                        .SetPaddingRight(2)
                        .SetBorderRadius(new BorderRadius(5));

                    cell.Add(paragraph);
                });
                
                // Returns early, so extraStyle, center and noWrap are never applied to list cells.
                return cell;
            }
        }

        switch (element)
        {
            case string str:
                // A signature cell is its label followed by a tab. The tab stop at 230 pt draws a
                // solid line to that point, leaving a line to sign on.
                if (style == CellStyle.DocumentFooterSignature)
                {
                    cell.Add(new Paragraph(str).Add(new Tab())
                        .AddTabStops(new TabStop(230, TabAlignment.LEFT, new SolidLine())));
                    break;
                }

                // Small footer text is justified and is not searched for <b> or spec tags.
                if (style == CellStyle.DocumentFooterSmall)
                {
                    cell.Add(new Paragraph(str).SetTextAlignment(TextAlignment.JUSTIFIED));
                    break;
                }

                var paragraph = new Paragraph();

                // Both patterns are evaluated, but bold markup wins when both are present. Spec
                // coloring is used only when there are no <b> tags.
                var bolds = BoldRegex().Matches(str);
                var flags = SpecsRegex().Matches(str);
                
                if (bolds.Count != 0)
                {
                    var sections = BoldRegex().Split(str);

                    foreach (var section in sections)
                    {
                        var text = new Text(section);

                        // Sections are bolded by comparing their text with the matched inner
                        // texts, not by position in the string.
                        if (bolds.Any(match => match.Groups[1].Value == section))
                        {
                            text.SetBold();
                        }
                        
                        paragraph.Add(text);
                    }
                }
                else if (flags.Count != 0)
                {
                    // Only the first spec match's groups are used. sections[1] and sections[3] are
                    // digit runs passed to ToColor, with true for the type and false for the
                    // thickness. A digit run too long for int makes int.Parse throw.
                    var sections = SpecsRegex().Split(str);

                    paragraph.Add(new Text(sections[2]).SetFontColor(int.Parse(sections[1]).ToColor(true)));
                    paragraph.Add(" — ");
                    paragraph.Add(new Text(sections[4]).SetFontColor(int.Parse(sections[3]).ToColor(false)));
                }
                else
                {
                    paragraph.Add(str);
                }
                
                // " — ".Trim() is "—", so a cell holding only the em dash is centered even without
                // center.
                if (center || str.Equals(" — ".Trim()))
                {
                    paragraph.SetTextAlignment(TextAlignment.CENTER);
                }
                
                cell.Add(paragraph);
                
                if (center)
                {
                    // Vertical centering is applied only when center is requested. Dashes centered
                    // by the rule above keep their default vertical alignment.
                    cell.SetVerticalAlignment(VerticalAlignment.MIDDLE);
                }

                if (noWrap)
                {
                    // NoWrapSplitCharacters reports no split point, so iText keeps the text on one
                    // line instead of breaking inside it.
                    cell.SetProperty(Property.SPLIT_CHARACTERS, new NoWrapSplitCharacters());
                }
                break;

            case Image image:
                // Images are auto-scaled to fit the cell, as with the logo in the header tables.
                cell.Add(image.SetAutoScale(true));
                break;

            default:
                throw new InvalidOperationException("Unexpected element.");
        }

        // The extra style, such as Bold or Red, is attached after the content has been added.
        if (extraStyle != null) cell.AddStyle(extraStyle);

        return cell;
    }
    
    /// <summary>
    /// Uses the same split-and-compare approach as GetCell's string branch. When the text has no
    /// &lt;b&gt; tag, it returns false with an empty paragraph, and the caller skips that entry.
    /// </summary>
    private static bool ApplyBold(out Paragraph paragraph, string text)
    {
        var bolds = BoldRegex().Matches(text);
        paragraph = new Paragraph();

        if (bolds.Count == 0) return false;

        var sections = BoldRegex().Split(text);

        foreach (var section in sections)
        {
            var works = new Text(section);

            if (bolds.Any(match => match.Groups[1].Value == section)) works.SetBold();

            paragraph.Add(works);
        }

        return true;
    }
    
    
    /// <summary>
    /// Draws a full-width rule in the emphasis color, 3 pt thick by default, with 3 pt of space
    /// above and below.
    /// </summary>
    private static LineSeparator GetSeparator(float width = 3)
    {
        var solidLine = new SolidLine(width);
        solidLine.SetColor(EmphasisColor);

        return new LineSeparator(solidLine)
            .SetMargins(3, 0, 3, 0);
    }
    
    /// <summary>
    /// Brand views and order sheets use portrait US Letter (612 pt wide). Every other type uses
    /// landscape, where Rotate swaps the sides, giving 792 pt of width.
    /// </summary>
    private static PageSize GetPageSize(Type type)
    {
        return type.Name switch
        {
            nameof(GlassFittingBrandView) => PageSize.LETTER,
            nameof(OrderPrinter) => PageSize.LETTER,
            _ => PageSize.LETTER.Rotate()
        };
    }
    
    
    private string GetTitle(Type type)
    {
        // Looks up "<TypeName>_DocumentTitle". For example, NotePrinter reads
        // "NotePrinter_DocumentTitle".
        return _localizer.Component[$"{type.Name}_DocumentTitle"];
    }
    
    private string GetFilename(Type type, params object[] args)
    {
        // Formats the localized "<TypeName>_DocumentFilename" pattern with args and then appends
        // ".pdf".
        return $"{_localizer.Component[$"{type.Name}_DocumentFilename", args]}.pdf";
    }
    
    
    private async Task<Table> GetHeader(Type type, float width)
    {
        // Two columns: 150 pt for the logo and the rest for the title. On landscape Letter the
        // usable width is 772, leaving 622 pt for the title.
        var table = new Table(UnitValue.CreatePointArray(new [] { 150, width - 150}));
        var image = await _dataService.GetLogo();
        
        // The cast to object? lets ?? fall back to an empty string, so a missing logo still takes
        // its cell and the title stays in column two.
        table.AddCell(GetCell((object?)image ?? string.Empty, CellStyle.LogoImage));
        table.AddCell(GetCell(GetTitle(type), CellStyle.DocumentTitle));

        return table;
    }
    
    
    /// <summary>
    /// Seven cells fill one row. For a quotation, the first five are empty text, so only the total
    /// label and value show. For a note, a second row adds the priority annotations and a signature
    /// line.
    /// </summary>
    private Table GetNoteFooter(Note note, PrintOption option, float width)
    {
        var cells = new List<(string, Style?)>
        {
            (option == PrintOption.Note ? $"{_localizer.Form["Label_Annotations"]}:" : string.Empty, Bold),
            (option == PrintOption.Note ? $"{_localizer.Form["Label_Advance"]}:" : string.Empty, Bold),
            (option == PrintOption.Note ? $"{GetValue(note, nameof(Note.Advance))}" : string.Empty, default),
            (option == PrintOption.Note ? $"{_localizer.Form["Label_Balance"]}:" : string.Empty, Bold),
            (option == PrintOption.Note ? $"{GetValue(note, nameof(Note.Balance))}" : string.Empty, default),
            ($"{_localizer.Form["Label_Total"]}:", Bold),
            ($"{(option == PrintOption.Quotation ? ((note.Total ?? 0) - (note.Adjustments ?? 0)).ToCurrency() : GetValue(note, nameof(note.Total)))}", default)
        };
        
        // The fixed columns add up to 380 pt and the first column takes the rest. On landscape
        // Letter that is 772 − 380 = 392 pt.
        var table = new Table(UnitValue.CreatePointArray(new [] { width - 380, 60, 80, 40, 80, 40, 80 }));
        
        table.SetMarginTop(15);

        cells.ForEach(i => table.AddCell(GetCell(i.Item1, CellStyle.DocumentFooter, i.Item2)));
        
        // A quotation stops after the single totals row.
        if (option == PrintOption.Quotation) return table;
        
        // Second row: annotations (1 column), two empty cells, then the signature spanning the
        // last 4 columns, for 7 in total.
        table.AddCell(GetCell($"{GetValue(note, nameof(Note.PriorityAnnotations))}", CellStyle.DocumentFooterAnnotations).SetPaddingTop(5));
        table.AddCell(GetCell(string.Empty, CellStyle.DocumentFooterAnnotations));
        table.AddCell(GetCell(string.Empty, CellStyle.DocumentFooterAnnotations));
        table.AddCell(GetCell($"{_localizer.Form["Label_Signature"]}:", CellStyle.DocumentFooterSignature, Bold).SetPaddingTop(40));

        return table;
    }
    
    
    private async Task<Table> GetOrdersHeader(Note note, float width)
    {
        // The fixed columns add up to 500 pt and the last column takes the rest. On portrait
        // Letter that is 592 − 500 = 92 pt.
        var table = new Table(UnitValue.CreatePointArray(new [] { 140, 50, 125, 35, 60, 90, width - 500 }));
        var image = await _dataService.GetLogo();
        
        // The logo spans three rows of the first column. Each of the three header rows then fills
        // the remaining six columns.
        table.AddCell(GetCell((object?)image ?? string.Empty, CellStyle.LogoImage, null, (3, 1)));

        // An urgent priority turns the priority value red and shows the priority date on the
        // customer row.
        var isPriority = note.Priority.To<PriorityType>() == PriorityType.Urgent;

        table.AddCell(GetCell($"{_localizer.Form["Label_Note"]}:", CellStyle.DocumentHeader, Bold));
        // Shows the note Id, followed by " — " and the note number when there is one. When Id is
        // 0, it shows the localized Not_Applicable text instead.
        table.AddCell(GetCell($"{(note.Id != 0 ? $"{GetValue(note, nameof(Note.Id))}{(note.NoteNumber != null ? $"{" — "}{GetValue(note, nameof(Note.NoteNumber))}" : string.Empty)}" : _localizer.Shared["Not_Applicable"])}", CellStyle.DocumentHeader));
        table.AddCell(GetCell($"{_localizer.Form["Label_Date"]}:", CellStyle.DocumentHeader, Bold));
        table.AddCell(GetCell(GetValue(note, nameof(Note.Date)), CellStyle.DocumentHeader));
        table.AddCell(GetCell($"{_localizer.Form["Label_Priority"]}:", CellStyle.DocumentHeader, Bold));
        table.AddCell(GetCell(GetValue(note, nameof(Note.Priority)), CellStyle.DocumentHeader, isPriority ? Red : null));
        table.AddCell(GetCell($"{_localizer.Form["Label_Customer"]}:", CellStyle.DocumentHeader, Bold));
        // The customer name spans three columns, so this row is label + 3-column name +
        // priority-date label + value = 6 columns.
        table.AddCell(GetCell(GetValue(note, $"{nameof(Note.Customer)}.{nameof(Customer.Name)}"), CellStyle.DocumentHeader, span: (1, 3)));
        table.AddCell(GetCell(isPriority ? $"{_localizer.Form["Label_PriorityDate"]}:" : string.Empty, CellStyle.DocumentHeader, Bold));
        table.AddCell(GetCell(isPriority ? GetValue(note, nameof(Note.PriorityDate)) : string.Empty, CellStyle.DocumentHeader));
        table.AddCell(GetCell($"{_localizer.Form["Label_Seller"]}:", CellStyle.DocumentHeader, Bold));
        table.AddCell(GetCell(GetValue(note, $"{nameof(Note.Employee)}.{nameof(Employee.Name)}"), CellStyle.DocumentHeader, span: (1, 3)));

        return table;
    }
    
    
    private Table GetOrdersFooter(float width)
    {
        // Uses the same column widths as the note footer. The title and content cells each span
        // all 7 columns, and the third row is annotations, two empty cells and a 4-column
        // signature.
        var table = new Table(UnitValue.CreatePointArray(new [] { width - 380, 60, 80, 40, 80, 40, 80 }));
        
        table.AddCell(GetCell(_localizer.Shared["OrderFooter_Title"].Value, CellStyle.DocumentFooterSmall, Bold));
        table.AddCell(GetCell(_localizer.Shared["OrderFooter_Content"].Value, CellStyle.DocumentFooterSmall));
        table.AddCell(GetCell($"{_localizer.Form["Label_Annotations"]}:", CellStyle.DocumentFooterAnnotations, Bold));
        table.AddCell(GetCell(string.Empty, CellStyle.DocumentFooterAnnotations));
        table.AddCell(GetCell(string.Empty, CellStyle.DocumentFooterAnnotations));
        table.AddCell(GetCell($"{_localizer.Form["Label_Signature"]}:", CellStyle.DocumentFooterSignature, Bold));

        return table;
    }

    
    /// <summary>
    /// Renames reflected property names into header localization keys. Several properties collapse
    /// into one name, and Distinct in GetProperties then merges them. For GlassSheetView, Type,
    /// Thickness, Width and Height become Specs, Specs, Dimensions and Dimensions, which yields two
    /// columns.
    /// </summary>
    private static string MapProperty(Type type, string propertyName)
    {
        return type.Name switch
        {
            nameof(CustomerView) => propertyName switch {
                nameof(CustomerView.Rfc) => "RFC",
                nameof(CustomerView.Type) => "PersonType",
                _ => propertyName
            },

            nameof(GlassSheetView) => propertyName switch
            {
                nameof(GlassSheetView.Type) => nameof(GlassSheetView.Specs),
                nameof(GlassSheetView.Thickness) => nameof(GlassSheetView.Specs),
                nameof(GlassSheetView.Width) => nameof(GlassSheetView.Dimensions),
                nameof(GlassSheetView.Height) => nameof(GlassSheetView.Dimensions),
                _ => propertyName
            },

            nameof(NoteView) => propertyName switch
            {
                nameof(NoteView.Customer) => nameof(Note.BusinessName),
                _ => propertyName
            },
            
            nameof(SupplierView) => propertyName switch {
                nameof(SupplierView.Rfc) => "RFC",
                nameof(SupplierView.Type) => "PersonType",
                _ => propertyName
            },

            nameof(TemperedPriceView) => propertyName switch
            {
                nameof(TemperedPriceView.Type) => nameof(TemperedPriceView.Specs),
                nameof(TemperedPriceView.Thickness) => nameof(TemperedPriceView.Specs),
                nameof(TemperedPriceView.NormalPrice1) => "NormalFactoryPrice",
                nameof(TemperedPriceView.TemplatePrice1) => "TemplateFactoryPrice",
                nameof(TemperedPriceView.NormalPrice2) => "NormalPublicPrice",
                nameof(TemperedPriceView.TemplatePrice2) => "TemplatePublicPrice",
                nameof(TemperedPriceView.NormalPrice3) => "NormalForeignPrice",
                nameof(TemperedPriceView.TemplatePrice3) => "TemplateForeignPrice",
                _ => propertyName
            },

            _ => propertyName
        };
    }
    
    /// <summary>
    /// The data-side mapping keeps the real property names that Selector receives. It collapses the
    /// same combined columns as MapProperty so the data rows line up with the header columns. It
    /// does not apply the label-only renames such as RFC, PersonType or the price keys.
    /// </summary>
    private static string MapDataProperty(Type type, string propertyName)
    {
        return type.Name switch
        {
            nameof(GlassSheetView) => propertyName switch
            {
                nameof(GlassSheetView.Type) => nameof(GlassSheetView.Specs),
                nameof(GlassSheetView.Thickness) => nameof(GlassSheetView.Specs),
                nameof(GlassSheetView.Width) => nameof(GlassSheetView.Dimensions),
                nameof(GlassSheetView.Height) => nameof(GlassSheetView.Dimensions),
                _ => propertyName
            },

            nameof(TemperedPriceView) => propertyName switch
            {
                nameof(TemperedPriceView.Type) => nameof(TemperedPriceView.Specs),
                nameof(TemperedPriceView.Thickness) => nameof(TemperedPriceView.Specs),
                _ => propertyName
            },

            _ => propertyName
        };
    }
    
    /// <summary>
    /// "Item" is the name reflection reports for an indexer property, so indexers never become
    /// columns. IsActive is always excluded, and some view types drop further properties.
    /// </summary>
    private static IEnumerable<string> ExcludedProperties(Type type)
    {
        var exceptions = new List<string>
        {
            nameof(IDatabaseModel.IsActive),
            "Item",
        };

        var excludedProperties = type.Name switch
        {
            nameof(GlassFittingView) => new List<string>
            {
                nameof(GlassFittingView.Picture)
            },

            nameof(ProcessErrorReportView) => new List<string>
            {
                nameof(ProcessErrorReportView.Concept)
            },

            _ => new List<string>()
        };

        return exceptions.Concat(excludedProperties);
    }
    
    /// <summary>
    /// isHeader picks the header mapping or the data mapping. The order of the columns comes from
    /// the reflected property list after filtering.
    /// </summary>
    private static IEnumerable<string> GetProperties(Type type, bool isHeader)
    {
        return type
            .GetProperties()
            .ExceptBy(ExcludedProperties(type), i => i.Name)
            .Select<System.Reflection.PropertyInfo, string>(i => isHeader ? MapProperty(type, i.Name) : MapDataProperty(type, i.Name))
            .Distinct();
    }
    
    /// <summary>
    /// The count returned here is used as the table's column count. Notes and quotations always
    /// have six fixed columns, and other types get one column per mapped distinct property.
    /// </summary>
    private (int, IEnumerable<string>) GetTableHeaders(Type type)
    {
        var headers = type.Name switch
        {
            nameof(NotePrinter) or nameof(QuotationPrinter) => new List<string>
            {
                _localizer.Grid[$"Header_{nameof(OrderGlassFitting.Concept)}"],
                _localizer.Grid[$"Header_{nameof(OrderGlassFitting.Specs)}"],
                _localizer.Grid[$"Header_{nameof(OrderGlassSheet.Dimensions)}_Zpl"],
                _localizer.Grid[$"Header_Specifications"],
                _localizer.Grid[$"Header_{nameof(IOrderModel.Quantity)}"],
                _localizer.Grid[$"Header_{nameof(IOrderModel.Subtotal)}"],
            },
            _ => GetProperties(type, true).Select(i => _localizer.Grid[$"Header_{i}"].Value).ToList()
        };
        
        return (headers.Count, headers);
    }
    
    /// <summary>
    /// Every order fills the six note columns. A glass fitting is concept (spanning 4) + quantity +
    /// total. Any other order is concept + specs + dimensions + full specs + quantity + total.
    /// </summary>
    private IEnumerable<Cell> GetTableData(IEnumerable<IOrderModel> list)
    {
        var cells = new List<Cell>();
            
        list.ToList().ForEach(i =>
        {
            cells.Add(GetCell(
                GetValue(i, nameof(IOrderModel.Concept)),
                CellStyle.TableContent, 
                span: (1, i.GetType() == typeof(OrderGlassFitting) ? 4 : 1),
                center: i.GetType() != typeof(OrderGlassFitting)
            ));
                
            if (i.GetType() != typeof(OrderGlassFitting))
            {
                cells.Add(GetCell(
                    GetValue(i, nameof(OrderGlassSheet.Specs)),
                    CellStyle.TableContent,
                    noWrap: true,
                    center: true
                ));
                cells.Add(GetCell(
                    GetValue(i, nameof(OrderGlassSheet.Dimensions)),
                    CellStyle.TableContent,
                    noWrap: true,
                    center: true
                ));
                // Without asOrders, FullSpecs comes back as a single text with LF line breaks,
                // which goes through the string branch of GetCell.
                cells.Add(GetCell(
                    GetValue(i, nameof(OrderGlassSheet.FullSpecs)),
                    CellStyle.TableContent
                ));
            }
                
            cells.Add(GetCell(
                GetValue(i, nameof(IOrderModel.Quantity)),
                CellStyle.TableContent,
                center: true
            ));
            cells.Add(GetCell(
                GetValue(i, nameof(IOrderModel.Total)),
                CellStyle.TableContent,
                center: true
            ));
        });

        return cells;
    }
    
    private IEnumerable<Cell> GetTableData(IEnumerable<IViewModel> list)
    {
        // The column set comes from the runtime generic argument of the collection. For example, a
        // List<CustomerView> gives CustomerView.
        var type = list.GetType().GenericTypeArguments[0];
        
        // Makes one cell per item per data property, row by row. The table wraps them into rows by
        // its column count.
        return list.ToList()
            .SelectMany(
                i => GetProperties(type, false), 
                (i, property) => GetCell(i.Selector(property, _localizer), CellStyle.TableContent)
            );
    }
    
    
    /// <summary>
    /// For orders, FullSpecs is produced without its HTML markup: as one text, a line per
    /// specification, when asOrders is false; as a list, which GetCell renders as highlighted
    /// paragraphs, when it is true.
    /// </summary>
    private object GetValue<TItem>(TItem item, string propertyName, bool asOrders = false)
    {
        // The arms are tried in order, so an item that implements more than one of these
        // interfaces takes the first matching arm. Any other item throws
        // ArgumentOutOfRangeException.
        return item switch
        {
            IDatabaseModel model => model.Selector(propertyName, localizer: _localizer),
            IOrderModel model => (propertyName == nameof(OrderGlassFitting.FullSpecs)) switch
            {
                true => !asOrders
                    ? (object)model.Specifications(_localizer, _listService.FrostedGlasses, _listService.RoundedCorners, false, LineBreak.Lf)
                    : model.SpecificationsList(_localizer, _listService.FrostedGlasses, _listService.RoundedCorners, false),
                _ => model.Selector(propertyName, _localizer, lineThrough: false, isPdf: true)
            },
            IViewModel model => model.Selector(propertyName, localizer: _localizer),
            _ => throw new ArgumentOutOfRangeException(nameof(item), item, null)
        };
    }

    
    /// <summary>
    /// Renders a note or a quotation on landscape Letter with these parts: logo header, separator,
    /// note details, the order table with a repeating totals footer, then the download. The option
    /// chooses the title, the footer content and the filename arguments.
    /// </summary>
    private async Task PrintNote(Note note, PrintOption option)
    {
        var stream = new MemoryStream();
        var writer = new PdfWriter(stream);
        
        // Keeps the MemoryStream open when the document closes. The stream is closed explicitly
        // after the download.
        writer.SetCloseStream(false);

        var type = option switch
        {
            PrintOption.Quotation => typeof(QuotationPrinter),
            PrintOption.Note => typeof(NotePrinter),
            _ => throw new ArgumentOutOfRangeException(nameof(option), option, null)
        };

        var pdfDocument = new PdfDocument(writer);
        pdfDocument.SetDefaultPageSize(GetPageSize(type));
        var document = new Document(pdfDocument);
        
        document.SetMargins(10, 10, 10, 10);

        // The usable width is the page width minus the 10 pt left and right margins, for example
        // 792 − 20 = 772 on landscape Letter.
        var width = document.GetPdfDocument().GetDefaultPageSize().GetWidth() - 20;
        
        document.Add(await GetHeader(type, width));
        document.Add(GetSeparator());
            
        // The fixed columns add up to 485 pt and the fourth column takes the rest (287 pt at 772).
        // The twelve entries below fill two rows of six.
        var header = new Table(UnitValue.CreatePointArray(new float[] { 60, 150, 60, width - 485, 105, 110 }));

        var isPriority = note.Priority.To<PriorityType>() == PriorityType.Urgent;
        // Freight shows only when it is present and not zero.
        var hasFreight = note.Freight is not null and not 0;
        
        var headers = new List<(string, Style?)>
        {
            ($"{_localizer.Form["Label_Note"]}:", Bold),
            ($"{(note.Id != 0 ? $"{GetValue(note, nameof(Note.Id))}{(note.NoteNumber != null ? $"{" — "}{GetValue(note, nameof(Note.NoteNumber))}" : string.Empty)}" : _localizer.Shared["Not_Applicable"])}", default),
            ($"{_localizer.Form["Label_Customer"]}:", Bold),
            ($"{GetValue(note, $"{nameof(Note.Customer)}.{nameof(Customer.Name)}")}", default),
            ($"{_localizer.Form["Label_Priority"]}:", Bold),
            ($"{GetValue(note, nameof(Note.Priority))}", isPriority ? Red : default),
            ($"{_localizer.Form["Label_Date"]}:", Bold),
            ($"{GetValue(note, nameof(Note.Date))}", default),
            ($"{_localizer.Form["Label_Seller"]}:", Bold),
            ($"{GetValue(note, $"{nameof(Note.Employee)}.{nameof(Employee.Name)}")}", default),
            (isPriority ? $"{_localizer.Form["Label_PriorityDate"]}:" : hasFreight ? $"{_localizer.Form["Label_Freight"]}:" : string.Empty, Bold),
            (isPriority ? $"{GetValue(note, nameof(Note.PriorityDate))} | {GetValue(note, nameof(Note.PriorityHour))}" : hasFreight ? $"{GetValue(note, nameof(Note.Freight))}" : string.Empty, default)
        };

        headers.ForEach(i => header.AddCell(GetCell(i.Item1, CellStyle.DocumentHeader, i.Item2)));
        
        // Urgent notes get a third row with the priority payment in the last two columns.
        if (isPriority)
        {
            var optional = new List<(string, Style?)>
            {
                (string.Empty, default),
                (string.Empty, default),
                (string.Empty, default),
                (string.Empty, default),
                ($"{_localizer.Form["Label_PriorityPayment"]}:", Bold),
                ($"{GetValue(note, nameof(Note.PriorityPayment))}", default),
            };
            
            optional.ForEach(i => header.AddCell(GetCell(i.Item1, CellStyle.DocumentHeader, i.Item2)));
        }
        
        // When an urgent note also has freight, the freight goes to a fourth row, because its
        // usual slot on row two holds the priority date.
        if (isPriority && hasFreight)
        {
            var optional = new List<(string, Style?)>
            {
                (string.Empty, default),
                (string.Empty, default),
                (string.Empty, default),
                (string.Empty, default),
                (hasFreight ? $"{_localizer.Form["Label_Freight"]}:" : string.Empty, Bold),
                (hasFreight ? $"{GetValue(note, nameof(Note.Freight))}" : string.Empty, default),
            };
            
            optional.ForEach(i => header.AddCell(GetCell(i.Item1, CellStyle.DocumentHeader, i.Item2)));
        }

        document.Add(header);
        
        var (headerColumns, headerRows) = GetTableHeaders(type);
        
        // Extending the bottom row stretches the last body row down the remaining page, on the
        // final page and on split pages, so the footer sits at the page bottom.
        var table = new Table(headerColumns)
            .SetMarginTop(10)
            .SetWidth(UnitValue.CreatePercentValue(100))
            .SetExtendBottomRowOnSplit(true)
            .SetExtendBottomRow(true);

        var list = new List<IOrderModel>();
        
        // Orders are listed as cut-to-size, measure, glass sheet, then glass fitting. Inactive
        // orders are dropped before rendering.
        list.AddRange(note.CutToSizeOrders);
        list.AddRange(note.MeasureOrders);
        list.AddRange(note.GlassSheetOrders);
        list.AddRange(note.GlassFittingOrders);

        list.RemoveAll(i => !i.IsActive);

        // Header cells repeat at the top of each page the table spans.
        headerRows.ToList().ForEach(i => table.AddHeaderCell(GetCell(i, CellStyle.TableHeader)));
        GetTableData(list).ToList().ForEach(i => table.AddCell(i));
        
        // A borderless row spanning all columns ends the body. The footer cell carrying the totals
        // footer repeats at the bottom of each page.
        table.AddCell(new Cell(1, headerColumns).SetBorder(Border.NO_BORDER));
        table.AddFooterCell(new Cell(1, headerColumns).SetBorder(Border.NO_BORDER).Add(GetNoteFooter(note, option, width)));
        
        document.Add(table);
        document.Close();

        var args = new List<object>();
            
        // Only notes put the note Id in the filename. Both kinds add a timestamp in yyyyMMdd_HHmm
        // form.
        if (option == PrintOption.Note) args.Add(GetValue(note, nameof(Note.Id)));
        args.Add(_dataService.GetLocalDate().ToString("yyyyMMdd_HHmm"));
        
        // Sends the bytes as application/octet-stream with a buffer size of 32768. The cast picks
        // the overload that takes a progress callback, passing null.
        await _downloader.DownloadFile(GetFilename(type, args.ToArray()), stream.ToArray(), 32768, "application/octet-stream", (Func<double, Task>?)null);
        
        stream.Close();
    }
    
    
    /// <summary>
    /// Renders a production sheet on portrait Letter. Cut-to-size and glass sheet orders share one
    /// six-column table. Each measure order then gets its own page with its image and its
    /// disaggregated measures. Glass fitting orders are not included.
    /// </summary>
    private async Task PrintOrders(Note note)
    {
        var stream = new MemoryStream();
        var writer = new PdfWriter(stream);
        
        writer.SetCloseStream(false);
        
        var type = typeof(OrderPrinter);

        var pdfDocument = new PdfDocument(writer);
        pdfDocument.SetDefaultPageSize(GetPageSize(type));
        var document = new Document(pdfDocument);
        
        document.SetMargins(10, 10, 10, 10);
        
        var width = document.GetPdfDocument().GetDefaultPageSize().GetWidth() - 20;
        
        document.Add(await GetOrdersHeader(note, width));
        document.Add(GetSeparator());
        
        var list = new List<IOrderModel>();
            
        list.AddRange(note.CutToSizeOrders);
        list.AddRange(note.GlassSheetOrders);
        list.AddRange(note.MeasureOrders);
        
        list.RemoveAll(i => !i.IsActive);
        
        // Filtering uses exact runtime types, so a subclass of one of these order types would not
        // appear in either list.
        var tableData = list
            .Where(i => i.GetType() == typeof(OrderCutToSize) || i.GetType() == typeof(OrderGlassSheet))
            .ToList();

        var measureData = list
            .Where(i => i.GetType() == typeof(OrderMeasure))
            .Cast<OrderMeasure>()
            .ToList();
        
        if (tableData.Count > 0)
        {
            var table = new Table(6)
                .SetMarginTop(10)
                .SetWidth(UnitValue.CreatePercentValue(100))
                .SetExtendBottomRowOnSplit(true)
                .SetExtendBottomRow(true);

            table.AddHeaderCell(GetCell(_localizer.Grid[$"Header_{nameof(IOrderModel.Id)}"].Value, CellStyle.TableHeader));
            table.AddHeaderCell(GetCell(_localizer.Grid[$"Header_{nameof(IOrderModel.Quantity)}"].Value, CellStyle.TableHeader));
            table.AddHeaderCell(GetCell(_localizer.Grid[$"Header_{nameof(IOrderModel.Specs)}"].Value, CellStyle.TableHeader, noWrap: true));
            table.AddHeaderCell(GetCell(_localizer.Grid[$"Header_{nameof(IOrderModel.Dimensions)}_Zpl"].Value, CellStyle.TableHeader));
            table.AddHeaderCell(GetCell(_localizer.Grid[$"Header_{nameof(IOrderModel.Concept)}"].Value, CellStyle.TableHeader));
            table.AddHeaderCell(GetCell(_localizer.Grid[$"Header_Specifications"].Value, CellStyle.TableHeader));

            tableData.ForEach(i =>
            {
                table.AddCell(GetCell(GetValue(i, nameof(IOrderModel.Id)), CellStyle.TableContent, center: true, noWrap: true));
                table.AddCell(GetCell(GetValue(i, nameof(IOrderModel.Quantity)), CellStyle.TableContent, center: true));
                table.AddCell(GetCell(GetValue(i, nameof(IOrderModel.Specs)), CellStyle.TableContent, center: true, noWrap: true));
                // Passes the name "DimensionsExtra" to the order's Selector in place of the plain
                // dimensions.
                table.AddCell(GetCell(GetValue(i, $"{nameof(IOrderModel.Dimensions)}Extra"), CellStyle.TableContent, center: true, noWrap: true));
                table.AddCell(GetCell(GetValue(i, nameof(IOrderModel.Concept)), CellStyle.TableContent, center: true));
                // With asOrders set, FullSpecs comes back as a list, which GetCell renders as
                // highlighted paragraphs. The Red extra style is not applied to those paragraphs.
                table.AddCell(GetCell(GetValue(i, nameof(IOrderModel.FullSpecs), true), CellStyle.TableContent, Red));
            });

            // Added to the document before the table, so this separator sits under the header's
            // separator, above the table.
            document.Add(GetSeparator());

            table.AddCell(new Cell(1, 6).SetBorder(Border.NO_BORDER));
            table.AddFooterCell(new Cell(1, 6).SetBorder(Border.NO_BORDER).Add(GetOrdersFooter(width)));
            
            document.Add(table);
        }

        if (measureData.Count > 0)
        {
            // A page break comes before the measure pages only when the combined table was drawn
            // first.
            if (tableData.Count > 0) document.Add(new AreaBreak(AreaBreakType.NEXT_PAGE));
            
            foreach (var (order, i) in measureData.Select((item, index) => ( item, index )))
            {
                // The first page already has the header. Every later measure page adds its own
                // header and separator.
                if (tableData.Count > 0 || i > 0)
                {
                    document.Add(await GetOrdersHeader(note, width));
                    document.Add(GetSeparator());
                }
                
                // Layout: row 1 has an empty cell beside the image, which spans rows 1–11 of the
                // right column. The ten label/value cells then stack in the left column on rows
                // 2–11. The disaggregated label and table share row 12.
                var table = new Table(UnitValue.CreatePercentArray(new float[] { 30, 70 }))
                    .SetWidth(UnitValue.CreatePercentValue(100))
                    .SetExtendBottomRowOnSplit(true)
                    .SetExtendBottomRow(true);

                table.AddCell(GetCell(string.Empty, CellStyle.DocumentHeader));

                try
                {
                    // If building the PNG fails for any reason, the catch adds an empty cell with
                    // the same 11-row span so the rest of the layout does not shift. It also logs
                    // the message.
                    table.AddCell(GetCell(new Image(ImageDataFactory.CreatePng(order.SystemModelImage!)), CellStyle.LogoImage, span: (11, 1)));
                }
                catch (Exception e)
                {
                    table.AddCell(GetCell(string.Empty, CellStyle.LogoImage, span: (11, 1)));

                    _logger.LogInformation("System image loading exception: {time}, message: {e}", DateTime.Now, e.Message);
                }
                
                var styleCenter = new Style().SetTextAlignment(TextAlignment.CENTER);
                
                table.AddCell(GetCell(_localizer.Grid[$"Header_{nameof(IOrderModel.Quantity)}"].Value, CellStyle.TableHeader));
                table.AddCell(GetCell(GetValue(order, nameof(IOrderModel.Quantity)), CellStyle.TableContent, styleCenter));
                table.AddCell(GetCell(_localizer.Grid[$"Header_{nameof(IOrderModel.Specs)}"].Value, CellStyle.TableHeader));
                table.AddCell(GetCell(GetValue(order, nameof(IOrderModel.Specs)), CellStyle.TableContent, styleCenter));
                table.AddCell(GetCell(_localizer.Grid[$"Header_{nameof(OrderMeasure.MeasureType)}"].Value, CellStyle.TableHeader));
                table.AddCell(GetCell(GetValue(order, nameof(OrderMeasure.MeasureType)), CellStyle.TableContent, styleCenter));
                table.AddCell(GetCell(_localizer.Grid[$"Header_{nameof(OrderMeasure.Concept)}"].Value, CellStyle.TableHeader));
                table.AddCell(GetCell(GetValue(order, nameof(OrderMeasure.Concept)), CellStyle.TableContent, styleCenter));
                table.AddCell(GetCell(_localizer.Grid[$"Header_Specifications"].Value, CellStyle.TableHeader));
                table.AddCell(GetCell(GetValue(order, nameof(OrderMeasure.FullSpecs), true), CellStyle.TableContent, Red).SetMinHeight(200));

                // Five columns hold a time cell followed by two from/until pairs.
                var temp = new Table(UnitValue.CreatePercentArray(new float[] { 10, 33, 12, 33, 12 }))
                    .SetWidth(UnitValue.CreatePercentValue(100));
                
                if (order.Disaggregated != null)
                {
                    foreach (var ((time, from, until), id) in order.Disaggregated.Select((item, index) => ( item, index )))
                    {
                        // Entries whose "until" value is empty or "0" add no cells.
                        if (string.IsNullOrEmpty(until) || until == "0") continue;
                        
                        // Parity follows the entry's index in the full list, not the count of
                        // cells added. So entries 0 and 1 make one row: time0, from0, until0,
                        // from1, until1.
                        if (id % 2 == 0)
                        {
                            // A time of zero or less prints as an empty cell.
                            temp.AddCell(GetCell(time > 0 ? time.ToString() : string.Empty, CellStyle.TableDisaggregated));
                        }
                        
                        temp.AddCell(GetCell(from, CellStyle.TableDisaggregatedStart));
                        temp.AddCell(GetCell(until, CellStyle.TableDisaggregatedEnd));
                    }
                }

                table.AddCell(GetCell(_localizer.Grid[$"Header_DisaggregatedMeasures"].Value, CellStyle.TableHeader));
                table.AddCell(temp);
                
                table.AddCell(new Cell(1, 2).SetBorder(Border.NO_BORDER));
                table.AddFooterCell(new Cell(1, 2).SetBorder(Border.NO_BORDER).Add(GetOrdersFooter(width)));
                
                document.Add(table);

                // A page break comes between measure orders but not after the last one.
                if (i < measureData.Count - 1) document.Add(new AreaBreak(AreaBreakType.NEXT_PAGE));
            }
        }
        
        document.Close();

        // The filename arguments are the note Id and a yyyyMMdd_HHmm timestamp.
        var args = new List<object>
        {
            GetValue(note, nameof(Note.Id)),
            _dataService.GetLocalDate().ToString("yyyyMMdd_HHmm")
        };
        
        await _downloader.DownloadFile(GetFilename(type, args.ToArray()), stream.ToArray(), 32768, "application/octet-stream", (Func<double, Task>?)null);
        
        stream.Close();
    }
    
    
    /// <summary>
    /// Marker types whose names select the page size, the localization keys for title and filename,
    /// and the fixed note or quotation headers.
    /// </summary>
    private class NotePrinter { }
    private class QuotationPrinter { }
    private class OrderPrinter { }

    /// <summary>
    /// Every glyph position is reported as not splittable, so iText finds no break point and keeps
    /// the text on one line.
    /// </summary>
    private class NoWrapSplitCharacters : DefaultSplitCharacters
    {
        public override bool IsSplitCharacter(iText.IO.Font.Otf.GlyphLine line, int glyphPos)
        {
            return false;
        }
    }

    /// <summary>
    /// A table renderer that draws extra borders around the table's occupied area. It draws a white
    /// rectangle and then a red rounded rectangle with a 5 pt radius, followed by the default
    /// borders.
    /// </summary>
    private class TableBorderRenderer : TableRenderer
    {
        public TableBorderRenderer(Table modelElement, Table.RowRange rowRange) : base(modelElement, rowRange) { }

        public TableBorderRenderer(Table modelElement) : base(modelElement) { }
        
        public override IRenderer GetNextRenderer()
        {
            // Each continuation is built for the whole model table, without a row range.
            return new TableBorderRenderer((Table)modelElement);
        }

        protected override void DrawBorders(DrawContext drawContext)
        {
            var bBox = GetOccupiedAreaBBox();
            var page = drawContext.GetDocument().GetPage(GetOccupiedArea().GetPageNumber());
            // The canvas writes to a new content stream placed after the page's existing content,
            // so these strokes are drawn over it.
            var canvas = new PdfCanvas(page.NewContentStreamAfter(), page.GetResources(), drawContext.GetDocument());

            const float width = .5f;
            
            // With reverse set to false, the box shrinks by 0.5 pt on each side, so the strokes
            // stay inside the occupied area.
            bBox.ApplyMargins(width, width, width, width, false);
            
            canvas
                .SaveState()
                .SetLineWidth(width)
                .SetStrokeColor(new DeviceRgb(255, 255, 255))
                .Rectangle(bBox)
                .Stroke()
                .RestoreState();

            canvas
                .SaveState()
                .SetLineWidth(width)
                .SetStrokeColor(new DeviceRgb(255, 0, 0))
                .RoundRectangle(bBox.GetLeft(), bBox.GetBottom(), bBox.GetWidth(), bBox.GetHeight(), 5)
                .Stroke()
                .RestoreState();

            base.DrawBorders(drawContext);
        }
    }
    
    
    /// <summary>
    /// Exports any collection of view models as a grid. The columns come from reflection over the
    /// element type, the headers repeat on each page, and there is one row per item. The filename
    /// gets only a timestamp.
    /// </summary>
    public async Task Print(IEnumerable<IViewModel> data, params object[] titleArgs)
    {
        var type = data.GetType().GenericTypeArguments[0];
        var stream = new MemoryStream();
        var writer = new PdfWriter(stream);
        
        writer.SetCloseStream(false);

        var pdfDocument = new PdfDocument(writer);
        pdfDocument.SetDefaultPageSize(GetPageSize(type));
        var document = new Document(pdfDocument);
        
        document.SetMargins(10, 10, 10, 10);

        var width = document.GetPdfDocument().GetDefaultPageSize().GetWidth() - 20;
        
        document.Add(await GetHeader(type, width));
        document.Add(GetSeparator());
        
        var (headerColumns, headerRows) = GetTableHeaders(type);
        
        var table = new Table(headerColumns)
            .SetMarginTop(10)
            .SetWidth(UnitValue.CreatePercentValue(100));

        headerRows.ToList().ForEach(i => table.AddHeaderCell(GetCell(i, CellStyle.TableHeader)));

        // The cells fill the table row by row. Header and data columns line up because both
        // mappings collapse the same properties.
        GetTableData(data).ToList().ForEach(i => table.AddCell(i));
        
        document.Add(table);
        document.Close();
        
        var args = new List<object> { _dataService.GetLocalDate().ToString("yyyyMMdd_HHmm") };
        await _downloader.DownloadFile(GetFilename(type, args.ToArray()), stream.ToArray(), 32768, "application/octet-stream", (Func<double, Task>?)null);
        
        stream.Close();
    }

    /// <summary>
    /// Prints a note, a quotation or the note's orders.
    /// </summary>
    /// <exception cref="ArgumentOutOfRangeException"></exception>
    public async Task Print(Note note, PrintOption option)
    {
        switch (option)
        {
            // Quotation and note share one renderer, and the option is passed on to select the
            // title, footer and filename.
            case PrintOption.Quotation:
            case PrintOption.Note:
                await PrintNote(note, option);
                break;
            case PrintOption.Order:
                await PrintOrders(note);
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(option), option, null);
        }
    }
}
