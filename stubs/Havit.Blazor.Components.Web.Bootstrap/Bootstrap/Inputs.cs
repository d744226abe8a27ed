// Stand-in for Havit.Blazor.Components.Web.Bootstrap (not served here): the form inputs TelriRo uses.
// Each binds Value/ValueChanged/ValueExpression inside or outside an EditForm, tells the form of its
// changes and shows the form's validation messages for its field.
using System.Globalization;
using System.Linq.Expressions;
using Havit.Blazor.Components.Web;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace Havit.Blazor.Components.Web.Bootstrap;

/// <summary>
/// Form inputs that draw Bootstrap markup themselves and bind through Value and ValueChanged.
/// OnParametersSet subscribes each input to the cascaded EditContext so it redraws when validation
/// changes, and every user edit goes through SetValueAsync, which updates Value, raises
/// ValueChanged and then marks the field as changed. The base draws the group, the label, an
/// optional input-group prefix and the field's validation messages, and asks each derived input to
/// draw its own control through RenderInput; the text-based inputs share RenderTextInput. An input
/// with a ChipTemplate registers with the cascaded ChipRegistry and offers a chip that resets the
/// input to EmptyValue.
/// </summary>
public static class HxInputBase
{
    public static InputSettings Defaults { get; } = new();
}

public abstract class HxInputBase<TValue> : ComponentBase, IChipSource, IDisposable
{
    [CascadingParameter] public EditContext? CascadedEditContext { get; set; }
    [CascadingParameter] public ChipRegistry? ChipRegistry { get; set; }

    [Parameter] public string? Label { get; set; }
    [Parameter] public TValue Value { get; set; } = default!;
    [Parameter] public EventCallback<TValue> ValueChanged { get; set; }
    [Parameter] public Expression<Func<TValue>>? ValueExpression { get; set; }
    [Parameter] public bool? Enabled { get; set; }
    [Parameter] public string? CssClass { get; set; }
    [Parameter] public string? InputCssClass { get; set; }
    [Parameter(CaptureUnmatchedValues = true)] public IReadOnlyDictionary<string, object>? AdditionalAttributes { get; set; }

    private readonly string _id = "hx" + Guid.NewGuid().ToString("N");
    private EditContext? _editContext;
    private FieldIdentifier? _field;

    protected string InputId => _id;

    protected bool IsEnabled => Enabled ?? true;

    protected override void OnParametersSet()
    {
        if (_field == null && ValueExpression != null)
        {
            _field = FieldIdentifier.Create(ValueExpression);
        }

        if (CascadedEditContext != _editContext)
        {
            if (_editContext != null)
            {
                _editContext.OnValidationStateChanged -= OnValidationStateChanged;
            }
            _editContext = CascadedEditContext;
            if (_editContext != null)
            {
                _editContext.OnValidationStateChanged += OnValidationStateChanged;
            }
        }

        ChipRegistry?.Register(this);
    }

    private void OnValidationStateChanged(object? sender, ValidationStateChangedEventArgs args) => StateHasChanged();

    private IEnumerable<string> Messages => _editContext != null && _field != null ? _editContext.GetValidationMessages(_field.Value) : [];

    protected string InputClass(string css) => Css.Join(css, InputCssClass, Messages.Any() ? "is-invalid" : null);

    /// <summary>
    /// Takes a value the user entered: hands it to the owner and tells the form.
    /// </summary>
    protected async Task SetValueAsync(TValue value)
    {
        Value = value;
        await ValueChanged.InvokeAsync(value);
        if (_editContext != null && _field != null)
        {
            _editContext.NotifyFieldChanged(_field.Value);
        }
    }

    protected abstract void RenderInput(RenderTreeBuilder builder);

    protected virtual RenderFragment? InputGroupStart => null;

    protected virtual bool RendersLabel => true;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", Css.Join("hx-form-group mb-3", CssClass));
        if (Label != null && RendersLabel)
        {
            builder.OpenElement(2, "label");
            builder.AddAttribute(3, "class", "form-label");
            builder.AddAttribute(4, "for", _id);
            builder.AddContent(5, Label);
            builder.CloseElement();
        }

