using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Services.List;
using TelriRo.Web.Services.Notification;
using HttpClient = TelriRo.Web.Services.Http.HttpClient;

namespace TelriRo.Web.Services.Zpl
{
    /// <summary>
    /// Prints one label per cut-to-size, glass-sheet and measure order of a note, active or not
    /// (glass fittings get none), and sends them all in one request to the label printer. Failures
    /// are shown as notifications and never thrown, so the caller's progress overlay always closes.
    /// </summary>
    public class ZplService : IZplService
    {
        private readonly HttpClient _httpClient;
        private readonly ILocalizer _localizer;
        private readonly IListService _listService;
        private readonly INotificationService _notificationService;
        private readonly ILogger<ZplService> _logger;

        // A 4 × 6 in label at 203 dpi. Core's spec lines start near y 370 (measures) or 410
        // (cut-to-size), so the header fields sit above them and a measure drawing below them.
        private const int LabelWidth = 812;
        private const int LabelLength = 1218;
        private const int Margin = 30;
        private const int DrawingY = 510;
        private const int DrawingSize = 680;
        // A dot is printed black when any source pixel it covers is darker than this (0-255), so
        // the drawing's thin, anti-aliased lines survive the scaling down.
        private const int Threshold = 160;
        private static readonly byte[] PngSignature = { 137, 80, 78, 71, 13, 10, 26, 10 };

        public ZplService(
            HttpClient httpClient,
            ILocalizer localizer,
            IListService listService,
            INotificationService notificationService,
            ILogger<ZplService> logger)
        {
            _httpClient = httpClient;
            _localizer = localizer;
            _listService = listService;
            _notificationService = notificationService;
            _logger = logger;
        }

        public async Task Print(Note note)
        {
            try
            {
                await _listService.GetFrostedGlasses();
                await _listService.GetRoundedCorners();

                var orders = note.CutToSizeOrders.Cast<IOrderModel>().Concat(note.GlassSheetOrders).Concat(note.MeasureOrders).ToList();
                if (orders.Count is 0)
                {
                    _notificationService.Show(NotificationMessage.NoOrdersForLabelsFound, NotificationType.Warning);
                    return;
                }

                var zpl = string.Concat(orders.Select(i => Label(note, i)));
                // The content is made per attempt, so a retry sends a fresh body.
                var responseMessage = await _httpClient.AsyncRetryPolicy.ExecuteAsync(async () =>
                    await _httpClient.ZplClient.PostAsync("print", new StringContent(zpl, Encoding.UTF8, "text/plain")));
                if (!responseMessage.IsSuccessStatusCode)
                {
                    _logger.LogInformation("Label printer answered {status} at: {time}", responseMessage.StatusCode, DateTime.Now);
                    _notificationService.Show(NotificationMessage.OrdersWereNoPrinted, NotificationType.Error);
                }
            }
            catch (HttpRequestException)
            {
                _notificationService.Show(NotificationMessage.InternetExceptionError);
            }
            catch (Exception ex)
            {
                _logger.LogInformation("Label printing exception: {time}, message: {e}", DateTime.Now, ex.Message);
                _notificationService.Show(NotificationMessage.OrdersWereNoPrinted, NotificationType.Error);
            }
        }

        /// <summary>
        /// One ^XA … ^XZ label: note, customer, order id and concept, glass, dimensions and
        /// quantity on top, then the spec lines Core places from y 370 on, then for a measure order
        /// its black-and-white drawing.
        /// </summary>
        private string Label(Note note, IOrderModel order)
        {
            // Core's spec lines move down one row each time they read Initial, so it starts again
            // from the models' -1 on every label and Specifications is read only once.
            switch (order)
            {
                case OrderCutToSize cutToSize:
                    cutToSize.Initial = -1;
                    break;
                case OrderMeasure measure:
                    measure.Initial = -1;
                    break;
            }
            var specifications = order.Specifications(_localizer, _listService.FrostedGlasses!, _listService.RoundedCorners!, false, LineBreak.Zpl).Value;
            // Glass sheets, and orders with no spec at all, give plain text rather than a field.
            if (!specifications.Contains("^FO"))
                specifications = Field(Margin, 370, specifications);

            var noteText = note.Id is 0 ? _localizer.Shared["Not_Applicable"].Value : note.Id.ToString();
            var label = new StringBuilder($"^XA^CI28^PW{LabelWidth}^LL{LabelLength}^CF0,28");
            label.Append(Field(Margin, 30, $"{_localizer.Grid["Header_Note"]}: {noteText}{(string.IsNullOrEmpty(note.NoteNumber) ? string.Empty : $"{Extensions.Separator}{note.NoteNumber}")}", 40));
            label.Append(Field(Margin, 85, $"{_localizer.Grid["Header_Customer"]}: {note.Customer?.Name ?? note.CustomerName}"));
            label.Append(Field(Margin, 135, $"{order.Selector("Id", _localizer)}{Extensions.Separator}{order.Selector("Concept", _localizer)}", 40));
            label.Append(Field(Margin, 190, $"{_localizer.Grid["Header_Specs"]}: {order.Selector("Specs", _localizer)}"));
            label.Append(Field(Margin, 235, $"{_localizer.Grid["Header_Dimensions"]}: {order.Selector("Dimensions", _localizer)}"));
            label.Append(Field(Margin, 280, $"{_localizer.Grid["Header_Quantity"]}: {order.Selector("Quantity", _localizer)}"));
            label.Append($"^FO{Margin},330^GB{LabelWidth - 2 * Margin},3,3^FS");
            label.Append(specifications);
            if (order is OrderMeasure { SystemModelImage: not null } orderMeasure)
                label.Append(Graphic(orderMeasure.SystemModelImage, (LabelWidth - DrawingSize) / 2, DrawingY));
            return label.Append("^XZ").ToString();
        }

