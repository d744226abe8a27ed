/*
 * Collects the user's filter choices, a period plus several lists of key/label pairs, and turns
 * the ones a component supports into one filter string. FilterString first walks the fixed list of
 * list-type filters, then handles Period, GlassFittingPriceType and Status one by one. Each entry
 * is written as "name:keys", and entries are joined with semicolons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Havit;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;

namespace TelriRo.Web.Models;

public class FilterModel
{
    #region Filters List

    /// <summary>
    /// This order sets the order of the list entries in the output. Each type listed here needs a
    /// case in FilterString's switch, or that call throws ArgumentOutOfRangeException.
    /// </summary>
    private readonly List<FilterType> _keyValuePairs = new()
    {
        FilterType.DeliveryStatus,
        FilterType.DeliveryType,
        FilterType.PriorityType,
        FilterType.Process,
        FilterType.SaleConcept,
        FilterType.Book
    };

    public DateTimeRange Period { get; set; }

    public List<KeyValuePair<int, string>> DeliveryStatus { get; set; } = new();

    public List<KeyValuePair<int, string>> DeliveryType { get; set; } = new();

    public List<KeyValuePair<int, string>> Book { get; set; } = new();

    public List<KeyValuePair<int, string>> GlassFittingPriceType { get; set; } = new();

    public List<KeyValuePair<int, string>> PriorityType { get; set; } = new();

    public List<KeyValuePair<int, string>> Process { get; set; } = new();

    public List<KeyValuePair<int, string>> SaleConcept { get; set; } = new();

    public List<KeyValuePair<int, string>> Status { get; set; } = new();

    #endregion

    public string FilterString(Component component, ComponentDisplayMode displayMode = ComponentDisplayMode.List)
    {
        var filterList = new List<string>();

        _keyValuePairs.ForEach(type =>
        {
            // Types the component doesn't offer add nothing, even when their list has values.
            if (!component.HasFilter(type)) return;

            var filter = type switch
            {
                FilterType.Book => Book,
                FilterType.Process => Process,
                FilterType.DeliveryType => DeliveryType,
                FilterType.PriorityType => PriorityType,
                FilterType.DeliveryStatus => DeliveryStatus,
                FilterType.SaleConcept => SaleConcept,
                _ => throw new ArgumentOutOfRangeException(nameof(type), type, null)
            };

            // Only keys are written, joined by underscores; keys 3 and 7 give "3_7". An empty list
            // gives an empty string, so no entry is added.
            var value = String.Join("_", filter.Select(i => i.Key));

            if (!string.IsNullOrEmpty(value))
            {
                filterList.Add($"{type.GetName(false)}:{value}");
            }
        });

        #region DateRange

        if (component.HasFilter(FilterType.Period))
        {
            // An empty short string leaves the period out, like an empty list.
            var value = Period.ToShortString();

            if (!string.IsNullOrEmpty(value))
            {
                filterList.Add($"Period:{value}");
            }
        }

        #endregion

        #region GlassFitting

        if (component.HasFilter(FilterType.PriceType))
        {
            // The list is checked under FilterType.PriceType but written under the name
            // GlassFittingPriceType.
            var value = String.Join("_", GlassFittingPriceType.Select(i => i.Key));
            if (!string.IsNullOrEmpty(value))
            {
                filterList.Add($"GlassFittingPriceType:{value}");
            }
        }

        #endregion

        #region Status

        // Status is emitted in the display modes whose filter panel offers it.
        if (component.HasFilter(FilterType.Status, displayMode))
        {
            var value = String.Join("_", Status.Select(i => i.Key));

            if (!string.IsNullOrEmpty(value))
            {
                filterList.Add($"Status:{value}");
            }
        }

        #endregion

        // With no non-empty filters the result is an empty string; with Status key 2 and period
        // value p it is "Period:p;Status:2".
        return string.Join(';', filterList);
    }
}