        if (InputGroupStart != null)
        {
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "input-group");
            builder.OpenElement(8, "span");
            builder.AddAttribute(9, "class", "input-group-text");
            builder.AddContent(10, InputGroupStart);
            builder.CloseElement();
            builder.AddContent(11, RenderInput);
            builder.CloseElement();
        }
        else
        {
            builder.AddContent(12, RenderInput);
        }

        foreach (string message in Messages)
        {
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "invalid-feedback d-block");
            builder.AddContent(15, message);
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>
    /// Renders an input element bound to the value through its text.
    /// </summary>
    protected void RenderTextInput(RenderTreeBuilder builder, string element, string? type, string? text, Func<string?, Task> changed, string css = "form-control", string? placeholder = null)
    {
        builder.OpenElement(0, element);
        builder.AddMultipleAttributes(1, AdditionalAttributes);
        builder.AddAttribute(2, "id", _id);
        builder.AddAttribute(3, "type", type);
        builder.AddAttribute(4, "class", InputClass(css));
        builder.AddAttribute(5, "value", text);
        builder.AddAttribute(6, "disabled", !IsEnabled);
        builder.AddAttribute(7, "placeholder", placeholder);
        builder.AddAttribute(8, "onchange", EventCallback.Factory.CreateBinder<string?>(this, async value => await changed(value), text));
        // A number field takes decimals too (sizes, prices); the parse keeps what the type holds.
        builder.AddAttribute(9, "step", type == "number" ? "any" : null);
        builder.CloseElement();
    }

    // Filter-form chips: an input with a chip template shows a chip while it holds a value.

    [Parameter] public RenderFragment? ChipTemplate { get; set; }

    private TValue CurrentValue => ValueExpression != null ? ValueExpression.Compile()() : Value;

    protected virtual bool IsEmpty(TValue value) => value is null || EqualityComparer<TValue>.Default.Equals(value, default);

    protected virtual TValue EmptyValue => default!;

    ChipItem? IChipSource.GetChip() => ChipTemplate == null || IsEmpty(CurrentValue) ? null : new ChipItem(ChipTemplate, () => SetValueAsync(EmptyValue));

    public void Dispose()
    {
        if (_editContext != null)
        {
            _editContext.OnValidationStateChanged -= OnValidationStateChanged;
        }
        ChipRegistry?.Unregister(this);
    }
}

public class HxInputText : HxInputBase<string>
{
    [Parameter] public string? Placeholder { get; set; }
    [Parameter] public InputType Type { get; set; }
    [Parameter] public RenderFragment? InputGroupStartTemplate { get; set; }

    protected override RenderFragment? InputGroupStart => InputGroupStartTemplate;

    /// <summary>
    /// Any Type other than Password renders here as type text, unlike Havit, whose HxInputText
    /// renders the matching HTML input type, such as email or tel.
    /// </summary>
    protected override void RenderInput(RenderTreeBuilder builder)
        => RenderTextInput(builder, "input", Type == InputType.Password ? "password" : "text", Value, value => SetValueAsync(value!), placeholder: Placeholder);
}

public class HxInputTextArea : HxInputBase<string>
{
    protected override void RenderInput(RenderTreeBuilder builder) => RenderTextInput(builder, "textarea", null, Value, value => SetValueAsync(value!));
}

/// <summary>
/// A number box for int, float, decimal and their nullable forms; text that is no number is refused.
/// </summary>
public class HxInputNumber<TValue> : HxInputBase<TValue>
{
    [Parameter] public string? InputGroupStartText { get; set; }
    [Parameter] public InputSize? InputSize { get; set; }

    protected override RenderFragment? InputGroupStart => InputGroupStartText == null ? null : b => b.AddContent(0, InputGroupStartText);

    private async Task ChangedAsync(string? text)
    {
        Type type = Nullable.GetUnderlyingType(typeof(TValue)) ?? typeof(TValue);
        if (string.IsNullOrWhiteSpace(text))
        {
            await SetValueAsync(default!);
        }
        else if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal number))
        {
            await SetValueAsync((TValue)Convert.ChangeType(number, type, CultureInfo.InvariantCulture));
        }
        else
        {
            StateHasChanged();
        }
    }

    protected override void RenderInput(RenderTreeBuilder builder)
        => RenderTextInput(builder, "input", "number", Convert.ToString(Value, CultureInfo.InvariantCulture), ChangedAsync,
            InputSize == Bootstrap.InputSize.Large ? "form-control form-control-lg" : "form-control");
}

