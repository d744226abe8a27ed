/*
 * Sets the measure-entry layout of this component from the selected system and the sale concept.
 * First it sets the bound item's Index and its *Needed input flags, and the component's row fields
 * (_secondRow, _secondRowDoorHeight, _thirdRow, _fourthRow). Then it fills the caption fields
 * _label1 to _label8 from the localized form strings. Labels() reads ModelItem and SystemModel, so
 * both must be assigned before it runs. With no ModelItem it does nothing, and with no SystemModel
 * it changes nothing. Each branch writes only some fields, so any flag or caption it skips keeps
 * its earlier value.
 */
using Havit.Blazor.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;
using ObjectsComparer;
using TelriRo.Core.Support.Extensions;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components;
using TelriRo.Web.Support.Components.Base;
using TelriRo.Core.Models;
using TelriRo.Core.Support;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Web.Components.SalesLegacy.Control.Tabs;

public partial class MeasureTableLegacy : BaseComponent<OrderMeasure, OrderMeasure>
{
    /// <summary>
    /// Works in two passes, both keyed on the concept converted with To&lt;SaleConcept&gt;(). The
    /// first pass switches on SystemModel.Type and then the subtype, and sets input flags, Index
    /// and row fields. The second pass picks the captions by subtype, with one table for Repair and
    /// another for every other concept. In most cases Renovation turns on the extra inputs and
    /// picks the larger Index. Repair is the one concept that turns off the door-height and second
    /// rows.
    /// </summary>
    protected async Task Labels()
    {
        // Yields before any field is read, so the rest of the method runs as a continuation and
        // the caller gets an incomplete task back.
        await Task.Delay(1);
        // Without an item there is nothing to configure, so neither the flags nor the captions
        // change.
        if (ModelItem == null) return;

        if (SystemModel != null)
        {
            // Only the types listed here are handled. For any other type the flags and row fields
            // keep their current values, and only the caption pass below runs.
            switch (SystemModel.Type)
            {
                case SystemType.RegularWindow:
                    // The subtype refines the layout of a regular window. Any subtype that has no
                    // case here leaves the flags untouched.
                    switch (SystemModel.SubType)
                    {
                        case SystemSubType.Did:
                        case SystemSubType.DiFija:
                        case SystemSubType.Dol:
                            // Index is set to 1 here, and the Did, DiFija and Dol subtypes need no
                            // other input flags.
                            ModelItem.Index = 1;
                            // The two row fields are cleared once any component is a left-side
                            // AluminumBackFrameSideRightSides or a FixedAluminumMullionVertical.
                            // When no component matches, the loop leaves both fields as they were.
                            foreach (var component in SystemModel.Components)
                            {
                                if (component is { Type: SystemComponentType.AluminumBackFrameSideRightSides, Position: SystemComponentPosition.Izquierda })
                                {
                                    _secondRow = _secondRowDoorHeight = false;
                                }
                                else if (component is { Type: SystemComponentType.FixedAluminumMullionVertical })
                                {
                                    _secondRow = _secondRowDoorHeight = false;
                                }
                            }
                            break;

                        case SystemSubType.Dig:
                        case SystemSubType.Dip:
                            ModelItem.DoorWidthNeeded = true;
                            // Gives the base Index before the component loop. Dig with Renovation
                            // gives 5 and Dip with Renovation gives 6; any other concept gives 2.
                            // The trailing 0 arm only applies to subtypes other than Dig and Dip.
                            ModelItem.Index = SystemModel.SubType == SystemSubType.Dig
                                ? ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation
                                    ? 5
                                    : 2
                                : SystemModel.SubType == SystemSubType.Dip
                                    ? ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation
                                        ? 6
                                        : 2
                                    : 0;
                            ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                            // Width and height inputs are needed only for the pair Dip and
                            // Renovation. Dig, or Dip under Repair, leaves both false.
                            ModelItem.HeightNeeded = ModelItem.WidthNeeded = SystemModel.SubType == SystemSubType.Dip && ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                            // False only for Dig under Repair. Dip under any concept, and Dig
                            // under any concept other than Repair, make it true.
                            _secondRowDoorHeight = SystemModel.SubType != SystemSubType.Dig || ModelItem.Concept.To<SaleConcept>() != SaleConcept.Repair;
                            _thirdRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation && SystemModel.SubType == SystemSubType.Dip;
                            // Each matching component overwrites Index, so the last match in
                            // SystemModel.Components decides it. For example, a left horizontal
                            // back frame followed by a right horizontal one ends with 5 under
                            // Renovation, not 4. A right horizontal frame is ignored when the
                            // system Uid is 27.
                            foreach (var component in SystemModel.Components)
                            {
                                if (component is { Type: SystemComponentType.AluminumBackFrameSideRightSides, Position: SystemComponentPosition.Izquierda })
                                {
                                    _secondRowDoorHeight = true;
                                    // A left side frame always turns on the door-height row, even
                                    // under Repair. Index becomes 4 under Renovation, otherwise 8.
                                    ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation ? 4 : 8;
                                }
                                else if (component is { Type: SystemComponentType.AluminumBackFrameHorizontal, Position: SystemComponentPosition.Izquierda })
                                {
                                    _secondRowDoorHeight = ModelItem.Concept.To<SaleConcept>() != SaleConcept.Repair;
                                    ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation ? 4 : 8;
                                }
                                else if (component is { Type: SystemComponentType.AluminumBackFrameHorizontal, Position: SystemComponentPosition.Derecha } && SystemModel.Uid != 27)
                                {
                                    _secondRowDoorHeight = ModelItem.Concept.To<SaleConcept>() != SaleConcept.Repair;
                                    ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation ? 5 : 2;
                                }
                            }
                            // Uid 35 turns the door-height row on after the loop, whatever the
                            // components and concept set.
                            if (SystemModel.Uid == 35)
                                _secondRowDoorHeight = true;
                            // Uid 37 goes on to reset Index to 5 or 2. This discards any 4 or 8
                            // that a left frame set in the loop.
                            if (SystemModel.Uid != 37)
                                break;
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation ? 5 : 2;
                            break;

                        case SystemSubType.Img:
                            // The Img subtype gives Index 6 under Renovation, otherwise 3.
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation ? 6 : 3;
                            // The order of these two lines matters. The first sets all four size
                            // flags to the Renovation test. The second then resets the two door
                            // flags to the Repair test. In the end, Renovation needs width and
                            // height but no door sizes, and Repair needs door sizes but not width
                            // and height.
                            ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = ModelItem.DoorWidthNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                            ModelItem.DoorWidthNeeded = ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Repair;
                            _thirdRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                            break;

                        // Did2 always shows the third row and needs a door width. Under Renovation
                        // it also shows the fourth row and all the extra inputs, with Index 7
                        // instead of 4.
                        case SystemSubType.Did2:
                            _thirdRow = true;
                            ModelItem.DoorWidthNeeded = true;
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation ? 7 : 4;
                            ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = ModelItem.ExtraHeightNeeded = ModelItem.ExtraWidthNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                            _fourthRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                            break;

                        case SystemSubType.DiF:
                            ModelItem.DoorWidthNeeded = true;
                            // DiF gives Index 6 under Renovation but 10 under any other concept.
                            // The non-Renovation value is higher here than the Renovation one.
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation ? 6 : 10;
                            ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                            _thirdRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                            break;

                        case SystemSubType.Mur:
                            ModelItem.DoorWidthNeeded = true;
                            ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                            // The Mur subtype hides the door-height row only under Repair. Any
                            // other concept, Renovation included, shows it.
                            _secondRowDoorHeight = ModelItem.Concept.To<SaleConcept>() != SaleConcept.Repair;
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation ? 5 : 2;
                            break;

                        case SystemSubType.Fol:
                            // Fol always needs both door sizes. The line below adds width, height
                            // and the extra sizes only under Renovation.
                            ModelItem.DoorWidthNeeded = ModelItem.DoorHeightNeeded = true;
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation ? 7 : 2;
                            ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.ExtraHeightNeeded = ModelItem.ExtraWidthNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                            _thirdRow = _fourthRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                            break;

                        case SystemSubType.Pre:
                            _thirdRow = _fourthRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                            ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = ModelItem.ExtraHeightNeeded = ModelItem.ExtraWidthNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                            // This line runs after the chained Renovation assignment above. It
                            // forces DoorHeightNeeded back to true, so Pre always needs door
                            // sizes, while width, height and the extra sizes follow Renovation.
                            ModelItem.DoorWidthNeeded = ModelItem.DoorHeightNeeded = true;
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation ? 7 : 2;
                            break;

                        case SystemSubType.DiMul:
                            _thirdRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                            // The DiMul subtype shows the door-height row under every concept
                            // except Repair.
                            _secondRowDoorHeight = ModelItem.Concept.To<SaleConcept>() != SaleConcept.Repair;
                            ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                            ModelItem.DoorWidthNeeded = true;
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation ? 6 : 2;
                            break;

                        case SystemSubType.Fol_Img:
                            _thirdRow = _fourthRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                            ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = ModelItem.ExtraHeightNeeded = ModelItem.ExtraWidthNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                            ModelItem.DoorWidthNeeded = true;
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation ? 7 : 2;
                            // The body repeats the same assignment for each left horizontal back
                            // frame. In effect it sets the door-height row once at least one such
                            // frame exists, and leaves it unchanged when none does.
                            foreach (var component in SystemModel.Components.Where(i => i is { Type: SystemComponentType.AluminumBackFrameHorizontal, Position: SystemComponentPosition.Izquierda }))
                            {
                                _secondRowDoorHeight = ModelItem.Concept.To<SaleConcept>() != SaleConcept.Repair;
                            }
                            break;

                        case SystemSubType.Pim:
                            // The chained assignment gives _thirdRow and three size flags the
                            // Renovation result. The next line then forces DoorHeightNeeded to
                            // true, so only the third row, width and height depend on the concept.
                            _thirdRow = ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                            _secondRowDoorHeight = ModelItem.DoorWidthNeeded = ModelItem.DoorHeightNeeded = true;
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation ? 6 : 2;
                            break;
                    }
                    break;

                case SystemType.MainDoor:
                    // Puff needs door sizes only under Renovation. It shows the second row for
                    // every concept except Repair.
                    if (SystemModel.SubType == SystemSubType.Puff)
                    {
                        ModelItem.DoorWidthNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                        ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                        ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation ? 5 : 2;
                        _secondRow = ModelItem.Concept.To<SaleConcept>() != SaleConcept.Repair;
                    }
                    else
                    {
                        _fourthRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                        // The door types other than Puff give Index 7 under Renovation and 8
                        // otherwise. Under Renovation they switch on the third and fourth rows
                        // together with every size flag.
                        ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation ? 7 : 8;
                        _thirdRow = ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = ModelItem.DoorWidthNeeded = ModelItem.ExtraHeightNeeded = ModelItem.ExtraWidthNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                    }
                    break;

                case SystemType.OtherDoor:
                    if (SystemModel.SubType == SystemSubType.Puff)
                    {
                        ModelItem.DoorWidthNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                        ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                        ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation ? 5 : 2;
                        _secondRow = ModelItem.Concept.To<SaleConcept>() != SaleConcept.Repair;
                    }
                    else
                    {
                        _fourthRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                        ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation ? 7 : 8;
                        // This chain differs from the main-door branch. It leaves DoorWidthNeeded
                        // unassigned, so that flag keeps its previous value.
                        _thirdRow = ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = ModelItem.ExtraHeightNeeded = ModelItem.ExtraWidthNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                    }
                    break;

                case SystemType.SlidingWindow:
                    // Puff follows the same rules here as it does for the door types above.
                    if (SystemModel.SubType == SystemSubType.Puff)
                    {
                        ModelItem.DoorWidthNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                        ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                        ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation ? 5 : 2;
                        _secondRow = ModelItem.Concept.To<SaleConcept>() != SaleConcept.Repair;
                    }
                    else
                    {
                        _fourthRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                        ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation ? 7 : 8;
                        _thirdRow = ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = ModelItem.ExtraHeightNeeded = ModelItem.ExtraWidthNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                    }
                    break;

                case SystemType.SlidingDoor:
                    // Index starts at 1. It changes only for the Dig and Puff subtypes, which both
                    // give 5 under Renovation and 2 otherwise.
                    ModelItem.Index = 1;
                    if (SystemModel.SubType == SystemSubType.Dig)
                    {
                        ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation ? 5 : 2;
                        _secondRow = ModelItem.Concept.To<SaleConcept>() != SaleConcept.Repair;
                        ModelItem.DoorWidthNeeded = ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                    }
                    else if (SystemModel.SubType == SystemSubType.Puff)
                    {
                        ModelItem.DoorWidthNeeded = ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                        ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation ? 5 : 2;
                        _secondRow = ModelItem.Concept.To<SaleConcept>() != SaleConcept.Repair;
                    }
                    else
                    {
                        // Any other sliding-door subtype hides the second row and keeps Index at
                        // 1.
                        _secondRow = false;
                    }
                    break;

                case SystemType.RenovationReinforcing:
                    // Same rule as for the regular-window Dig and Dip case: the door-height row is
                    // hidden only for Dig under Repair.
                    _secondRowDoorHeight = SystemModel.SubType != SystemSubType.Dig || ModelItem.Concept.To<SaleConcept>() != SaleConcept.Repair;
                    ModelItem.DoorWidthNeeded = ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                    // Index is 6 only when the concept is Renovation and the subtype is Dip. Every
                    // other combination gives 2.
                    ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation && SystemModel.SubType == SystemSubType.Dip ? 6 : 2;
                    _thirdRow = ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation && SystemModel.SubType == SystemSubType.Dip;
                    // For this type the second row appears only under Renovation, not under every
                    // concept other than Repair.
                    _secondRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                    break;

                case SystemType.Ventilation:
                    // Sets the Ventilation defaults first. The Did2 and Img branches below replace
                    // some of them.
                    ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation ? 5 : 2;
                    ModelItem.DoorWidthNeeded = ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                    _secondRow = ModelItem.Concept.To<SaleConcept>() != SaleConcept.Repair;
                    if (SystemModel.SubType == SystemSubType.Did2)
                    {
                        // Did2 shows the second row even under Repair, replacing the default just
                        // set.
                        _secondRow = true;
                        _fourthRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                        ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation ? 7 : 8;
                        ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = ModelItem.ExtraHeightNeeded = ModelItem.ExtraWidthNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                        // The net effect of this chain is that _thirdRow follows Renovation.
                        // ExtraWidthNeeded ends with the same value it was given just above.
                        ModelItem.ExtraWidthNeeded = _thirdRow = ModelItem.ExtraWidthNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                    }
                    else if (SystemModel.SubType == SystemSubType.Img)
                    {
                        _thirdRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                        // Img gives Index 6 under Renovation and 9 otherwise. It always shows the
                        // second row and needs a door width, while the other sizes and the
                        // door-height row follow Renovation.
                        ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation ? 6 : 9;
                        _secondRow = ModelItem.DoorWidthNeeded = true;
                        ModelItem.HeightNeeded = ModelItem.WidthNeeded = ModelItem.DoorHeightNeeded = _secondRowDoorHeight = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                    }
                    break;

                case SystemType.Corrugate:
                    // Index is 1 unless the Dig branch below changes it.
                    ModelItem.Index = 1;
                    // Repeats the same assignment for each left AluminumBackFrame, so the second
                    // row is shown, except under Repair, once at least one such component exists.
                    foreach (var component in SystemModel.Components.Where(i => i is { Type: SystemComponentType.AluminumBackFrame, Position: SystemComponentPosition.Izquierda }))
                    {
                        _secondRow = ModelItem.Concept.To<SaleConcept>() != SaleConcept.Repair;
                    }
                    // The Dig subtype overrides the loop result. Did forces the second row off
                    // even when a left back frame was found.
                    if (SystemModel.SubType == SystemSubType.Dig)
                    {
                        ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation ? 5 : 2;
                        _secondRowDoorHeight = ModelItem.Concept.To<SaleConcept>() != SaleConcept.Repair;
                        ModelItem.DoorWidthNeeded = ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                        _secondRow = ModelItem.Concept.To<SaleConcept>() != SaleConcept.Repair;
                    }
                    else if (SystemModel.SubType == SystemSubType.Did)
                    {
                        _secondRow = false;
                    }
                    break;

                case SystemType.Reinforcing:
                    // Index stays 1 for any subtype other than Pim and Pre.
                    ModelItem.Index = 1;
                    if (SystemModel.SubType == SystemSubType.Pim)
                    {
                        ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation ? 6 : 2;
                        _thirdRow = ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                        _secondRowDoorHeight = ModelItem.DoorWidthNeeded = ModelItem.DoorHeightNeeded = true;
                    }
                    else if (SystemModel.SubType == SystemSubType.Pre)
                    {
                        _secondRow = true;
                        ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation ? 7 : 2;
                        // Under Renovation this chain turns on all the sizes and the third and
                        // fourth rows. The next line then forces the door-height row and both door
                        // flags to true, so Pre under Repair still needs door sizes and shows that
                        // row.
                        ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = ModelItem.ExtraHeightNeeded = ModelItem.ExtraWidthNeeded = _fourthRow = _thirdRow = _secondRowDoorHeight = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Renovation;
                        _secondRowDoorHeight = ModelItem.DoorWidthNeeded = ModelItem.DoorHeightNeeded = true;
                    }
                    else if (SystemModel.SubType == SystemSubType.Did)
                    {
                        // Did hides the second row, and Index stays 1.
                        _secondRow = false;
                    }
                    break;
            }
        }

        // Captions are chosen only for a known system, so a missing system leaves the previous
        // captions in place.
        if (SystemModel == null) return;

        // Repair has its own caption table. Every other concept, Renovation included, uses the
        // table in the else branch.
        if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.Repair)
        {
            // Subtypes with no case here, such as DiFija, leave every caption unchanged.
            switch (SystemModel.SubType)
            {
                case SystemSubType.Did:
                case SystemSubType.Dol:
                    _label1 = Loc.Form["Modal_Width"];
                    _label2 = Loc.Form["Modal_Height"];
                    // Uids 38 and 39 reuse the plain width and height captions for the third and
                    // fourth inputs. Every other system shows the extra-size captions there.
                    _label3 = SystemModel.Uid is 38 or 39 ? Loc.Form["Modal_Width"] : Loc.Form["Modal_ExtraWidth"];
                    _label4 = SystemModel.Uid is 38 or 39 ? Loc.Form["Modal_Height"] : Loc.Form["Modal_ExtraHeight"];
                    break;

                case SystemSubType.Dip:
                    // The caption choice for this subtype under Repair is handed to LabelsFix.
                    LabelsFix();
                    break;

                case SystemSubType.DiF:
                    _label1 = Loc.Form["Modal_FixedWidth"];
                    _label2 = Loc.Form["Modal_DoorWidth"];
                    _label3 = Loc.Form["Modal_FixedWidth2"];
                    // Two captions share the total-height text, so the fourth and fifth inputs
                    // have the same label.
                    _label4 = _label5 = Loc.Form["Modal_TotalHeight"];
                    break;

                case SystemSubType.Img:
                    // Three inputs share the total-height caption.
                    _label2 = _label5 = _label6 = Loc.Form["Modal_TotalHeight"];
                    _label3 = Loc.Form["Modal_DoorWidth"];
                    _label1 = Loc.Form["Modal_TotalWidth"];
                    _label4 = Loc.Form["Modal_TapeWidth"];
                    // Uid 50 gives the third input the tape-width caption in place of the
                    // door-width one.
                    if (SystemModel.Uid == 50)
                        _label3 = Loc.Form["Modal_TapeWidth"];
                    break;

                case SystemSubType.Did2:
                    LabelsFix();
                    break;

                case SystemSubType.Fol_Img:
                    _label1 = Loc.Form["Modal_TotalWidth"];
                    // Four inputs share the plain height caption across the two chained lines, and
                    // two share the fixed-width one.
                    _label2 = _label6 = Loc.Form["Modal_Height"];
                    _label3 = Loc.Form["Modal_DoorsWidth"];
                    _label4 = _label8 = Loc.Form["Modal_Height"];
                    _label5 = _label7 = Loc.Form["Modal_FixedWidth"];
                    break;

                case SystemSubType.Puff:
                    _label1 = Loc.Form["Modal_DoorWidth"];
                    _label2 = Loc.Form["Modal_DoorHeight"];
                    _label3 = Loc.Form["Modal_DoorWidth2"];
                    _label4 = Loc.Form["Modal_DoorHeight2"];
                    break;

                // Dig, Fol, Pim and Pre also hand their Repair captions to LabelsFix.
                case SystemSubType.Dig:
                    LabelsFix();
                    break;

                case SystemSubType.Mur:
                    _label1 = Loc.Form["Modal_TotalWidth"];
                    _label2 = Loc.Form["Modal_TotalHeight"];
                    _label3 = Loc.Form["Modal_DoorHeight"];
                    _label4 = Loc.Form["Modal_LedgeHeight"];
                    break;

                case SystemSubType.DiMul:
                    // DiMul under Repair uses the total-width caption for both the first and
                    // fourth inputs.
                    _label4 = Loc.Form["Modal_TotalWidth"];
                    _label2 = _label3 = Loc.Form["Modal_DoorHeight"];
                    _label5 = Loc.Form["Modal_LedgeWidth"];
                    _label6 = Loc.Form["Modal_LedgeHeight"];
                    _label1 = Loc.Form["Modal_TotalWidth"];
                    break;

                case SystemSubType.Fol:
                    LabelsFix();
                    break;

                case SystemSubType.Pim:
                    LabelsFix();
                    break;

                case SystemSubType.Pre:
                    LabelsFix();
                    break;
            }
        }
        else
        {
            // Captions for any concept other than Repair. Subtypes without a case here keep their
            // current captions.
            switch (SystemModel.SubType)
            {
                case SystemSubType.Did:
                case SystemSubType.Dol:
                    _label1 = Loc.Form["Modal_Width"];
                    _label2 = Loc.Form["Modal_Height"];
                    // The same Uid 38 and 39 rule as in the Repair table applies here.
                    _label3 = SystemModel.Uid is 38 or 39 ? Loc.Form["Modal_Width"] : Loc.Form["Modal_ExtraWidth"];
                    _label4 = SystemModel.Uid is 38 or 39 ? Loc.Form["Modal_Height"] : Loc.Form["Modal_ExtraHeight"];
                    break;

                // Dip and DiF share the door captions first, then two pairs of fixed-size
                // captions.
                case SystemSubType.Dip:
                case SystemSubType.DiF:
                    _label1 = Loc.Form["Modal_DoorWidth"];
                    _label2 = Loc.Form["Modal_DoorHeight"];
                    _label3 = _label5 = Loc.Form["Modal_FixedWidth"];
                    _label4 = _label6 = Loc.Form["Modal_FixedHeight"];
                    break;

                // Img and Pre hand their non-Repair captions to LabelsFix.
                case SystemSubType.Img:
                    LabelsFix();
                    break;

                // The fixed and door captions for the second unit take positions 5 to 8 in a
                // different order from the first unit.
                case SystemSubType.Did2:
                    _label1 = Loc.Form["Modal_FixedWidth"];
                    _label2 = Loc.Form["Modal_FixedHeight"];
                    _label3 = Loc.Form["Modal_DoorWidth"];
                    _label4 = Loc.Form["Modal_DoorHeight"];
                    _label7 = Loc.Form["Modal_FixedWidth2"];
                    _label6 = Loc.Form["Modal_DoorHeight2"];
                    _label5 = Loc.Form["Modal_DoorWidth2"];
                    _label8 = Loc.Form["Modal_FIxedHeight2"];
                    break;

                case SystemSubType.Fol_Img:
                    _label1 = _label7 = Loc.Form["Modal_FixedWidth"];
                    _label2 = _label8 = Loc.Form["Modal_FixedHeight"];
                    _label3 = _label5 = Loc.Form["Modal_DoorWidth"];
                    _label4 = _label6 = Loc.Form["Modal_DoorHeight"];
                    break;

                case SystemSubType.Puff:
                    _label1 = Loc.Form["Modal_DoorWidth"];
                    _label2 = Loc.Form["Modal_DoorHeight"];
                    _label3 = Loc.Form["Modal_DoorWidth2"];
                    _label4 = Loc.Form["Modal_DoorHeight2"];
                    break;

                case SystemSubType.Dig:
                    // For Dig, the Uid decides whether the door or the fixed part is labelled
                    // first.
                    switch (SystemModel.Uid)
                    {
                        // These four systems list the door width and height before the fixed
                        // sizes.
                        case 34:
                        case 48:
                        case 55:
                        case 70:
                            _label1 = Loc.Form["Modal_DoorWidth"];
                            _label2 = Loc.Form["Modal_DoorHeight"];
                            _label3 = Loc.Form["Modal_FixedWidth"];
                            _label4 = Loc.Form["Modal_FixedHeight"];
                            break;

                        // Every other Dig system lists the fixed sizes first, then the door sizes.
                        default:
                            _label1 = Loc.Form["Modal_FixedWidth"];
                            _label2 = Loc.Form["Modal_FixedHeight"];
                            _label3 = Loc.Form["Modal_DoorWidth"];
                            _label4 = Loc.Form["Modal_DoorHeight"];
                            break;
                    }
                    break;

                // Pim adds ledge captions as the fifth and sixth inputs after the door and fixed
                // pairs.
                case SystemSubType.Pim:
                    _label1 = Loc.Form["Modal_DoorWidth"];
                    _label2 = Loc.Form["Modal_DoorHeight"];
                    _label3 = Loc.Form["Modal_FixedWidth"];
                    _label4 = Loc.Form["Modal_FixedHeight"];
                    _label5 = Loc.Form["Modal_LedgeWidth"];
                    _label6 = Loc.Form["Modal_LedgeHeight"];
                    break;

                case SystemSubType.Pre:
                    LabelsFix();
                    break;

                // Fol fills all eight captions. The second fixed pair comes height first, then
                // width.
                case SystemSubType.Fol:
                    _label1 = Loc.Form["Modal_FixedWidth"];
                    _label2 = Loc.Form["Modal_FixedHeight"];
                    _label3 = Loc.Form["Modal_DoorWidth"];
                    _label4 = Loc.Form["Modal_DoorHeight"];
                    _label5 = Loc.Form["Modal_FixedHeight"];
                    _label6 = Loc.Form["Modal_FixedWidth"];
                    _label7 = Loc.Form["Modal_LedgeWidth"];
                    _label8 = Loc.Form["Modal_LedgeHeight"];
                    break;

                // DiMul repeats the door width and height for the first two pairs, then adds the
                // ledge pair.
                case SystemSubType.DiMul:
                    _label1 = _label3 = Loc.Form["Modal_DoorWidth"];
                    _label2 = _label4 = Loc.Form["Modal_DoorHeight"];
                    _label5 = Loc.Form["Modal_LedgeWidth"];
                    _label6 = Loc.Form["Modal_LedgeHeight"];
                    break;

                // Mur labels the door pair first and the ledge pair second.
                case SystemSubType.Mur:
                    _label1 = Loc.Form["Modal_DoorWidth"];
                    _label2 = Loc.Form["Modal_DoorHeight"];
                    _label3 = Loc.Form["Modal_LedgeWidth"];
                    _label4 = Loc.Form["Modal_LedgeHeight"];
                    break;
            }
        }

    }
}
