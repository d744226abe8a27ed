/*
 * Works out, for one order measurement, which measurement inputs the form asks for and what text
 * labels they carry. The only method here, Labels, first reads the selected system's type, subtype
 * and components together with the sale concept of ModelItem. From these it sets the Index value,
 * the Needed flags on ModelItem and the component's row flags. It then chooses label text keyed by
 * the concept and the subtype, looking each key up through Loc.Form or handing off to LabelsFix.
 * The flags and labels are component fields written in place, and nothing here resets them, so
 * every branch changes only the values it assigns.
 */
using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Sales.Control.Tabs;

public partial class MeasureTable : BaseComponent<OrderMeasure, OrderMeasure> {
    /// <summary>
    /// Runs in two phases. The first phase sets ModelItem.Index and the Needed flags, plus the
    /// _secondRow, _secondRowDoorHeight, _thirdRow and _fourthRow fields, from SystemModel. The
    /// second phase picks _label1 to _label8. In most cases the concept is compared against
    /// MANUAL_MEASUREMENT and MOTORY, and the result becomes a flag or picks between two Index
    /// values. Because nothing resets these fields first, a value that a branch leaves alone keeps
    /// whatever it held before the call.
    /// </summary>
    protected async Task Labels() {
        // The whole first phase is skipped when no system is selected, leaving Index, the flags
        // and the rows unchanged. The label phase below still runs.
        if (SystemModel is not null) {
            // The outer switch is on the system type and the inner switches are on the subtype. A
            // type or subtype with no matching case changes nothing in this phase.
            switch (SystemModel.Type) {
                case SystemType.MONORAIL:
                    switch (SystemModel.SubType) {
                        case SystemSubType.BASIC:
                        case SystemSubType.THREE_WAY:
                        case SystemSubType.COVINETE_PERPENDICULAR: {
                                // Index is set to the fixed value 1 here, whatever the concept.
                                // The component loop below can only clear the two row flags and
                                // never sets them to true.
                                ModelItem.Index = 1;

                                // Clearing happens for a DOOR_TYPE component placed at TOP, or for
                                // any SELECTABLE_DOOR_HEIGHT component in any position. An empty
                                // component list leaves both flags as they were.
                                foreach (var component in SystemModel.Components) {
                                    if (component.Type == SystemComponentType.DOOR_TYPE) {
                                        if (component.Position == SystemComponentPosition.TOP) {
                                            _secondRow = false;
                                            _secondRowDoorHeight = false;
                                        }
                                    }
                                    else if (component.Type == SystemComponentType.SELECTABLE_DOOR_HEIGHT) {
                                        _secondRow = false;
                                        _secondRowDoorHeight = false;
                                    }
                                }
                                break;
                            }

                        case SystemSubType.COVINETE:
                        case SystemSubType.TWO_WAY: {
                                // COVINETE and TWO_WAY share this block, and only the concept and
                                // the component loop tell them apart. Door width is always
                                // requested for both.
                                ModelItem.DoorWidthNeeded = true;
                                // The nested conditional picks Index by subtype and concept.
                                // COVINETE gives 5 under manual measurement and 2 otherwise, and
                                // TWO_WAY gives 6 under manual measurement and 2 otherwise. For
                                // example, TWO_WAY with a MOTORY concept gets 2.
                                ModelItem.Index = SystemModel.SubType == SystemSubType.COVINETE
                                    ? ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT ? 5 : 2
                                    : SystemModel.SubType == SystemSubType.TWO_WAY
                                        ? ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT ? 6 : 2
                                        :
                                        0;
                                // Door height is requested only when the measurement is taken
                                // manually.
                                ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                                // Both the overall height and the overall width are requested only
                                // for a TWO_WAY system measured manually. In every other
                                // combination both are set to false.
                                ModelItem.HeightNeeded = ModelItem.WidthNeeded = SystemModel.SubType == SystemSubType.TWO_WAY &&
                                                                                 ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                                // The second-row door height is off only in one combination: a
                                // COVINETE subtype with the MOTORY concept. Every other subtype
                                // and concept leaves it on.
                                _secondRowDoorHeight = SystemModel.SubType != SystemSubType.COVINETE ||
                                                       ModelItem.Concept.To<SaleConcept>() != SaleConcept.MOTORY;
                                // The third row is shown only for a TWO_WAY system measured
                                // manually.
                                _thirdRow           = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT && SystemModel.SubType == SystemSubType.TWO_WAY;
                                // Each matching component can overwrite the values set above, so
                                // when several components match, the last one in list order
                                // decides Index. For example, a TOP door followed by a MIDDLE
                                // fixed part, measured manually, gives Index 4 and then 5.
                                foreach (var component in SystemModel.Components) {
                                    if (component.Type == SystemComponentType.DOOR_TYPE && component.Position == SystemComponentPosition.TOP) {
                                        // A door at TOP always turns the second-row door height
                                        // on. It also sets Index to 4 under manual measurement and
                                        // to 8 otherwise.
                                        _secondRowDoorHeight = true;
                                        ModelItem.Index =
                                            ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT
                                                ? 4
                                                : 8;
                                    }
                                    else if (component.Type == SystemComponentType.FIXED) {
                                        // A fixed part at TOP sets Index the same way a TOP door
                                        // does. However, it turns the door-height row off for
                                        // MOTORY.
                                        if (component.Position == SystemComponentPosition.TOP) {
                                            _secondRowDoorHeight =
                                                ModelItem.Concept.To<SaleConcept>() != SaleConcept.MOTORY;
                                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT
                                                ? 4
                                                : 8;
                                        }
                                        else if (component.Position == SystemComponentPosition.MIDDLE && SystemModel.Uid != 27) {
                                            // A MIDDLE fixed part changes nothing when
                                            // SystemModel.Uid is 27. For any other system it sets
                                            // Index to 5 under manual measurement and to 2
                                            // otherwise.
                                            _secondRowDoorHeight =
                                                ModelItem.Concept.To<SaleConcept>() != SaleConcept.MOTORY;
                                            ModelItem.Index =
                                                ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT
                                                    ? 5
                                                    : 2;
                                        }
                                    }
                                }
                                // This runs after the component loop, so it overrides whatever the
                                // loop decided for system 35.
                                if (SystemModel.Uid == 35) {
                                    _secondRowDoorHeight = true;
                                }
                                // For system 37, Index goes back to 5 or 2 no matter which
                                // components matched in the loop.
                                if (SystemModel.Uid == 37) {
                                    ModelItem.Index =
                                        ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT ? 5 : 2;
                                }
                                break;
                            }

                        case SystemSubType.CORNER: {
                                // A manually measured corner gets Index 6, and any other concept
                                // gets 3.
                                ModelItem.Index =
                                    ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT
                                        ? 6
                                        : 3;
                                // The second assignment below sets both door flags again from the
                                // MOTORY test. The net result is that height and width follow
                                // manual measurement, while door height and door width follow
                                // MOTORY. For example, under manual measurement both door flags
                                // end up false.
                                ModelItem.HeightNeeded = ModelItem.WidthNeeded = ModelItem.DoorHeightNeeded = 
                                    ModelItem.DoorWidthNeeded =
                                        ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                                ModelItem.DoorHeightNeeded = ModelItem.DoorWidthNeeded =
                                    ModelItem.Concept.To<SaleConcept>() == SaleConcept.MOTORY;
                                _thirdRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                                break;
                            }

                        case SystemSubType.ANGLED: {
                                // Door width and the third row are turned on for this subtype
                                // whatever the concept.
                                ModelItem.DoorWidthNeeded = _thirdRow = true;
                                ModelItem.Index =
                                    ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT ? 7 : 4;
                                // Under manual measurement this subtype asks for every size:
                                // overall, door and extra. It also shows the fourth row, and its
                                // Index is 7 against 4 otherwise.
                                ModelItem.ExtraWidthNeeded = ModelItem.ExtraHeightNeeded = ModelItem.DoorHeightNeeded =
                                    ModelItem.HeightNeeded = ModelItem.WidthNeeded =
                                        ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                                _fourthRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                                break;
                            }

                        case SystemSubType.SLIDE: {
                                // SLIDE is the one subtype here where the non-manual Index, 10, is
                                // higher than the manual one, 6.
                                ModelItem.DoorWidthNeeded = true;
                                ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT
                                    ? 6
                                    : 10;
                                ModelItem.HeightNeeded = ModelItem.WidthNeeded = ModelItem.DoorHeightNeeded =
                                    ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                                _thirdRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                                break;
                            }

                        case SystemSubType.COVINETE_TEMPLA: {
                                ModelItem.DoorWidthNeeded = true;
                                ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                                // As with COVINETE above, the second-row door height is hidden
                                // only for MOTORY. Door height itself is requested only under
                                // manual measurement.
                                _secondRowDoorHeight = !(ModelItem.Concept.To<SaleConcept>() == SaleConcept.MOTORY);
                                ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT
                                    ? 5
                                    : 2;
                                break;
                            }

                        case SystemSubType.DOOR_CORNER_FIXED_DOOR: {
                                // Both door sizes are always requested. The third and fourth rows
                                // and all remaining sizes appear only under manual measurement,
                                // which gives Index 7 against 2 otherwise.
                                ModelItem.DoorHeightNeeded = ModelItem.DoorWidthNeeded = true;
                                ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT
                                    ? 7
                                    : 2;
                                _thirdRow = _fourthRow = ModelItem.WidthNeeded = ModelItem.HeightNeeded =
                                    ModelItem.ExtraHeightNeeded = ModelItem.ExtraWidthNeeded =
                                        ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                                break;
                            }

                        case SystemSubType.DOORS_ROLLER: {
                                _thirdRow = _fourthRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                                ModelItem.ExtraWidthNeeded = ModelItem.ExtraHeightNeeded = ModelItem.DoorHeightNeeded =
                                    ModelItem.HeightNeeded = ModelItem.WidthNeeded =
                                        ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                                // This runs after the chained assignment, so door height and door
                                // width end up true for every concept. Only the other sizes and
                                // the two rows depend on manual measurement.
                                ModelItem.DoorHeightNeeded = ModelItem.DoorWidthNeeded = true;
                                ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT
                                    ? 7
                                    : 2;
                                break;
                            }

                        case SystemSubType.DOOR_CORNER_COVINETE_TEMPLA: {
                                ModelItem.DoorWidthNeeded = true;
                                // The third row and the overall and door-height sizes share the
                                // manual-measurement test. Door width is always on.
                                _thirdRow = ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded =
                                    ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                                _secondRowDoorHeight = ModelItem.Concept.To<SaleConcept>() != SaleConcept.MOTORY;
                                ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT
                                    ? 6
                                    : 2;
                                break;
                            }

                        case SystemSubType.RIGHT: {
                                _thirdRow = _fourthRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                                ModelItem.ExtraWidthNeeded = ModelItem.ExtraHeightNeeded = ModelItem.DoorHeightNeeded =
                                    ModelItem.HeightNeeded = ModelItem.WidthNeeded =
                                        ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                                ModelItem.DoorWidthNeeded = true;
                                ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT
                                    ? 7
                                    : 2;
                                // The loop body ignores its item, so it only matters whether at
                                // least one FIXED component sits at TOP. If one does, the
                                // door-height row is on unless the concept is MOTORY; if none
                                // does, the row keeps its previous value.
                                foreach (var component in SystemModel.Components.Where(i =>
                                             i.Type == SystemComponentType.FIXED && i.Position == SystemComponentPosition.TOP)) {
                                    _secondRowDoorHeight = ModelItem.Concept.To<SaleConcept>() != SaleConcept.MOTORY;
                                }
                                break;
                            }

                        case SystemSubType.FIXED_FIXED: {
                                _thirdRow = ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded =
                                    ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                                // This runs after the previous statement, so DoorHeightNeeded ends
                                // up true even when the concept is not manual measurement.
                                ModelItem.DoorWidthNeeded = _secondRowDoorHeight = ModelItem.DoorHeightNeeded = true;
                                ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT
                                    ? 6
                                    : 2;
                                break;
                            }
                    }

                    break;
                case SystemType.MONORANILLA: {
                        // A FIXED monorail with manual measurement gets both door sizes and Index
                        // 5. Other concepts get Index 2. The second row is shown for every concept
                        // except MOTORY.
                        if (SystemModel.SubType == SystemSubType.FIXED) {
                            ModelItem.DoorWidthNeeded = ModelItem.DoorHeightNeeded =
                                ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT
                                ? 5
                                : 2;
                            _secondRow = ModelItem.Concept.To<SaleConcept>() != SaleConcept.MOTORY;
                        }
                        else {
                            // Under manual measurement, every other subtype shows the fourth row,
                            // asks for all six sizes and gets Index 7. Other concepts get Index 8.
                            _fourthRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT ? 7 : 8;
                            ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = ModelItem.DoorWidthNeeded =
                                ModelItem.ExtraHeightNeeded = ModelItem.ExtraWidthNeeded =
                                    ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                            // Because _fourthRow already equals the manual-measurement test, the
                            // third row ends up equal to that same test.
                            _thirdRow = _fourthRow && ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                        }
                        break;
                    }
                case SystemType.COVINETE:
                case SystemType.DOUBLE_RAIL: {
                        // The COVINETE and DOUBLE_RAIL system types share this branch and set the
                        // same values as the block above, with the third row taken straight from
                        // the concept.
                        if (SystemModel.SubType == SystemSubType.FIXED) {
                            ModelItem.DoorWidthNeeded = ModelItem.DoorHeightNeeded =
                                ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT
                                ? 5
                                : 2;
                            _secondRow = ModelItem.Concept.To<SaleConcept>() != SaleConcept.MOTORY;
                        }
                        else {
                            _fourthRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT ? 7 : 8;
                            ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = ModelItem.DoorWidthNeeded =
                                ModelItem.ExtraHeightNeeded = ModelItem.ExtraWidthNeeded =
                                    ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                            _thirdRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                        }

                        break;
                    }

                case SystemType.RECTO_PUERTAS: {
                        // Index starts at 1 and is replaced only for the COVINETE and FIXED
                        // subtypes. Every other subtype keeps 1 and has its second row cleared.
                        ModelItem.Index = 1;
                        if (SystemModel.SubType == SystemSubType.COVINETE) {
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT ? 5 : 2;
                            _secondRow = ModelItem.Concept.To<SaleConcept>() != SaleConcept.MOTORY;
                            ModelItem.DoorWidthNeeded = ModelItem.DoorHeightNeeded =
                                ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                        }
                        else if (SystemModel.SubType == SystemSubType.FIXED) {
                            ModelItem.DoorWidthNeeded = ModelItem.DoorHeightNeeded =
                                ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT
                                ? 5
                                : 2;
                            _secondRow = ModelItem.Concept.To<SaleConcept>() != SaleConcept.MOTORY;
                        }
                        else {
                            _secondRow = false;
                        }
                        break;
                    }
                case SystemType.SLIDING: {
                        // The second-row door height is off only for a COVINETE subtype under
                        // MOTORY.
                        _secondRowDoorHeight = SystemModel.SubType != SystemSubType.COVINETE ||
                                               ModelItem.Concept.To<SaleConcept>() != SaleConcept.MOTORY;
                        ModelItem.DoorWidthNeeded = ModelItem.DoorHeightNeeded =
                            ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                        // Index is 6 only for a TWO_WAY system measured manually, and 2 in every
                        // other case. The third row and the overall sizes share that same test.
                        ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT &&
                                          SystemModel.SubType == SystemSubType.TWO_WAY
                            ? 6
                            : 2;
                        _thirdRow = ModelItem.WidthNeeded = ModelItem.HeightNeeded =
                            ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT &&
                            SystemModel.SubType == SystemSubType.TWO_WAY;
                        // Unlike the other branches, which hide the second row only for MOTORY, a
                        // sliding system shows it only under manual measurement.
                        _secondRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                        break;
                    }
                case SystemType.CORNER: {
                        // These base values cover any corner subtype. The ANGLED and CORNER
                        // subtypes below then overwrite Index and the rows.
                        ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT ? 5 : 2;
                        ModelItem.DoorWidthNeeded = ModelItem.DoorHeightNeeded =
                            ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                        _secondRow = ModelItem.Concept.To<SaleConcept>() != SaleConcept.MOTORY;
                        // The second row is forced on here. Index becomes 7 under manual
                        // measurement and 8 otherwise, and all sizes plus the third and fourth
                        // rows follow manual measurement.
                        if (SystemModel.SubType == SystemSubType.ANGLED) {
                            _secondRow = true;
                            _fourthRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT ? 7 : 8;
                            ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded =
                                ModelItem.ExtraHeightNeeded = _thirdRow = ModelItem.ExtraWidthNeeded =
                                    ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                        }
                        else if (SystemModel.SubType == SystemSubType.CORNER) {
                            // The CORNER subtype under a CORNER type gets Index 6 under manual
                            // measurement and 9 otherwise. Door width and the second row are
                            // always on.
                            _thirdRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT
                                ? 6
                                : 9;
                            ModelItem.DoorWidthNeeded = _secondRow = true;
                            ModelItem.HeightNeeded = ModelItem.WidthNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                            _secondRowDoorHeight = ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                        }
                        break;
                    }
                case SystemType.HINGED: {
                        ModelItem.Index = 1;
                        // Only whether a LEDGE component sits at TOP matters here. If one does,
                        // the second row is shown unless the concept is MOTORY; if none does, the
                        // row keeps its previous value.
                        foreach (var component in SystemModel.Components.Where(i =>
                                     i.Type == SystemComponentType.LEDGE && i.Position == SystemComponentPosition.TOP)) {
                            _secondRow = ModelItem.Concept.To<SaleConcept>() != SaleConcept.MOTORY;
                        }
                        if (SystemModel.SubType == SystemSubType.COVINETE) {
                            // COVINETE replaces Index 1 with 5 under manual measurement or 2
                            // otherwise. It also sets both row flags from the MOTORY test,
                            // overriding what the ledge loop above produced.
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT ? 5 : 2;
                            _secondRowDoorHeight = ModelItem.Concept.To<SaleConcept>() != SaleConcept.MOTORY;
                            ModelItem.DoorWidthNeeded = ModelItem.DoorHeightNeeded =
                                ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                            _secondRow = ModelItem.Concept.To<SaleConcept>() != SaleConcept.MOTORY;
                        }
                        else if (SystemModel.SubType == SystemSubType.BASIC) {
                            // Clearing after the ledge loop means a BASIC hinged system never
                            // shows the second row, even when it has a TOP ledge.
                            _secondRow = false;
                        }
                        break;
                    }
                case SystemType.FIXED: {
                        ModelItem.Index = 1;
                        // This sets the same values as the FIXED_FIXED monorail case: door height
                        // and door width always true, and Index 6 under manual measurement or 2
                        // otherwise.
                        if (SystemModel.SubType == SystemSubType.FIXED_FIXED) {
                            _thirdRow = ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded =
                                ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT;
                            ModelItem.DoorWidthNeeded = _secondRowDoorHeight = ModelItem.DoorHeightNeeded = true;
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT
                                ? 6
                                : 2;
                        }
                        else if (SystemModel.SubType == SystemSubType.DOORS_ROLLER) {
                            // The long chain makes every size flag and every row flag follow
                            // manual measurement. The two statements after it then force door
                            // height, door width and the door-height row to true.
                            _secondRow = true;
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.MANUAL_MEASUREMENT ? 7 : 2;
                            ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded =
                                ModelItem.DoorWidthNeeded = ModelItem.ExtraHeightNeeded = ModelItem.ExtraWidthNeeded =
                                    _fourthRow = _thirdRow = _secondRowDoorHeight = ModelItem.Concept.To<SaleConcept>() ==
                                        SaleConcept.MANUAL_MEASUREMENT;
                            ModelItem.DoorHeightNeeded = ModelItem.DoorWidthNeeded = true;
                            _secondRowDoorHeight = true;
                        }
                        else if (SystemModel.SubType == SystemSubType.BASIC) {
                            // A BASIC fixed system keeps Index 1 and hides the second row. Any
                            // other subtype keeps Index 1 and leaves the rows unchanged.
                            _secondRow = false;
                        }
                        break;
                    }
            }
        }

        // The label phase switches only on the subtype, not on the system type. MOTORY takes the
        // first switch, and every other concept, manual measurement included, takes the second. A
        // subtype with no case here leaves all eight labels unchanged.
        if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.MOTORY) {
            switch (SystemModel.SubType) {
                // Under MOTORY, BASIC and THREE_WAY take the same labels as in the non-MOTORY
                // switch below.
                case SystemSubType.BASIC:
                case SystemSubType.THREE_WAY: {
                        _label1 = Loc.Form["Modal_Width"];
                        _label2 = Loc.Form["Modal_Height"];
                        // Systems 38 and 39 repeat the plain width and height captions for the
                        // third and fourth inputs. Every other system uses the extra-width and
                        // extra-height captions.
                        _label3 = SystemModel.Uid is 38 or 39 ? Loc.Form["Modal_Width"] : Loc.Form["Modal_ExtraWidth"];
                        _label4 = SystemModel.Uid is 38 or 39 ? Loc.Form["Modal_Height"] : Loc.Form["Modal_ExtraHeight"];
                        break;
                    }

                case SystemSubType.TWO_WAY: {
                        // Under MOTORY, the TWO_WAY, ANGLED, COVINETE, DOOR_CORNER_FIXED_DOOR,
                        // FIXED_FIXED and DOORS_ROLLER subtypes take their labels from LabelsFix
                        // instead of setting them here.
                        LabelsFix();
                        break;
                    }

                case SystemSubType.SLIDE: {
                        // The fourth and fifth inputs share the total-height caption, and the
                        // first and third use the two fixed-width captions.
                        _label1 = Loc.Form["Modal_FixedWidth"];
                        _label2 = Loc.Form["Modal_DoorWidth"];
                        _label3 = Loc.Form["Modal_FixedWidth2"];
                        _label4 = _label5 = Loc.Form["Modal_TotalHeight"];
                        break;
                    }

                case SystemSubType.CORNER: {
                        // The second, fifth and sixth inputs share the total-height caption.
                        // System 50 then replaces the door-width caption on the third input with
                        // the tape-width caption.
                        _label2 = _label5 = _label6 = Loc.Form["Modal_TotalHeight"];
                        _label3 = Loc.Form["Modal_DoorWidth"];
                        _label1 = Loc.Form["Modal_TotalWidth"];
                        _label4 = Loc.Form["Modal_TapeWidth"];
                        if (SystemModel.Uid == 50)
                            _label3 = Loc.Form["Modal_TapeWidth"];
                        break;
                    }

                case SystemSubType.ANGLED: {
                        LabelsFix();
                        break;
                    }

                case SystemSubType.RIGHT: {
                        // Under MOTORY, several inputs reuse one caption: height for the second,
                        // fourth, sixth and eighth, and fixed width for the fifth and seventh.
                        _label1 = Loc.Form["Modal_TotalWidth"];
                        _label2 = _label6 = Loc.Form["Modal_Height"];
                        _label3 = Loc.Form["Modal_DoorsWidth"];
                        _label4 = _label8 = Loc.Form["Modal_Height"];
                        _label5 = _label7 = Loc.Form["Modal_FixedWidth"];
                        break;
                    }

                case SystemSubType.FIXED: {
                        // FIXED gets the same four door captions under both concept groups.
                        _label1 = Loc.Form["Modal_DoorWidth"];
                        _label2 = Loc.Form["Modal_DoorHeight"];
                        _label3 = Loc.Form["Modal_DoorWidth2"];
                        _label4 = Loc.Form["Modal_DoorHeight2"];
                        break;
                    }

                case SystemSubType.COVINETE: {
                        LabelsFix();
                        break;
                    }
                case SystemSubType.COVINETE_TEMPLA: {
                        // Under MOTORY, COVINETE_TEMPLA labels total sizes, the door height and
                        // the ledge height. The non-MOTORY switch labels door and ledge sizes
                        // instead.
                        _label1 = Loc.Form["Modal_TotalWidth"];
                        _label2 = Loc.Form["Modal_TotalHeight"];
                        _label3 = Loc.Form["Modal_DoorHeight"];
                        _label4 = Loc.Form["Modal_LedgeHeight"];
                        break;
                    }

                case SystemSubType.DOOR_CORNER_COVINETE_TEMPLA: {
                        // Under MOTORY, the first and fourth inputs both carry the total-width
                        // caption, and the second and third both carry the door-height caption.
                        _label4 = Loc.Form["Modal_TotalWidth"];
                        _label2 = _label3 = Loc.Form["Modal_DoorHeight"];
                        _label5 = Loc.Form["Modal_LedgeWidth"];
                        _label6 = Loc.Form["Modal_LedgeHeight"];
                        _label1 = Loc.Form["Modal_TotalWidth"];
                        break;
                    }

                case SystemSubType.DOOR_CORNER_FIXED_DOOR: {
                        LabelsFix();
                        break;
                    }

                case SystemSubType.FIXED_FIXED: {
                        LabelsFix();
                        break;
                    }

                case SystemSubType.DOORS_ROLLER: {
                        LabelsFix();
                        break;
                    }
            }
        }
        else {
            // This switch serves every concept other than MOTORY, so its BASIC and THREE_WAY case
            // matches the MOTORY one. Only CORNER and DOORS_ROLLER go through LabelsFix here.
            switch (SystemModel.SubType) {
                case SystemSubType.BASIC:
                case SystemSubType.THREE_WAY: {
                        _label1 = Loc.Form["Modal_Width"];
                        _label2 = Loc.Form["Modal_Height"];
                        _label3 = SystemModel.Uid is 38 or 39 ? Loc.Form["Modal_Width"] : Loc.Form["Modal_ExtraWidth"];
                        _label4 = SystemModel.Uid is 38 or 39 ? Loc.Form["Modal_Height"] : Loc.Form["Modal_ExtraHeight"];
                        break;
                    }

                case SystemSubType.TWO_WAY:
                case SystemSubType.SLIDE: {
                        // TWO_WAY and SLIDE share door captions on the first pair of inputs and
                        // fixed captions on the second and third pairs.
                        _label1 = Loc.Form["Modal_DoorWidth"];
                        _label2 = Loc.Form["Modal_DoorHeight"];
                        _label3 = _label5 = Loc.Form["Modal_FixedWidth"];
                        _label4 = _label6 = Loc.Form["Modal_FixedHeight"];
                        break;
                    }

                case SystemSubType.CORNER: {
                        LabelsFix();
                        break;
                    }

                case SystemSubType.ANGLED: {
                        // ANGLED labels eight inputs: a fixed pair, a door pair, then a second
                        // door pair and a second fixed pair, set out of order.
                        _label1 = Loc.Form["Modal_FixedWidth"];
                        _label2 = Loc.Form["Modal_FixedHeight"];
                        _label3 = Loc.Form["Modal_DoorWidth"];
                        _label4 = Loc.Form["Modal_DoorHeight"];
                        _label7 = Loc.Form["Modal_FixedWidth2"];
                        _label6 = Loc.Form["Modal_DoorHeight2"];
                        _label5 = Loc.Form["Modal_DoorWidth2"];
                        _label8 = Loc.Form["Modal_FIxedHeight2"];
                        break;
                    }

                case SystemSubType.RIGHT: {
                        // RIGHT repeats each of its four captions on two inputs, pairing the first
                        // with the seventh, the second with the eighth, the third with the fifth
                        // and the fourth with the sixth.
                        _label1 = _label7 = Loc.Form["Modal_FixedWidth"];
                        _label2 = _label8 = Loc.Form["Modal_FixedHeight"];
                        _label3 = _label5 = Loc.Form["Modal_DoorWidth"];
                        _label4 = _label6 = Loc.Form["Modal_DoorHeight"];
                        break;
                    }

                case SystemSubType.FIXED: {
                        _label1 = Loc.Form["Modal_DoorWidth"];
                        _label2 = Loc.Form["Modal_DoorHeight"];
                        _label3 = Loc.Form["Modal_DoorWidth2"];
                        _label4 = Loc.Form["Modal_DoorHeight2"];
                        break;
                    }

                case SystemSubType.COVINETE: {
                        // Systems 34, 48, 55 and 70 put the door sizes first and the fixed sizes
                        // second. Every other COVINETE system uses the reverse order, so for
                        // example system 48 shows door width on the first input.
                        _label1 = SystemModel.Uid is 34 or 48 or 55 or 70
                            ? Loc.Form["Modal_DoorWidth"]
                            : Loc.Form["Modal_FixedWidth"];
                        _label2 = SystemModel.Uid is 34 or 48 or 55 or 70
                            ? Loc.Form["Modal_DoorHeight"]
                            : Loc.Form["Modal_FixedHeight"];
                        _label3 = SystemModel.Uid is 34 or 48 or 55 or 70
                            ? Loc.Form["Modal_FixedWidth"]
                            : Loc.Form["Modal_DoorWidth"];
                        _label4 = SystemModel.Uid is 34 or 48 or 55 or 70
                            ? Loc.Form["Modal_FixedHeight"]
                            : Loc.Form["Modal_DoorHeight"];
                        break;
                    }
                case SystemSubType.FIXED_FIXED: {
                        // FIXED_FIXED labels three width-and-height pairs: door, fixed and ledge.
                        _label1 = Loc.Form["Modal_DoorWidth"];
                        _label2 = Loc.Form["Modal_DoorHeight"];
                        _label3 = Loc.Form["Modal_FixedWidth"];
                        _label4 = Loc.Form["Modal_FixedHeight"];
                        _label5 = Loc.Form["Modal_LedgeWidth"];
                        _label6 = Loc.Form["Modal_LedgeHeight"];
                        break;
                    }

                case SystemSubType.DOORS_ROLLER: {
                        LabelsFix();
                        break;
                    }

                case SystemSubType.DOOR_CORNER_FIXED_DOOR: {
                        // DOOR_CORNER_FIXED_DOOR fills all eight labels. The fifth and sixth
                        // inputs repeat the fixed captions in height-then-width order.
                        _label1 = Loc.Form["Modal_FixedWidth"];
                        _label2 = Loc.Form["Modal_FixedHeight"];
                        _label3 = Loc.Form["Modal_DoorWidth"];
                        _label4 = Loc.Form["Modal_DoorHeight"];
                        _label5 = Loc.Form["Modal_FixedHeight"];
                        _label6 = Loc.Form["Modal_FixedWidth"];
                        _label7 = Loc.Form["Modal_LedgeWidth"];
                        _label8 = Loc.Form["Modal_LedgeHeight"];
                        break;
                    }

                case SystemSubType.COVINETE_TEMPLA: {
                        // COVINETE_TEMPLA labels only the first four inputs, as a door pair and a
                        // ledge pair.
                        _label1 = Loc.Form["Modal_DoorWidth"];
                        _label2 = Loc.Form["Modal_DoorHeight"];
                        _label3 = Loc.Form["Modal_LedgeWidth"];
                        _label4 = Loc.Form["Modal_LedgeHeight"];
                        break;
                    }

                case SystemSubType.DOOR_CORNER_COVINETE_TEMPLA: {
                        // The first two door captions are repeated on the third and fourth inputs,
                        // and the ledge pair follows on the fifth and sixth.
                        _label1 = _label3 = Loc.Form["Modal_DoorWidth"];
                        _label2 = _label4 = Loc.Form["Modal_DoorHeight"];
                        _label5 = Loc.Form["Modal_LedgeWidth"];
                        _label6 = Loc.Form["Modal_LedgeHeight"];
                        break;
                    }
            }
        }
    }
}