public class HxInputDate<TValue> : HxInputBase<TValue>
{
    /// <summary>
    /// ShowClearButton and ShowPredefinedDates are accepted but never read in this stub, so the
    /// date box is a plain browser date input; Havit's HxInputDate draws its own calendar picker,
    /// with a clear button and predefined dates.
    /// </summary>
    [Parameter] public bool? ShowClearButton { get; set; }
    [Parameter] public bool? ShowPredefinedDates { get; set; }

    private Task ChangedAsync(string? text)
        => SetValueAsync(InputDates.Parse(text) is DateTime date ? (TValue)(object)date : default!);

    protected override void RenderInput(RenderTreeBuilder builder)
        => RenderTextInput(builder, "input", "date", InputDates.Format(Value as DateTime?), ChangedAsync);
}

/// <summary>
/// The yyyy-MM-dd text of a date input's value.
/// </summary>
internal static class InputDates
{
    public static string? Format(DateTime? date) => date?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

    public static DateTime? Parse(string? text) => DateTime.TryParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date) ? date : null;
}

public delegate CalendarDateCustomizationResult CalendarDateCustomizationProviderDelegate(CalendarDateCustomizationRequest request);

public class CalendarDateCustomizationRequest
{
    public DateTime Date { get; init; }
}

public class CalendarDateCustomizationResult
{
    public bool Enabled { get; init; } = true;
    public string? CssClass { get; init; }
}

public class InputDateRangePredefinedRangesItem
{
    public string? Label { get; set; }
    public DateTimeRange DateRange { get; set; }
}

/// <summary>
/// Two date boxes, from and to, with quick picks; a day the customization provider disables is
/// refused.
/// </summary>
public class HxInputDateRange : HxInputBase<DateTimeRange>
{
    public static InputDateRangeSettings Defaults { get; } = new();

    [Parameter] public DateTime? MaxDate { get; set; }
    [Parameter] public CalendarDateCustomizationProviderDelegate? CalendarDateCustomizationProvider { get; set; }
    [Parameter] public IEnumerable<InputDateRangePredefinedRangesItem>? PredefinedDateRanges { get; set; }

    protected override bool IsEmpty(DateTimeRange value) => value.StartDate == null && value.EndDate == null;

    private async Task ChangedAsync(string? text, bool start)
    {
        DateTime? date = InputDates.Parse(text);
        if (date != null && (date > MaxDate || CalendarDateCustomizationProvider?.Invoke(new CalendarDateCustomizationRequest { Date = date.Value }).Enabled == false))
        {
            StateHasChanged();
            return;
        }

        await SetValueAsync(start ? new DateTimeRange(date, Value.EndDate) : new DateTimeRange(Value.StartDate, date));
    }

    private void RenderDate(RenderTreeBuilder builder, DateTime? date, bool start)
    {
        builder.OpenElement(0, "input");
        builder.AddMultipleAttributes(1, AdditionalAttributes);
        builder.AddAttribute(2, "type", "date");
        builder.AddAttribute(3, "class", InputClass("form-control"));
        builder.AddAttribute(4, "max", InputDates.Format(MaxDate));
        builder.AddAttribute(5, "value", InputDates.Format(date));
        builder.AddAttribute(6, "disabled", !IsEnabled);
        builder.AddAttribute(7, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, args => ChangedAsync(args.Value as string, start)));
        builder.CloseElement();
    }

    protected override void RenderInput(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "input-group");
        builder.AddContent(2, b => RenderDate(b, Value.StartDate, true));
        builder.AddContent(3, b => RenderDate(b, Value.EndDate, false));
        builder.CloseElement();

        foreach (InputDateRangePredefinedRangesItem item in PredefinedDateRanges ?? [])
        {
            builder.OpenElement(4, "button");
            builder.AddAttribute(5, "type", "button");
            builder.AddAttribute(6, "class", "btn btn-link btn-sm");
            builder.AddAttribute(7, "disabled", !IsEnabled);
            builder.AddAttribute(8, "onclick", EventCallback.Factory.Create(this, () => SetValueAsync(item.DateRange)));
            builder.AddContent(9, item.Label);
            builder.CloseElement();
        }
    }
}

