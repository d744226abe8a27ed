/*
 * Checks how GetUserRole reads a ClaimsPrincipal and which grid options and actions
 * ComponentSettings grants for a screen, a role and a display mode. User wraps the given claims in
 * an identity with an authentication type, so the principal counts as signed in. The settings
 * tests build one ComponentSettings per role or mode and compare their Grid and Action flags.
 */
using System.Security.Claims;
using TelriRo.Core.Support.Components.Settings;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;

namespace TelriRo.Tests.Core;

/// <summary>
/// What a signed-in user's role lets them see on a screen.
/// </summary>
public class RolesTests
{
    private static ClaimsPrincipal User(params Claim[] claims) => new(new ClaimsIdentity(claims, "jwt"));

    [Fact]
    public void The_role_comes_from_the_first_role_claim_and_is_unknown_without_one()
    {
        // With two role claims, only the first one, Accounting, decides; Sales is ignored.
        Assert.Equal(UserRole.Accounting, User(new Claim(ClaimTypes.Role, "Accounting"), new Claim(ClaimTypes.Role, "Sales")).GetUserRole());
        // A Name claim reading administrator is not a role claim, so the role stays Unknown.
        Assert.Equal(UserRole.Unknown, User(new Claim(ClaimTypes.Name, "administrator")).GetUserRole());
        Assert.Equal(UserRole.Unknown, new ClaimsPrincipal(new ClaimsIdentity()).GetUserRole());
    }

    [Fact]
    public void Customers_row_and_grid_actions_follow_role_and_display_mode()
    {
        var administration = new ComponentSettings(Component.Customers, ComponentDisplayMode.Full, UserRole.Administration);
        var accounting = new ComponentSettings(Component.Customers, ComponentDisplayMode.Full, UserRole.Accounting);
        var sales = new ComponentSettings(Component.Customers, ComponentDisplayMode.Full, UserRole.Sales);
        var minimal = new ComponentSettings(Component.Customers, ComponentDisplayMode.Minimal, UserRole.Administration);

        Assert.True(administration.Grid!.Options is { Delete: true, Restore: true, Update: true, Visible: true });
        Assert.True(administration.Grid.Status);
        Assert.True(administration.Action!.Add && accounting.Action!.Add);
        // Accounting may add customers but does not see the row options.
        Assert.False(accounting.Grid!.Options.Visible);
        Assert.False(sales.Action!.Add || sales.Grid!.Options.Visible);
        // Minimal mode hides the row options and printing, even for Administration.
        Assert.False(minimal.Grid!.Options.Visible || minimal.Action!.Print);
    }

    [Fact]
    public void Price_tables_let_only_administration_save_prices_and_a_screen_without_rules_throws()
    {
        Assert.True(new ComponentSettings(Component.CutToSizePrices, ComponentDisplayMode.Full, UserRole.Administration).Grid!.Options.SavePrice);
        Assert.False(new ComponentSettings(Component.CutToSizePrices, ComponentDisplayMode.Full, UserRole.Warehouse).Grid!.Options.SavePrice);
        Assert.True(new ComponentSettings(Component.ProcessOrders, ComponentDisplayMode.Full, UserRole.Production).Action!.Barcode);
        // -99 matches no Component, so no rule set exists for it and the constructor throws
        // ArgumentOutOfRangeException.
        Assert.Throws<ArgumentOutOfRangeException>(() => new ComponentSettings((Component)(-99), ComponentDisplayMode.Full, UserRole.Administration));
    }
}