        /// <summary>
        /// A text field; ^FH lets _, ^ and ~ in names print as themselves instead of being read as
        /// commands.
        /// </summary>
        private static string Field(int x, int y, string text, int height = 28) =>
            $"^FO{x},{y}^A0N,{height},{height}^FH^FD{text.Replace("_", "_5F").Replace("^", "_5E").Replace("~", "_7E")}^FS";

        /// <summary>
        /// The drawing as a ^GFA field scaled to fit DrawingSize dots. A drawing that cannot be read
        /// is left out (and logged) so the rest of the label still prints.
        /// </summary>
        private string Graphic(byte[] png, int x, int y)
        {
            try
            {
                var (width, height, luminance) = DecodePng(png);
                var scale = Math.Max(width, height) / (double)DrawingSize;
                int columns = (int)(width / scale), rows = (int)(height / scale), bytesPerRow = (columns + 7) / 8;
                var bits = new byte[bytesPerRow * rows];
                for (var row = 0; row < rows; row++)
                {
                    int top = (int)(row * scale), bottom = Math.Max(top + 1, Math.Min(height, (int)((row + 1) * scale)));
                    for (var column = 0; column < columns; column++)
                    {
                        int left = (int)(column * scale), right = Math.Max(left + 1, Math.Min(width, (int)((column + 1) * scale)));
                        var darkest = 255;
                        for (var j = top; j < bottom; j++)
                        for (var i = left; i < right; i++)
                            darkest = Math.Min(darkest, luminance[j * width + i]);
                        if (darkest < Threshold)
                            bits[row * bytesPerRow + column / 8] |= (byte)(0x80 >> (column % 8));
                    }
                }
                return $"^FO{x},{y}^GFA,{bits.Length},{bits.Length},{bytesPerRow},{Convert.ToHexString(bits)}^FS";
            }
            catch (Exception ex)
            {
                _logger.LogInformation("Label drawing exception: {time}, message: {e}", DateTime.Now, ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the canvas PNG (8-bit, not interlaced) into one grey value per pixel, laid over
        /// white so the transparent parts count as paper.
        /// </summary>
        private static (int width, int height, byte[] luminance) DecodePng(byte[] png)
        {
            if (png.Length < 8 || !png.AsSpan(0, 8).SequenceEqual(PngSignature))
                throw new InvalidDataException("The drawing is not a PNG.");

            int width = 0, height = 0, colorType = 0;
            byte[] palette = Array.Empty<byte>();
            using var compressed = new MemoryStream();
            for (var offset = 8; offset + 8 <= png.Length;)
            {
                var length = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(offset));
                var data = png.AsSpan(offset + 8, length);
                switch (Encoding.ASCII.GetString(png, offset + 4, 4))
                {
                    case "IHDR":
                        width = BinaryPrimitives.ReadInt32BigEndian(data);
                        height = BinaryPrimitives.ReadInt32BigEndian(data[4..]);
                        colorType = data[9];
                        if (data[8] != 8 || data[12] != 0)
                            throw new NotSupportedException("Only 8-bit, non-interlaced PNGs are read.");
                        break;
                    case "PLTE":
                        palette = data.ToArray();
                        break;
                    case "IDAT":
                        compressed.Write(data);
                        break;
                }
                offset += length + 12;
            }

            var channels = colorType switch { 0 or 3 => 1, 4 => 2, 2 => 3, 6 => 4, _ => throw new NotSupportedException($"PNG color type {colorType}.") };
            var stride = width * channels;
            var raw = new byte[height * (stride + 1)];
            compressed.Position = 0;
            using (var zlib = new ZLibStream(compressed, CompressionMode.Decompress))
                zlib.ReadExactly(raw);

            // Each row starts with its filter byte; undoing it needs the row above, already
            // unfiltered.
            var luminance = new byte[width * height];
            var previous = new byte[stride];
            var current = new byte[stride];
            for (var row = 0; row < height; row++)
            {
                var filter = raw[row * (stride + 1)];
                raw.AsSpan(row * (stride + 1) + 1, stride).CopyTo(current);
                for (var i = 0; i < stride; i++)
                {
                    int a = i >= channels ? current[i - channels] : 0, b = previous[i], c = i >= channels ? previous[i - channels] : 0;
                    current[i] += (byte)(filter switch { 1 => a, 2 => b, 3 => (a + b) / 2, 4 => Paeth(a, b, c), _ => 0 });
                }
                for (var column = 0; column < width; column++)
                {
                    var p = column * channels;
                    var (red, green, blue, alpha) = colorType switch
                    {
                        0 => (current[p], current[p], current[p], 255),
                        2 => (current[p], current[p + 1], current[p + 2], 255),
                        3 => (palette[current[p] * 3], palette[current[p] * 3 + 1], palette[current[p] * 3 + 2], 255),
                        4 => (current[p], current[p], current[p], current[p + 1]),
                        _ => (current[p], current[p + 1], current[p + 2], (int)current[p + 3])
                    };
                    var grey = (299 * red + 587 * green + 114 * blue) / 1000;
                    luminance[row * width + column] = (byte)(255 - (255 - grey) * alpha / 255);
                }
                (previous, current) = (current, previous);
            }
            return (width, height, luminance);
        }

        private static int Paeth(int a, int b, int c)
        {
            int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
            return pa <= pb && pa <= pc ? a : pb <= pc ? b : c;
        }
    }
}