public class HxInputFile : ComponentBase
{
    [Parameter] public string? Label { get; set; }
    [Parameter] public string? Accept { get; set; }
    [Parameter] public EventCallback<InputFileChangeEventArgs> OnChange { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "hx-form-group mb-3");
        builder.OpenElement(2, "label");
        builder.AddAttribute(3, "class", "form-label");
        builder.AddContent(4, Label);
        builder.OpenComponent<InputFile>(5);
        builder.AddAttribute(6, "class", "form-control");
        builder.AddAttribute(7, "accept", Accept);
        builder.AddAttribute(8, "OnChange", OnChange);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
    }
}

/// <summary>
/// The items of a select: shown by the text selector (else ToString), standing for the value selector's
/// value (else themselves), sorted by their text when AutoSort holds.
/// </summary>
internal static class SelectItems
{
    public static string Text<TItem>(Func<TItem, string>? textSelector, TItem item) => textSelector?.Invoke(item) ?? item?.ToString() ?? string.Empty;

    public static TValue Value<TValue, TItem>(Func<TItem, TValue>? valueSelector, TItem item) => valueSelector != null ? valueSelector(item) : (TValue)(object)item!;

    public static List<TItem> List<TItem>(IEnumerable<TItem>? data, Func<TItem, string>? textSelector, bool autoSort)
        => autoSort ? (data ?? []).OrderBy(i => Text(textSelector, i)).ToList() : data?.ToList() ?? [];
}

/// <summary>
/// A drop-down of Data, each item shown by TextSelector and standing for ValueSelector's value;
/// with Nullable an empty choice stands for null.
/// </summary>
public class HxSelect<TValue, TItem> : HxInputBase<TValue>
{
    [Parameter] public IEnumerable<TItem>? Data { get; set; }
    [Parameter] public Func<TItem, TValue>? ValueSelector { get; set; }
    [Parameter] public Func<TItem, string>? TextSelector { get; set; }
    [Parameter] public bool? Nullable { get; set; }
    [Parameter] public string? NullText { get; set; }
    [Parameter] public string? NullDataText { get; set; }
    [Parameter] public bool AutoSort { get; set; } = true;

    private List<TItem> _items = [];

    private string Text(TItem item) => SelectItems.Text(TextSelector, item);

    private TValue ValueOf(TItem item) => SelectItems.Value(ValueSelector, item);

    protected override void OnParametersSet()
    {
        base.OnParametersSet();
        _items = SelectItems.List(Data, TextSelector, AutoSort);
    }

    private Task ChangedAsync(ChangeEventArgs args)
        => int.TryParse(args.Value as string, out int index) && index >= 0 && index < _items.Count ? SetValueAsync(ValueOf(_items[index])) : SetValueAsync(default!);

    protected override void RenderInput(RenderTreeBuilder builder)
    {
        bool nullable = Nullable ?? default(TValue) == null;
        int selected = _items.FindIndex(i => EqualityComparer<TValue>.Default.Equals(ValueOf(i), Value));

        builder.OpenElement(0, "select");
        builder.AddMultipleAttributes(1, AdditionalAttributes);
        builder.AddAttribute(2, "id", InputId);
        builder.AddAttribute(3, "class", InputClass("form-select"));
        builder.AddAttribute(4, "disabled", !IsEnabled);
        builder.AddAttribute(5, "value", selected >= 0 ? selected.ToString(CultureInfo.InvariantCulture) : string.Empty);
        builder.AddAttribute(6, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, ChangedAsync));
        if (_items.Count == 0)
        {
            builder.OpenElement(7, "option");
            builder.AddAttribute(8, "value", string.Empty);
            builder.AddContent(9, NullDataText);
            builder.CloseElement();
        }
        else if (nullable || selected < 0)
        {
            builder.OpenElement(10, "option");
            builder.AddAttribute(11, "value", string.Empty);
            builder.AddAttribute(12, "disabled", !nullable);
            builder.AddContent(13, NullText);
            builder.CloseElement();
        }

