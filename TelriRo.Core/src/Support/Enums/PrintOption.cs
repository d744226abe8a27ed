namespace TelriRo.Core.Support.Enums
{
    /// <summary>
    /// Implicit values from Grid at 0 to Update at 7; the options added after Update follow from 8.
    /// </summary>
    public enum PrintOption
    {
        Grid,
        Page,
        Quotation,
        Note,
        Order,
        Label,
        Help,
        Update,
        None,
        QuoteExtended,
        QuoteAndNote,
        NoteExtended,
        WorkOfSale,
        WorkOfSaleExtended
    }
}
