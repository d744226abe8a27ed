/*
 * Builds the header and grid layout for one screen from its component, display mode and user role.
 * Only Stock departs from the defaults.
 */
using TelriRo.Core.Support.Enums;

namespace TelriRo.Shared.Support.Settings;

public class TxComponentSettings{
    public Component Component { get; }
    public ComponentDisplayMode DisplayMode { get; }
    public UserRole UserRole { get; }

    // Header
    public HeaderSettings Header { get; } = new();

    // Grid
    public GridSettings Grid { get; } = new();

    /// <summary>
    /// The property initializers run first, so for any component other than Stock, Header and Grid
    /// keep their default instances.
    /// </summary>
    public TxComponentSettings(Component component, ComponentDisplayMode displayMode, UserRole userRole){
        // Component
        Component = component;

        // DisplayMode
        DisplayMode = displayMode;

        // UserRole
        UserRole = userRole;


        // HeaderSettings
        if (component is Component.Stock){
            // Positional arguments turn search and print on and price type off, with the other
            // flags false and the default header actions.
            Header = new(
                true,
                false,
                true
            );
        }

        // GridSettings
        if (component is Component.Stock){
            // Restore, Delete and Update are on only for Administration in List mode. Any other
            // role or mode turns every action off, so Actions.Visible is false.
            Grid = new(
                status: true,
                actions: new(false, userRole is UserRole.Administration && displayMode is ComponentDisplayMode.List,
                    userRole is UserRole.Administration && displayMode is ComponentDisplayMode.List)
            );
        }
    }
}
