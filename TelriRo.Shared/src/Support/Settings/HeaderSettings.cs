/*
 * Describes which controls a screen header shows and whether the header appears at all, with
 * nested HeaderActions for the filter and display toggles.
 */
namespace TelriRo.Shared.Support.Settings;

public class HeaderSettings{
    // Search
    public bool Search { get; }
    public bool PriceType { get; }
    public bool Print { get; }
    /// <summary>
    /// Add, Info, Barcode and SystemSubType can be changed after construction; the flags above
    /// cannot.
    /// </summary>
    public bool Add { get; set; }
    public bool Info { get; set; }
    public bool Barcode { get; set; }
    public bool SystemSubType { get; set; }

    // Actions
    public HeaderActions Actions { get; }

    // Visible
    public bool Visible { get => PriceType || Print || Add || Barcode || Actions.Visible || SystemSubType; }

    /// <summary>
    /// Visible ignores Search and Info. With actions new(false, false) and every other flag false,
    /// the header reports Visible false even though Search defaults to true.
    /// </summary>
    public HeaderSettings(bool search = true, bool priceType = false, bool print = false, bool add = false, bool info = false, bool barcode = false, bool systemSubType = false, HeaderActions? actions = null){
        Search = search;
        PriceType = priceType;
        Print = print;
        Add = add;
        Info = info;
        Barcode = barcode;
        SystemSubType = systemSubType;

        // Without actions, Filter and Display are both true, so a header built with no arguments
        // reports Visible true.
        Actions = actions ?? new(true, true);
    }

    public class HeaderActions{
        // Filter
        public bool Filter { get; }

        // Display
        public bool Display { get; }

        // Visible
        public bool Visible { get => Filter || Display; }

        public HeaderActions(bool filter = true, bool display = true){
            Filter = filter;
            Display = display;
        }
    }
}
