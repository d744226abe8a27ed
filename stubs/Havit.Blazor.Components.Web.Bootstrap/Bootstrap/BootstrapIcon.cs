// Stand-in for Havit.Blazor.Components.Web.Bootstrap (not served here): the Bootstrap Icons TelriRo
// names; each renders as the class "bi-" plus its name in kebab case (CheckAll -> bi-check-all).
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Havit.Blazor.Components.Web;

namespace Havit.Blazor.Components.Web.Bootstrap;

/// <summary>
/// Only the icons listed here exist, unlike the library, which offers the whole Bootstrap Icons
/// set. Each class comes from the property's own name, so Calendar2Week gives bi-calendar2-week and
/// Trash2 gives bi-trash2.
/// </summary>
public class BootstrapIcon : IconBase
{
    private readonly string _name;

    private BootstrapIcon(string name) => _name = name;

    internal override string CssClassName => "bi-" + Regex.Replace(_name, "(?<!^)([A-Z])", "-$1").ToLowerInvariant();

    private static BootstrapIcon Get([CallerMemberName] string name = "") => new(name);

    public static BootstrapIcon ArrowCounterclockwise => Get();
    public static BootstrapIcon ArrowDownRightSquare => Get();
    public static BootstrapIcon ArrowLeft => Get();
    public static BootstrapIcon ArrowRightShort => Get();
    public static BootstrapIcon BarChartLine => Get();
    public static BootstrapIcon Book => Get();
    public static BootstrapIcon Boxes => Get();
    public static BootstrapIcon Calendar => Get();
    public static BootstrapIcon Calendar2Week => Get();
    public static BootstrapIcon CardChecklist => Get();
    public static BootstrapIcon CashCoin => Get();
    public static BootstrapIcon Check => Get();
    public static BootstrapIcon CheckAll => Get();
    public static BootstrapIcon CheckCircleFill => Get();
    public static BootstrapIcon CircleFill => Get();
    public static BootstrapIcon CurrencyDollar => Get();
    public static BootstrapIcon CurrencyEuro => Get();
    public static BootstrapIcon DatabaseFill => Get();
    public static BootstrapIcon Dot => Get();
    public static BootstrapIcon ExclamationCircle => Get();
    public static BootstrapIcon ExclamationCircleFill => Get();
    public static BootstrapIcon Eye => Get();
    public static BootstrapIcon EyeFill => Get();
    public static BootstrapIcon EyeSlashFill => Get();
    public static BootstrapIcon FilePlus => Get();
    public static BootstrapIcon Filter => Get();
    public static BootstrapIcon Flag => Get();
    public static BootstrapIcon Gear => Get();
    public static BootstrapIcon GraphUp => Get();
    public static BootstrapIcon GraphUpArrow => Get();
    public static BootstrapIcon HandThumbsDown => Get();
    public static BootstrapIcon HandThumbsUp => Get();
    public static BootstrapIcon Inbox => Get();
    public static BootstrapIcon InfoCircle => Get();
    public static BootstrapIcon InfoSquare => Get();
    public static BootstrapIcon Justify => Get();
    public static BootstrapIcon KeyFill => Get();
    public static BootstrapIcon Layers => Get();
    public static BootstrapIcon List => Get();
    public static BootstrapIcon ListColumns => Get();
    public static BootstrapIcon Lock => Get();
    public static BootstrapIcon Map => Get();
    public static BootstrapIcon Pencil => Get();
    public static BootstrapIcon Person => Get();
    public static BootstrapIcon PersonCircle => Get();
    public static BootstrapIcon PersonFill => Get();
    public static BootstrapIcon PersonPlusFill => Get();
    public static BootstrapIcon PersonSquare => Get();
    public static BootstrapIcon PersonVcardFill => Get();
    public static BootstrapIcon PersonVideo3 => Get();
    public static BootstrapIcon Plus => Get();
    public static BootstrapIcon PlusSlashMinus => Get();
    public static BootstrapIcon Printer => Get();
    public static BootstrapIcon QuestionLg => Get();
    public static BootstrapIcon Rulers => Get();
    public static BootstrapIcon Save => Get();
    public static BootstrapIcon Search => Get();
    public static BootstrapIcon ShieldX => Get();
    public static BootstrapIcon Tag => Get();
    public static BootstrapIcon Trash2 => Get();
    public static BootstrapIcon TrashFill => Get();
    public static BootstrapIcon Truck => Get();
    public static BootstrapIcon UiChecksGrid => Get();
    public static BootstrapIcon UpcScan => Get();
    public static BootstrapIcon Wallet => Get();
    public static BootstrapIcon Wallet2 => Get();
    public static BootstrapIcon WindowX => Get();
    public static BootstrapIcon X => Get();
    public static BootstrapIcon XCircle => Get();
    public static BootstrapIcon XCircleFill => Get();
    public static BootstrapIcon XLg => Get();
}
