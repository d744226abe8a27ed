namespace TelriRo.Core.Support.Enums;

/// <summary>
/// Why the layout's progress indicator is showing; None while nothing is in progress.
/// </summary>
public enum ProgressReason
{
    None,
    Get,
    GettingData,
    FetchData,
    Loading,
    Processing,
    StateChanged,
    Print,
    PrintData,
    Printing,
    DesignAndPrintPdf
}
