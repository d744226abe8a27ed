/*
 * Bundles what one tab needs: its screen settings, an Id from the component's enum name, a display
 * title and the view type it shows.
 */
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Shared.Support.Settings;

namespace TelriRo.Shared.Support.Wrappers;

/// <summary>
/// Only Stock and PointOfSale are accepted, and both map to StatementView. Any other component
/// makes the constructor throw ArgumentOutOfRangeException.
/// </summary>
public class TxTabWrapper{
    public TxComponentSettings Settings { get; private init; }

    // Attributes
    public string Id { get; private init; }
    public string Title { get; private init; }
    public bool IsInitialTab { get; private init; }

    // Accessible
    public bool Enabled { get; set; }
    /// <summary>
    /// The constructor does not set Enabled or Visible, so both start false until a caller sets
    /// them.
    /// </summary>
    public bool Visible { get; set; }

    // Type
    public Type Type { get; set; }

    // New
    public TxTabWrapper(Component component, UserRole userRole, ComponentDisplayMode displayMode = ComponentDisplayMode.List, bool isInitialTab = false){
        // The settings constructor takes displayMode before userRole, the reverse of this
        // constructor. Enum.GetName returns null for a value with no named member, such as a cast
        // int, and that case throws InvalidOperationException.
        Settings = new TxComponentSettings(component, displayMode, userRole);

        // Id
        Id = Enum.GetName(typeof(Component), component) ?? throw new InvalidOperationException("Unknown component name");

        // Title
        Title = component.GetDisplayValue();

        // IsInitialTab
        IsInitialTab = isInitialTab;

        // Type
        Type = component switch{
                Component.Stock              => typeof(StatementView),
                Component.PointOfSale        => typeof(StatementView),
                _                            => throw new ArgumentOutOfRangeException(nameof(component), component, null),
        };
    }
}
