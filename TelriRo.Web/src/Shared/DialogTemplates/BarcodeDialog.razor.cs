/*
 * Shows a modal that waits for a barcode scan and closes with a result tuple once a short
 * countdown ends. Capturing is started in JavaScript on initialization, and after the first render
 * a DotNetObjectReference is passed to Helpers.setDotNetHelper so the script can call
 * BarcodeScanned. The first valid scan moves _scanStatus from Idle to First and runs the
 * countdown. A matching second scan during it moves the status to Second, which changes the tuple
 * given to HideAsync. The render code reads _scanStatus and _currentTime to highlight the matching
 * instruction and draw the progress bar, and DisposeAsync stops capturing and releases the
 * reference.
 */
using System.Text.RegularExpressions;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;

using Havit.Blazor.Components.Web.Bootstrap;

namespace TelriRo.Web.Shared.DialogTemplates;

public partial class BarcodeDialog : HxDialogBase<(char type, char extra, int id)?>, IAsyncDisposable
{
    #region Injections

    [Inject]
    public ILocalizer Localizer
    { get; set; } = null!;

    [Inject]
    public IJSRuntime JsRuntime 
    { get; set; } = null!;

    #endregion // Injections

    #region Fields

    /// <summary>
    /// Created on the first render and handed to JavaScript as the target of the BarcodeScanned
    /// callback; released in DisposeAsync.
    /// </summary>
    private DotNetObjectReference<BarcodeDialog> _dotNetHelper = null!;

    /// <summary>
    /// Idle until a valid scan arrives, First during the countdown, and Second once the same
    /// barcode is read again; set back to Idle after the dialog hides.
    /// </summary>
    private ScanStatus _scanStatus = ScanStatus.Idle;

    /// <summary>
    /// Type and id of the first scan, compared with later scans during the countdown; set together
    /// with First and cleared after hiding.
    /// </summary>
    private (char type, int id)? _current;

    /// <summary>
    /// Countdown in percent for the progress bar; 100 means no countdown is running, and the bar is
    /// drawn only while the value is below 100.
    /// </summary>
    private int _currentTime = 100;

    #endregion // Fields

    #region Methods

    public async ValueTask DisposeAsync()
    {
        GC.SuppressFinalize(this);

        await JsRuntime.InvokeVoidAsync("stopCapturing");
        _dotNetHelper?.Dispose();
    }

    /// <summary>
    /// Receives the raw scanned text from JavaScript; text that does not match BarcodeRegEx is
    /// logged and ignored, whatever the current state.
    /// </summary>
    [JSInvokable]
    public async Task BarcodeScanned(string value)
    {
        Match match = BarcodeRegEx().Match(value);

        if (!match.Success)
        {
            Console.WriteLine("Barcode error!");
            return;
        }

        // Group 1 is a single letter from A to D and group 2 is the digits, so input such as
        // B'42Shift followed by one more character gives type 'B' and id 42.
        char type = match.Groups[1].Value[0];
        int id = int.Parse(match.Groups[2].Value);

        // The first scan starts a countdown of 50 steps of 60 ms, about three seconds; scans
        // arriving during the awaits land in the First branch below.
        if (_scanStatus == ScanStatus.Idle)
        {
            _scanStatus = ScanStatus.First;
            _current = (type, id);

            Console.WriteLine($"First|Deatils -> Type: {type}, Id: {id}");

            for (_currentTime = 100; _currentTime > 0; _currentTime -= 2)
            {
                await Task.Delay(60);
                // Re-renders at each step so the progress bar shrinks as _currentTime falls.
                StateHasChanged();
            }

            _currentTime = 100;

            // The status is read after the countdown, so a second scan made during it is reflected
            // here: one scan of 'B', 42 closes with ('B', 'B', 42), and two matching scans close
            // with ('X', 'B', 42).
            char extra = _scanStatus switch
            {
                ScanStatus.First => type,
                ScanStatus.Second => 'X',
                ScanStatus.Timeout => 'Y',
                _ => ' '
            };
            char remind = _scanStatus switch
            {
                ScanStatus.First => type,
                ScanStatus.Second => type,
                ScanStatus.Timeout => 'Y',
                _ => ' '
            };
            // The fields are reset only after HideAsync completes, so scans arriving while the
            // dialog hides still see First and go to the second branch.
            await HideAsync((extra, remind, id));
            _current = null;
            _scanStatus = ScanStatus.Idle;
        }
        else if (_scanStatus == ScanStatus.First)
        {
            // _current is set together with First, so a null value here means that pairing was
            // broken.
            if (_current == null)
            {
                throw new InvalidOperationException();
            }
            
            // Only an identical type and id counts as a second scan, and a different barcode
            // leaves the status at First; once the status is Second, further scans match neither
            // branch and are ignored.
            if (_current.Value.type == type && _current.Value.id == id)
            {
                Console.WriteLine($"Second|Process error -> Type: {type}, Id: {id}");
                _scanStatus = ScanStatus.Second;
            }
            else
            {
                Console.WriteLine($"Unexpected -> Type: {type}, Id: {id}");
            }
        }
    }

