// Stand-in for Blazored.FluentValidation (not served here): the FluentValidationValidator component.
// Placed inside an EditForm, it validates the form's model with FluentValidation and puts each
// failure's message at its field: the whole model on submit, one field on each field change.
using System.Collections;
using System.Collections.Concurrent;
using System.Reflection;
using FluentValidation;
using FluentValidation.Results;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.DependencyInjection;

namespace Blazored.FluentValidation;

/// <summary>
/// Validates the cascading <see cref="EditContext"/>'s model with <see cref="Validator"/>; without one, with
/// the <c>IValidator&lt;TModel&gt;</c> that DI holds for the model's runtime type; without that, unless
/// <see cref="DisableAssemblyScanning"/> is set, with a validator class for that type found in the loaded
/// assemblies; otherwise nothing is validated.
/// </summary>
public class FluentValidationValidator : ComponentBase, IDisposable
{
    private static readonly ConcurrentDictionary<Type, Type?> ScannedValidatorTypes = new();

    private EditContext? _editContext;
    private ValidationMessageStore? _messages;

    [Inject]
    private IServiceProvider ServiceProvider { get; set; } = default!;

    [CascadingParameter]
    private EditContext? CurrentEditContext { get; set; }

    [Parameter]
    public IValidator? Validator { get; set; }

    [Parameter]
    public bool DisableAssemblyScanning { get; set; }

    protected override void OnParametersSet()
    {
        if (CurrentEditContext is null)
        {
            throw new InvalidOperationException(
                $"{nameof(FluentValidationValidator)} needs a cascading {nameof(EditContext)}: place it inside an EditForm.");
        }

        if (ReferenceEquals(CurrentEditContext, _editContext))
        {
            return;
        }

        Detach();
        _editContext = CurrentEditContext;
        _messages = new ValidationMessageStore(_editContext);
        _editContext.OnValidationRequested += OnValidationRequested;
        _editContext.OnFieldChanged += OnFieldChanged;
    }

    public void Dispose() => Detach();

    private void Detach()
    {
        if (_editContext is null)
        {
            return;
        }

        _editContext.OnValidationRequested -= OnValidationRequested;
        _editContext.OnFieldChanged -= OnFieldChanged;
        _messages?.Clear();
        _editContext.NotifyValidationStateChanged();
        _editContext = null;
        _messages = null;
    }

    private void OnValidationRequested(object? sender, ValidationRequestedEventArgs e)
    {
        if (_editContext is null || _messages is null)
        {
            return;
        }

        var model = _editContext.Model;
        _messages.Clear();
        foreach (var failure in Validate(model))
        {
            _messages.Add(ToFieldIdentifier(model, failure.PropertyName), failure.ErrorMessage);
        }

        _editContext.NotifyValidationStateChanged();
    }

    /// <summary>
    /// Validates the whole model (rules may look at other fields) but replaces only the changed
    /// field's messages.
    /// </summary>
    private void OnFieldChanged(object? sender, FieldChangedEventArgs e)
    {
        if (_editContext is null || _messages is null)
        {
            return;
        }

        var model = _editContext.Model;
        var field = e.FieldIdentifier;
        _messages.Clear(field);
        foreach (var failure in Validate(model))
        {
            if (ToFieldIdentifier(model, failure.PropertyName).Equals(field))
            {
                _messages.Add(field, failure.ErrorMessage);
            }
        }

        _editContext.NotifyValidationStateChanged();
    }

    private IEnumerable<ValidationFailure> Validate(object model)
    {
        var validator = Validator ?? FindValidator(model.GetType());
        if (validator is null)
        {
            return [];
        }

        return validator.Validate(new ValidationContext<object>(model)).Errors;
    }

    private IValidator? FindValidator(Type modelType)
    {
        if (ServiceProvider.GetService(typeof(IValidator<>).MakeGenericType(modelType)) is IValidator registered)
        {
            return registered;
        }

        if (DisableAssemblyScanning)
        {
            return null;
        }

        var scanned = ScannedValidatorTypes.GetOrAdd(modelType, ScanForValidatorType);
        return scanned is null ? null : (IValidator)ActivatorUtilities.CreateInstance(ServiceProvider, scanned);
    }

    /// <summary>First concrete class in the loaded application assemblies that implements IValidator&lt;modelType&gt;.</summary>
    private static Type? ScanForValidatorType(Type modelType)
    {
        var wanted = typeof(IValidator<>).MakeGenericType(modelType);
        foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            var name = assembly.GetName().Name ?? string.Empty;
            if (assembly.IsDynamic || name.StartsWith("System", StringComparison.Ordinal)
                || name.StartsWith("Microsoft", StringComparison.Ordinal) || name is "mscorlib" or "netstandard")
            {
                continue;
            }

            Type?[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types;
            }

            var found = types.FirstOrDefault(t => t is { IsClass: true, IsAbstract: false, IsGenericTypeDefinition: false }
                                                  && wanted.IsAssignableFrom(t));
            if (found is not null)
            {
                return found;
            }
        }

        return null;
    }

    /// <summary>
    /// Maps a FluentValidation property path (<c>A.B</c>, <c>Items[3].C</c>, <c>Map[key].D</c>) to the field of
    /// the nested object it names. A path ending in an index names the collection property itself. A path
    /// that cannot be followed (a missing property or a null on the way) stays on the root model under
    /// the full path, so the message still counts for the form.
    /// </summary>
    private static FieldIdentifier ToFieldIdentifier(object model, string? propertyPath)
    {
        if (string.IsNullOrEmpty(propertyPath))
        {
            return new FieldIdentifier(model, string.Empty);
        }

        var segments = propertyPath.Split('.');
        object current = model;
        for (var i = 0; i < segments.Length; i++)
        {
            var segment = segments[i];
            var bracket = segment.IndexOf('[');
            var name = bracket < 0 ? segment : segment[..bracket];
            var isLast = i == segments.Length - 1;
            if (isLast)
            {
                return new FieldIdentifier(current, name);
            }

            var value = current.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance)?.GetValue(current);
            while (value is not null && bracket >= 0)
            {
                var close = segment.IndexOf(']', bracket);
                if (close < 0)
                {
                    value = null;
                    break;
                }

                value = ElementAt(value, segment[(bracket + 1)..close]);
                bracket = segment.IndexOf('[', close);
            }

            if (value is null)
            {
                return new FieldIdentifier(model, propertyPath);
            }

            current = value;
        }

        return new FieldIdentifier(model, propertyPath);
    }

    private static object? ElementAt(object collection, string key)
    {
        switch (collection)
        {
            case IDictionary dictionary:
                foreach (DictionaryEntry entry in dictionary)
                {
                    if (string.Equals(Convert.ToString(entry.Key, System.Globalization.CultureInfo.InvariantCulture), key, StringComparison.Ordinal))
                    {
                        return entry.Value;
                    }
                }

                return null;
            case IList list when int.TryParse(key, out var index):
                return index >= 0 && index < list.Count ? list[index] : null;
            case IEnumerable sequence when int.TryParse(key, out var position):
                return sequence.Cast<object?>().Skip(position).FirstOrDefault();
            default:
                return null;
        }
    }
}
