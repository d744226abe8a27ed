namespace TelriRo.Core.Support.Enums;

/// <summary>
/// Pane layout of a measured system; the value is compared with OrderMeasure.Index, which the
/// measure table sets from 1 up (0 is no layout). The price rules pick the panes to add by it.
/// </summary>
public enum IndexType
{
    Puerta = 1,
    Fija,
    Lateral,
    CuadroSencillo,
    Corrediza,
    CuadroDoble,
    CuadroDobleExtra,
    CanceloLateral,
    CanceloCorredizo,
    CanceloLateralCorredizo,
    DobleHoja,
    CuadroDobleVuelta,
    CanceloCorredizoVuelta,
    CanceloLateralVuelta,
    CanceloPuertaDoble,
    CanceloCuadroPuertaDoble,
    CanceloCentral,
    DoseHojasCentroCorrediza,
    DoseHojasCentroCorredizaDoble
}