    protected override async Task OnInitializedAsync()
        => await JsRuntime.InvokeVoidAsync("startCapturing");

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            _dotNetHelper = DotNetObjectReference.Create(this);
            await JsRuntime.InvokeVoidAsync("Helpers.setDotNetHelper", _dotNetHelper);
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<HxModal>(0);
        __builder.AddAttribute(1, "Title", (string)Localizer.Modal["Barcode_Title"]);
        __builder.AddAttribute(2, "CssClass", "barcode");
        __builder.AddAttribute(3, "Size", (ModalSize?)ModalSize.Regular);
        __builder.AddAttribute(4, "BodyTemplate", (RenderFragment)((__builder2) => {
            __builder2.OpenComponent<Shared.Animations.BarcodeAnim>(5);
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(6, "\n        ");
            __builder2.OpenComponent<HxListGroup>(7);
            __builder2.AddAttribute(8, "Flush", true);
            __builder2.AddAttribute(9, "CssClass", "mt-5");
            __builder2.AddAttribute(10, "ChildContent", (RenderFragment)((__builder3) => {
                __builder3.OpenComponent<HxListGroupItem>(11);
                // Each item is highlighted, and its icon switches to check-square, when
                // _scanStatus matches the step the item describes.
                __builder3.AddAttribute(12, "Color", (ThemeColor?)(_scanStatus == ScanStatus.First ? ThemeColor.Primary : ThemeColor.None));
                __builder3.AddAttribute(13, "ChildContent", (RenderFragment)((__builder4) => {
                    __builder4.OpenElement(14, "i");
                    __builder4.AddAttribute(15, "class", "bi bi-" + (_scanStatus == ScanStatus.First ? "check-" : string.Empty) + "square me-3");
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(16, "\n                Escanee ");
                    __builder4.AddMarkupContent(17, "<b>UNA</b> vez para ir a los detalles de la orden\n            ");
                }
                ));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(18, "\n            ");
                __builder3.OpenComponent<HxListGroupItem>(19);
                __builder3.AddAttribute(20, "Color", (ThemeColor?)(_scanStatus == ScanStatus.Second ? ThemeColor.Primary : ThemeColor.None));
                __builder3.AddAttribute(21, "ChildContent", (RenderFragment)((__builder4) => {
                    __builder4.OpenElement(22, "i");
                    __builder4.AddAttribute(23, "class", "bi bi-" + (_scanStatus == ScanStatus.Second ? "check-" : string.Empty) + "square me-3");
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(24, "\n                Escanee ");
                    __builder4.AddMarkupContent(25, "<b>DOS</b> veces para reportar un error de proceso\n            ");
                }
                ));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            // The bar exists only while a countdown runs; the reset of _currentTime to 100
            // afterwards removes it.
            if (_currentTime < 100)
            {
                __builder2.OpenComponent<HxProgress>(26);
                __builder2.AddAttribute(27, "CssClass", "mt-3");
                __builder2.AddAttribute(28, "Height", 2);
                __builder2.AddAttribute(29, "ChildContent", (RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<HxProgressBar>(30);
                    __builder3.AddAttribute(31, "Color", (ThemeColor?)ThemeColor.Primary);
                    __builder3.AddAttribute(32, "Value", (float)_currentTime);
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
            }
        }
        ));
        // Stores the rendered HxModal in the base class's modal field.
        __builder.AddComponentReferenceCapture(33, (__value) => {
            modal = (HxModal)__value;
        }
        );
        __builder.CloseComponent();
    }

    /// <summary>
    /// Matches the whole input: one of A, B, C or D, an apostrophe, one or more digits, the text
    /// Shift, and exactly one further character.
    /// </summary>
    [GeneratedRegex(@"^([ABCD])'(\d+)Shift.$")]
    private static partial Regex BarcodeRegEx();
    #endregion // Methods
}
