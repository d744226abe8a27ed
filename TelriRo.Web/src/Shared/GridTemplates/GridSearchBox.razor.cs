/*
 * Code-behind for a search box that raises SearchQueryChanged with a trimmed query, or with an
 * empty string to drop an active search. SearchModel holds the typed text and the last query sent,
 * and both handlers compare them so the same query is not sent twice.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;
using System.Text.RegularExpressions;
using TelriRo.Core.Localization.DependencyInjection;

namespace TelriRo.Web.Shared.GridTemplates;

public partial class GridSearchBox
{
    [Inject]
    public ILocalizer Localizer { get; set; } = null!;

    [Parameter, EditorRequired]
    public EventCallback<string> SearchQueryChanged { get; set; }

    [Parameter, EditorRequired]
    public bool ShouldCall { get; set; }

    [Parameter]
    public int MinimumLength { get; set; } = 2;

    private readonly SearchModel _model = new();

    /// <summary>
    /// The pattern matches one of A to D, an apostrophe, one or more digits and any one character,
    /// anywhere in the text since it is not anchored.
    /// </summary>
    [GeneratedRegex("[ABCD]'\\d+.")]
    private static partial Regex BarcodeRegEx();

    private async Task OnSearchAsync()
    {
        var searchQuery = _model.Value?.Trim() ?? string.Empty;
        var lastSearchQuery = _model.LastValue?.Trim() ?? string.Empty;

        // Matching text is swapped for the last sent query, so it never starts a search of its
        // own.
        if (BarcodeRegEx().Match(searchQuery).Success)
        {
            _model.Value = lastSearchQuery;
            searchQuery = _model.Value;
        }

        // Text emptied after a sent query sends an empty string and forgets that query.
        if (string.IsNullOrEmpty(searchQuery) && !string.IsNullOrEmpty(lastSearchQuery))
        {
            _model.LastValue = string.Empty; // Resetore last searching query

            await SearchQueryChanged.InvokeAsync(string.Empty);
        }

        // With MinimumLength 2, "a" is ignored, and "ABC" after "abc" is ignored because the
        // comparison ignores case.
        if (string.IsNullOrEmpty(searchQuery) || searchQuery.Length < MinimumLength || searchQuery.ToLower().Equals(lastSearchQuery.ToLower()))
        {
            return;
        }

        await SearchQueryChanged.InvokeAsync(searchQuery);
        _model.LastValue = _model.Value;
    }

    private async Task ClearInputAsync()
    {
        var searchQuery = _model.Value?.Trim() ?? string.Empty;
        var lastSearchQuery = _model.LastValue?.Trim() ?? string.Empty;

        // An empty box leaves both values and the search as they are.
        if (string.IsNullOrEmpty(searchQuery))
        {
            return;
        }

        _model.Value = string.Empty;
        _model.LastValue = _model.Value;

        // Only an active search needs a reset; with no search active the text is
        // just cleared.
        if (!string.IsNullOrEmpty(lastSearchQuery))
        {
            await SearchQueryChanged.InvokeAsync(string.Empty);
        }
    }

    internal class SearchModel { public string Value { get; set; } = null!; public string LastValue { get; set; } = null!; }
}