        for (int i = 0; i < _items.Count; i++)
        {
            builder.OpenElement(14, "option");
            builder.AddAttribute(15, "value", i.ToString(CultureInfo.InvariantCulture));
            builder.AddAttribute(16, "selected", i == selected);
            builder.AddContent(17, Text(_items[i]));
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}

/// <summary>
/// Check boxes over Data; the value is the list of the checked items' values.
/// </summary>
public class HxMultiSelect<TValue, TItem> : HxInputBase<List<TValue>>
{
    [Parameter] public IEnumerable<TItem>? Data { get; set; }
    [Parameter] public Func<TItem, TValue>? ValueSelector { get; set; }
    [Parameter] public Func<TItem, string>? TextSelector { get; set; }
    [Parameter] public string? EmptyText { get; set; }
    [Parameter] public string? NullDataText { get; set; }
    [Parameter] public bool AutoSort { get; set; } = true;

    protected override bool IsEmpty(List<TValue> value) => value is not { Count: > 0 };

    protected override List<TValue> EmptyValue => [];

    private string Text(TItem item) => SelectItems.Text(TextSelector, item);

    private TValue ValueOf(TItem item) => SelectItems.Value(ValueSelector, item);

    private Task ToggleAsync(TValue value, bool check)
    {
        List<TValue> values = Value?.Where(i => !EqualityComparer<TValue>.Default.Equals(i, value)).ToList() ?? [];
        if (check)
        {
            values.Add(value);
        }
        return SetValueAsync(values);
    }

    protected override void RenderInput(RenderTreeBuilder builder)
    {
        List<TItem> items = SelectItems.List(Data, TextSelector, AutoSort);

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "id", InputId);
        builder.AddAttribute(2, "class", InputClass("form-control hx-multi-select"));
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "text-secondary");
        builder.AddContent(5, items.Count == 0 ? NullDataText : IsEmpty(Value) ? EmptyText : string.Join(", ", items.Where(i => Value.Contains(ValueOf(i))).Select(Text)));
        builder.CloseElement();
        foreach (TItem item in items)
        {
            TValue value = ValueOf(item);
            bool isChecked = Value?.Contains(value) == true;
            builder.OpenElement(6, "label");
            builder.AddAttribute(7, "class", "form-check");
            builder.OpenElement(8, "input");
            builder.AddAttribute(9, "type", "checkbox");
            builder.AddAttribute(10, "class", "form-check-input");
            builder.AddAttribute(11, "checked", isChecked);
            builder.AddAttribute(12, "disabled", !IsEnabled);
            builder.AddAttribute(13, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, args => ToggleAsync(value, args.Value is true)));
            builder.CloseElement();
            builder.OpenElement(14, "span");
            builder.AddAttribute(15, "class", "form-check-label");
            builder.AddContent(16, Text(item));
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}

public class HxCheckbox : HxInputBase<bool>
{
    protected virtual string? CheckText => Label;

    protected virtual string CheckCss => "form-check";

    protected override bool RendersLabel => false;

    protected override void RenderInput(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "class", CheckCss);
        builder.OpenElement(2, "input");
        builder.AddMultipleAttributes(3, AdditionalAttributes);
        builder.AddAttribute(4, "id", InputId);
        builder.AddAttribute(5, "type", "checkbox");
        builder.AddAttribute(6, "class", InputClass("form-check-input"));
        builder.AddAttribute(7, "checked", Value);
        builder.AddAttribute(8, "disabled", !IsEnabled);
        builder.AddAttribute(9, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, args => SetValueAsync(args.Value is true)));
        builder.CloseElement();
        builder.OpenElement(10, "span");
        builder.AddAttribute(11, "class", "form-check-label");
        builder.AddContent(12, CheckText);
        builder.CloseElement();
        builder.CloseElement();
    }
}

public class HxSwitch : HxCheckbox
{
    [Parameter] public string? Text { get; set; }
    [Parameter] public bool Reverse { get; set; }

    protected override string? CheckText => Text;

    protected override string CheckCss => Reverse ? "form-check form-switch form-check-reverse" : "form-check form-switch";
}
