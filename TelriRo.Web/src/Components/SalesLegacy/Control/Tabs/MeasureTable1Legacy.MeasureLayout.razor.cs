/*
 * Sets up the measurement table for one sale item. It uses the item's system model (type, subtype,
 * Uid and components) and the sale concept to decide which measurements are required, which extra
 * table rows show, a layout index, and the caption of each input. Labels is the single entry
 * point. It writes its results into ModelItem's Index, MeasureType and *Needed flags, and into
 * this partial class's row fields and _label1 to _label8. It works in two phases: a switch on
 * system type and subtype sets the flags and Index, then a switch on subtype picks caption texts
 * from Loc.Form, with a separate branch for the Custom concept. Several caption cases hand off to
 * LabelsFix instead of assigning texts here.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Support.Components.Base;
using Microsoft.AspNetCore.Components;

namespace TelriRo.Web.Components.SalesLegacy.Control.Tabs
{
    public partial class MeasureTable1Legacy
    {

        /// <summary>
        /// Only _secondRowDoorHeight, MeasureTypeNeeded and MeasureType are reset on every call.
        /// _secondRow, _thirdRow, _fourthRow, the other *Needed flags, Index for some subtypes, and
        /// any label that a branch does not assign all keep their earlier values. So the result
        /// depends on what was there before as well as on the current model and concept.
        /// </summary>
        private void Labels()
        {
            // With no item or no system model, the method returns without touching any flag, index
            // or label.
            if(ModelItem != null && ModelItem.SystemModel != null)
            {
                // MeasureTypeNeeded is false only for the Uids listed here and true for every
                // other Uid. For example, Uid 32 is not listed, so a measure type is needed for
                // it.
                ModelItem.MeasureTypeNeeded = !(ModelItem.SystemModel.Uid == 24 || ModelItem.SystemModel.Uid == 25 || ModelItem.SystemModel.Uid == 26 || ModelItem.SystemModel.Uid == 27 ||
                   ModelItem.SystemModel.Uid == 28 || ModelItem.SystemModel.Uid == 29 || ModelItem.SystemModel.Uid == 30 || ModelItem.SystemModel.Uid == 31 ||
                   ModelItem.SystemModel.Uid == 33 || ModelItem.SystemModel.Uid == 34 || ModelItem.SystemModel.Uid == 35 ||
                   ModelItem.SystemModel.Uid == 36 || ModelItem.SystemModel.Uid == 37 || ModelItem.SystemModel.Uid == 38 ||
                   ModelItem.SystemModel.Uid == 52 || ModelItem.SystemModel.Uid == 58 ||
                   ModelItem.SystemModel.Uid == 62 || ModelItem.SystemModel.Uid == 63 || ModelItem.SystemModel.Uid == 64);

                // Needed maps to 0 and not needed maps to 1. Uid 24 gives MeasureTypeNeeded false
                // and therefore MeasureType 1.
                ModelItem.MeasureType = ModelItem.MeasureTypeNeeded ? 0 : 1;

                // This is the default for every path. Branches below may lower it, and some raise
                // it again after checking components.
                _secondRowDoorHeight = true;


                // Most rules below hinge on whether the concept is Vinyl. A ternary "Vinyl ? a :
                // b" yields b for Custom and for any other concept alike. A system type without a
                // case leaves Index and the *Needed flags as they were.
                switch (ModelItem.SystemModel.Type)
                {
                    case Core.Support.Enums.SystemType.vc:
                        switch (ModelItem.SystemModel.SubType)
                        {
                            case Core.Support.Enums.SystemSubType.Herraje:
                            case Core.Support.Enums.SystemSubType.Concha:
                            case Core.Support.Enums.SystemSubType.Dove:
                                // These three subtypes use layout index 1 and keep the second rows
                                // visible unless a component below hides them.
                                ModelItem.Index = 1;
                                // One top Table or any K component is enough to hide both the
                                // second row and its door-height cell. Nothing in this loop turns
                                // them back on, so the order of components does not matter here.
                                foreach(var comp in ModelItem.SystemModel.Components)
                                {
                                    if(comp.Type == Core.Support.Enums.SystemComponentType.Table && comp.Position == Core.Support.Enums.SystemComponentPosition.TOP)
                                    {
                                        _secondRowDoorHeight = _secondRow = false;
                                    }
                                    else if (comp.Type == Core.Support.Enums.SystemComponentType.K)
                                    {
                                        _secondRowDoorHeight = _secondRow = false;
                                    }
                                }
                                break;
                            case Core.Support.Enums.SystemSubType.RueK:
                            case Core.Support.Enums.SystemSubType.BothK:
                                ModelItem.DoorWidthNeeded = true;
                                // The trailing 0 is never reached, because only RueK and BothK
                                // enter this case. Worked values: RueK with Vinyl gives 5, BothK
                                // with Vinyl gives 6, and either one with a non-Vinyl concept
                                // gives 2. The component loop below may still change the result.
                                ModelItem.Index = ModelItem.SystemModel.SubType == Core.Support.Enums.SystemSubType.RueK ? (ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 5 : 2) : ModelItem.SystemModel.SubType == Core.Support.Enums.SystemSubType.BothK ? ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 6 : 2 : 0;
                                ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                                // Overall width and height are asked for only with BothK under
                                // Vinyl. RueK, or any non-Vinyl concept, sets both to false.
                                ModelItem.HeightNeeded = ModelItem.WidthNeeded = ModelItem.SystemModel.SubType == Core.Support.Enums.SystemSubType.BothK && ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                                // Only the combination of RueK and the Custom concept hides the
                                // door-height cell here. BothK keeps it for every concept.
                                _secondRowDoorHeight = ModelItem.SystemModel.SubType != Core.Support.Enums.SystemSubType.RueK || ModelItem.Concept.To<SaleConcept>() != SaleConcept.Custom;
                                _thirdRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl && ModelItem.SystemModel.SubType == Core.Support.Enums.SystemSubType.BothK;

                                // Each matching component overwrites Index and the door-height
                                // flag, so the last match in the list wins. Example with Vinyl and
                                // components ordered [top Division, middle Division]: Index goes
                                // to 4, then 5, and ends at 5. In the reverse order it ends at 4.
                                foreach (var comp in ModelItem.SystemModel.Components)
                                {
                                    if (comp.Type == Core.Support.Enums.SystemComponentType.Table && comp.Position == Core.Support.Enums.SystemComponentPosition.TOP)
                                    {
                                        // A top Table always shows the door-height cell, even for
                                        // Custom, unlike the Division cases below.
                                        _secondRowDoorHeight = true;
                                        ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 4 : 8;
                                    }
                                    else if (comp.Type == Core.Support.Enums.SystemComponentType.Division && comp.Position == Core.Support.Enums.SystemComponentPosition.TOP)
                                    {
                                        _secondRowDoorHeight = ModelItem.Concept.To<SaleConcept>() != SaleConcept.Custom;
                                        ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 4 : 8;
                                    }
                                    else if (comp.Type == Core.Support.Enums.SystemComponentType.Division && comp.Position == Core.Support.Enums.SystemComponentPosition.MIDDLE && ModelItem.SystemModel.Uid != 27)
                                    {
                                        // The middle Division rule is skipped for Uid 27, so that
                                        // model keeps whatever the earlier rules produced.
                                        _secondRowDoorHeight = ModelItem.Concept.To<SaleConcept>() != SaleConcept.Custom;
                                        ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 5 : 2;
                                    }

                                }
                                // These Uid overrides run after the component loop, so they win
                                // over it. Uid 35 always shows the door-height cell, and Uid 37
                                // always gets 5 for Vinyl or 2 otherwise, whatever its components
                                // are.
                                if(ModelItem.SystemModel.Uid == 35)
                                {
                                    _secondRowDoorHeight = true;
                                }
                                if(ModelItem.SystemModel.Uid == 37)
                                {
                                    ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 5 : 2;  
                                }
                                break;
                            case Core.Support.Enums.SystemSubType.RueTransom:
                                ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 6 : 3;
                                // The next assignment replaces the two door flags. The net result:
                                // Vinyl asks for width and height but not door width or door
                                // height. Custom asks for door width and door height but not width
                                // or height. Any other concept asks for none of the four. Index is
                                // 6 for Vinyl and 3 otherwise.
                                ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorWidthNeeded = ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                                ModelItem.DoorWidthNeeded = ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Custom;
                                _thirdRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                                break;
                            case Core.Support.Enums.SystemSubType.TableTransom:
                                // For this subtype the third row and door width are on for every
                                // concept. The fourth row and the extra measurements appear only
                                // under Vinyl. Index is 7 for Vinyl and 4 otherwise.
                                _thirdRow = ModelItem.DoorWidthNeeded = true;
                                ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 7 : 4;
                                ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = ModelItem.ExtraWidthNeeded = ModelItem.ExtraHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                                _fourthRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                                break;
                            case Core.Support.Enums.SystemSubType.Table:
                                ModelItem.DoorWidthNeeded = true;
                                // Table uses 6 for Vinyl and 10 for every other concept.
                                ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 6 : 10;
                                ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                                _thirdRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                                break;
                            case Core.Support.Enums.SystemSubType.Ledge:
                                ModelItem.DoorWidthNeeded = true;
                                ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                                // As with RueK, a Custom concept hides the door-height cell, while
                                // Vinyl and other concepts show it.
                                _secondRowDoorHeight = ModelItem.Concept.To<SaleConcept>() != SaleConcept.Custom;
                                ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 5 : 2;
                                break;
                            case Core.Support.Enums.SystemSubType.Both:
                                ModelItem.DoorHeightNeeded = ModelItem.DoorWidthNeeded = true;
                                ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 7 : 2;
                                // The chained assignment gives all six targets the same value,
                                // which is true only under Vinyl. Door width and door height stay
                                // required for every concept.
                                _thirdRow = _fourthRow = ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.ExtraHeightNeeded = ModelItem.ExtraWidthNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                                break;
                            case Core.Support.Enums.SystemSubType.BothTransom:
                                _fourthRow = _thirdRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                                ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = ModelItem.ExtraWidthNeeded = ModelItem.ExtraHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                                // This comes after the Vinyl-only assignment, so DoorHeightNeeded
                                // ends true for every concept, and door width is required too.
                                ModelItem.DoorHeightNeeded = ModelItem.DoorWidthNeeded = true;
                                ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 7 : 2;
                                break;
                            case Core.Support.Enums.SystemSubType.LedgeTransom:
                                ModelItem.DoorWidthNeeded = true;
                                // Door width is required for every concept. The third row, width,
                                // height and door height depend on Vinyl, and only Custom hides
                                // the door-height cell.
                                _thirdRow = ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                                _secondRowDoorHeight = ModelItem.Concept.To<SaleConcept>() != SaleConcept.Custom;
                                ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 6 : 2;
                                break;
                            case Core.Support.Enums.SystemSubType.TableBreaker:
                                _fourthRow = _thirdRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                                ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = ModelItem.ExtraHeightNeeded = ModelItem.ExtraWidthNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                                ModelItem.DoorWidthNeeded = true;
                                ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 7 : 2;
                                // Every iteration writes the same value, so the loop matters only
                                // through whether at least one top Division exists. With none, the
                                // door-height cell keeps its default of true.
                                foreach (var comp in ModelItem.SystemModel.Components.Where(i => i.Type == Core.Support.Enums.SystemComponentType.Division && i.Position == Core.Support.Enums.SystemComponentPosition.TOP))
                                {
                                    _secondRowDoorHeight = ModelItem.Concept.To<SaleConcept>() != SaleConcept.Custom;
                                }
                                break;
                            case Core.Support.Enums.SystemSubType.Cover:
                                _thirdRow = ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                                // DoorHeightNeeded is first set from the Vinyl test and then
                                // forced to true here. So Cover requires door height and door
                                // width for every concept and always shows the door-height cell.
                                ModelItem.DoorWidthNeeded = _secondRowDoorHeight = ModelItem.DoorHeightNeeded = true;
                                ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 6 : 2;
                                break;
                        }
                        break;
                    case Core.Support.Enums.SystemType.SD:
                        // Index and _secondRow are each assigned twice in this case, and the later
                        // assignment is the one that stays. Net effect: Index is 6 only for Vinyl
                        // with BothK and 2 otherwise, so Vinyl with RueK ends at 2, not 5. The
                        // second row shows only under Vinyl.
                        _secondRowDoorHeight = ModelItem.SystemModel.SubType != Core.Support.Enums.SystemSubType.RueK || ModelItem.Concept.To<SaleConcept>() != SaleConcept.Custom;
                        _secondRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl || ModelItem.SystemModel.SubType != Core.Support.Enums.SystemSubType.RueK;
                        ModelItem.DoorHeightNeeded = ModelItem.DoorWidthNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                        ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 5 : 2;
                        ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl && ModelItem.SystemModel.SubType == Core.Support.Enums.SystemSubType.BothK ? 6 : 2;
                        _thirdRow = ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl && ModelItem.SystemModel.SubType == Core.Support.Enums.SystemSubType.BothK;
                        _secondRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                        break;
                    // Casing starts at index 1. RueK and Mullion apply the same rules, and every
                    // other subtype hides the second row and keeps index 1.
                    case Core.Support.Enums.SystemType.Casing:
                        ModelItem.Index = 1;
                        switch (ModelItem.SystemModel.SubType)
                        {
                            case Core.Support.Enums.SystemSubType.RueK:
                                ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 5 : 2;
                                // Custom hides the second row, while Vinyl and other concepts show
                                // it. Door width and door height are required only under Vinyl.
                                _secondRow = ModelItem.Concept.To<SaleConcept>() != SaleConcept.Custom;
                                ModelItem.DoorWidthNeeded = ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                                break;
                            case Core.Support.Enums.SystemSubType.Mullion:
                                ModelItem.DoorHeightNeeded = ModelItem.DoorWidthNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                                ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 5 : 2;
                                _secondRow = ModelItem.Concept.To<SaleConcept>() != SaleConcept.Custom;
                                break;
                            default:
                                _secondRow = false;
                                break;
                        }
                        break;
                    case Core.Support.Enums.SystemType.Decking:
                        // These are the base Decking rules, which the TableTransom and RueTransom
                        // branches below partly override.
                        ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 5 : 2;
                        ModelItem.DoorHeightNeeded = ModelItem.DoorWidthNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                        _secondRow = ModelItem.Concept.To<SaleConcept>() != SaleConcept.Custom;
                        if (ModelItem.SystemModel.SubType == Core.Support.Enums.SystemSubType.TableTransom)
                        {
                            // TableTransom always shows the second row, even for Custom. Index is
                            // 7 for Vinyl and 8 otherwise; for example, Custom gives 8 with rows
                            // three and four hidden.
                            _secondRow = true;
                            _fourthRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 7 : 8;
                            ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = ModelItem.ExtraHeightNeeded = ModelItem.ExtraWidthNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                            // ExtraWidthNeeded receives the same Vinyl value again, and the third
                            // row follows it.
                            _thirdRow = ModelItem.ExtraWidthNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                        }
                        else if (ModelItem.SystemModel.SubType == Core.Support.Enums.SystemSubType.RueTransom)
                        {
                            _thirdRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                            // RueTransom uses index 6 for Vinyl and 9 otherwise. Door width and
                            // the second row are required for every concept, while the door-height
                            // cell here depends on Vinyl rather than on Custom.
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 6 : 9;
                            _secondRow = ModelItem.DoorWidthNeeded = true;
                            _secondRowDoorHeight = ModelItem.HeightNeeded = ModelItem.WidthNeeded = ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                        }
                        break;

                    // Covers and Window share one branch. Outside Mullion it does not touch
                    // DoorWidthNeeded, so that flag keeps its previous value, unlike in the Door
                    // case below.
                    case Core.Support.Enums.SystemType.Covers:
                    case Core.Support.Enums.SystemType.Window:
                        if (ModelItem.SystemModel.SubType == Core.Support.Enums.SystemSubType.Mullion)
                        {
                            // For Mullion, door width and door height are required only under
                            // Vinyl, the index is 5 for Vinyl or 2 otherwise, and the second row
                            // is hidden for Custom.
                            ModelItem.DoorHeightNeeded = ModelItem.DoorWidthNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 5 : 2;
                            _secondRow = ModelItem.Concept.To<SaleConcept>() != SaleConcept.Custom;
                        }
                        else
                        {
                            // Every non-Mullion subtype lands here. Rows three and four and all
                            // the size flags follow Vinyl, and the index is 7 for Vinyl or 8
                            // otherwise.
                            _fourthRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 7 : 8;
                            _thirdRow = ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = ModelItem.ExtraHeightNeeded = ModelItem.ExtraWidthNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                        }
                        break;
                    // Same layout as Covers and Window, except that the non-Mullion branch also
                    // sets DoorWidthNeeded from the Vinyl test.
                    case Core.Support.Enums.SystemType.Door:
                        if (ModelItem.SystemModel.SubType == Core.Support.Enums.SystemSubType.Mullion)
                        {
                            ModelItem.DoorHeightNeeded = ModelItem.DoorWidthNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 5 : 2;
                            _secondRow = ModelItem.Concept.To<SaleConcept>() != SaleConcept.Custom;
                        }
                        else
                        {
                            _fourthRow = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 7 : 8;
                            _thirdRow = ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = ModelItem.DoorWidthNeeded = ModelItem.ExtraHeightNeeded = ModelItem.ExtraWidthNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                        }
                        break;
                    case Core.Support.Enums.SystemType.Custom:
                        // The Custom system type defaults to index 1. Only Cover and BothTransom
                        // change the index, and Herraje only hides the second row.
                        ModelItem.Index = 1;
                        switch (ModelItem.SystemModel.SubType)
                        {
                            case Core.Support.Enums.SystemSubType.Cover:
                                _thirdRow = ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                                // Same rules as the Cover subtype under vc: the Vinyl-only
                                // DoorHeightNeeded is overridden with true.
                                ModelItem.DoorWidthNeeded = _secondRowDoorHeight = ModelItem.DoorHeightNeeded = true;
                                ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 6 : 2;
                                break;
                            case Core.Support.Enums.SystemSubType.BothTransom:
                                _secondRow = true;
                                ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 7 : 2;
                                _fourthRow = _thirdRow = _secondRowDoorHeight  = ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = ModelItem.ExtraWidthNeeded = ModelItem.ExtraHeightNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                                // These flags are forced after the Vinyl-only chain, so door
                                // width, door height and the door-height cell end true for every
                                // concept. Rows three and four and the extra sizes stay
                                // Vinyl-only.
                                ModelItem.DoorWidthNeeded = ModelItem.DoorHeightNeeded = _secondRowDoorHeight = true;
                                break;
                            case Core.Support.Enums.SystemSubType.Herraje:
                                _secondRow = false;
                                break;
                        }
                        break;
                    case Core.Support.Enums.SystemType.Marco:
                        ModelItem.Index = 1;
                        // Each top Hole component sets the same value, so the effect depends only
                        // on whether one exists. For RueK, the branch below then sets _secondRow
                        // again regardless.
                        ModelItem.SystemModel.Components.Where(i => i.Type == Core.Support.Enums.SystemComponentType.Hole && i.Position == Core.Support.Enums.SystemComponentPosition.TOP).ToList().ForEach(j =>
                        {
                          _secondRow = ModelItem.Concept.To<SaleConcept>() != SaleConcept.Custom;
                        }
                        );
                        // RueK switches the index to 5 for Vinyl or 2 otherwise, and hides the
                        // second row and the door-height cell for Custom. Herraje hides the second
                        // row.
                        if (ModelItem.SystemModel.SubType == Core.Support.Enums.SystemSubType.RueK)
                        {
                            ModelItem.Index = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl ? 5 : 2;
                            _secondRowDoorHeight = ModelItem.Concept.To<SaleConcept>() != SaleConcept.Custom;
                            ModelItem.DoorHeightNeeded = ModelItem.DoorWidthNeeded = ModelItem.Concept.To<SaleConcept>() == SaleConcept.Vinyl;
                            _secondRow = ModelItem.Concept.To<SaleConcept>() != SaleConcept.Custom;
                        }
                        else if (ModelItem.SystemModel.SubType == Core.Support.Enums.SystemSubType.Herraje)
                        {
                            _secondRow = false;
                        }
                        break;

                }

                // The Custom concept gets its own caption set and returns early, so the standard
                // caption switch after this block never runs for it. In both switches, a subtype
                // without a case (Dove, for example) and any label that a case does not assign
                // keep their earlier text.
                if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.Custom)
                {
                    switch (ModelItem.SystemModel.SubType)
                    {
                        case Core.Support.Enums.SystemSubType.Herraje:
                        case Core.Support.Enums.SystemSubType.Concha:
                            _label1 = Loc.Form["Modal_Width"]; _label2 = Loc.Form["Modal_Height"];
                            // Uids 38 and 39 repeat the width and height captions on the second
                            // pair instead of using the extra-size captions.
                            if(ModelItem.SystemModel.Uid == 38 || ModelItem.SystemModel.Uid == 39)
                            {
                                _label3 = Loc.Form["Modal_Width"]; _label4 = Loc.Form["Modal_Height"];

                            }
                            else
                            {
                                _label3 = Loc.Form["Modal_ExtraWidth"]; _label4 = Loc.Form["Modal_ExtraHeight"];
                            }
                            break;
                        case Core.Support.Enums.SystemSubType.BothK:
                            // Captions for this subtype come from LabelsFix rather than from this
                            // switch.
                            LabelsFix();
                            break;
                        case Core.Support.Enums.SystemSubType.Table:
                            // Labels 4 and 5 share the total-height caption.
                            _label1 = Loc.Form["Modal_FixedWidth"]; _label2 = Loc.Form["Modal_DoorWidth"];
                            _label3 = Loc.Form["Modal_FixedWidth2"]; _label4 = _label5 = Loc.Form["Modal_TotalHeight"];
                            break;
                        case Core.Support.Enums.SystemSubType.RueTransom:
                            _label2 = _label5 = _label6 = Loc.Form["Modal_TotalHeight"]; _label3 = Loc.Form["Modal_DoorWidth"];
                            _label1 = Loc.Form["Modal_TotalWidth"]; _label4 = Loc.Form["Modal_TapeWidth"];
                            // For Uid 50 the third label shows tape width, so labels 3 and 4 both
                            // carry that caption.
                            if (ModelItem.SystemModel.Uid == 50)
                                _label3 = Loc.Form["Modal_TapeWidth"];
                            break;
                        case Core.Support.Enums.SystemSubType.TableTransom:
                            LabelsFix();
                            break;
                        case Core.Support.Enums.SystemSubType.TableBreaker:
                            // Labels 2, 4, 6 and 8 all read height, and labels 5 and 7 both read
                            // fixed width.
                            _label1 = Loc.Form["Modal_TotalWidth"]; _label2 = _label6 = Loc.Form["Modal_Height"];
                            _label3 = Loc.Form["Modal_DoorsWidth"];
                            _label4 = _label8 = Loc.Form["Modal_Height"]; _label5 = _label7 = Loc.Form["Modal_FixedWidth"];
                            break;
                        case Core.Support.Enums.SystemSubType.Mullion:
                            _label1 = Loc.Form["Modal_DoorWidth"]; _label2 = Loc.Form["Modal_DoorHeight"];
                            _label3 = Loc.Form["Modal_DoorWidth2"]; _label4 = Loc.Form["Modal_DoorHeight2"];
                            break;
                        case Core.Support.Enums.SystemSubType.RueK:
                            LabelsFix();
                            break;
                        case Core.Support.Enums.SystemSubType.Ledge:
                            _label1 = Loc.Form["Modal_TotalWidth"]; _label2 = Loc.Form["Modal_TotalHeight"];
                            _label3 = Loc.Form["Modal_DoorHeight"]; _label4 = Loc.Form["Modal_LedgeHeight"];
                            break;
                        case Core.Support.Enums.SystemSubType.LedgeTransom:
                            // Labels 1 and 4 both carry total width, and labels 2 and 3 both carry
                            // door height.
                            _label4 = Loc.Form["Modal_TotalWidth"]; _label2 = _label3 = Loc.Form["Modal_DoorHeight"];
                            _label5 = Loc.Form["Modal_LedgeWidth"]; _label6 = Loc.Form["Modal_LedgeHeight"]; _label1 = Loc.Form["Modal_TotalWidth"];
                            break;
                        case Core.Support.Enums.SystemSubType.Both:
                            LabelsFix();
                            break;
                        case Core.Support.Enums.SystemSubType.Cover:
                            LabelsFix();
                            break;
                        case Core.Support.Enums.SystemSubType.BothTransom:
                            LabelsFix();
                            break;
                    }
                    return;
                }

                // This is the standard caption set, used for Vinyl and for every concept other
                // than Custom.
                switch (ModelItem.SystemModel.SubType)
                {
                    case Core.Support.Enums.SystemSubType.Herraje:
                    case Core.Support.Enums.SystemSubType.Concha:
                        _label1 = Loc.Form["Modal_Width"]; _label2 = Loc.Form["Modal_Height"];
                        // Same Uid 38 and 39 rule as in the Custom branch.
                        if (ModelItem.SystemModel.Uid == 38 || ModelItem.SystemModel.Uid == 39)
                        {
                            _label3 = Loc.Form["Modal_Width"]; _label4 = Loc.Form["Modal_Height"];

                        }
                        else
                        {
                            _label3 = Loc.Form["Modal_ExtraWidth"]; _label4 = Loc.Form["Modal_ExtraHeight"];
                        }
                        
                        break;
                    case Core.Support.Enums.SystemSubType.BothK:
                    case Core.Support.Enums.SystemSubType.Table:
                        // BothK and Table share these captions. Labels 5 and 6 repeat the fixed
                        // width and height of labels 3 and 4.
                        _label1 = Loc.Form["Modal_DoorWidth"]; _label2 = Loc.Form["Modal_DoorHeight"];
                        _label3 = _label5 = Loc.Form["Modal_FixedWidth"]; _label4 = _label6 = Loc.Form["Modal_FixedHeight"];
                        
                        break;
                    case Core.Support.Enums.SystemSubType.RueTransom:
                        LabelsFix();
                        break;
                    case Core.Support.Enums.SystemSubType.TableTransom:
                        // The captions are assigned out of numeric order. The second door pair
                        // goes to labels 5 and 6 and the second fixed pair to labels 7 and 8, with
                        // label 8 read from its key exactly as written.
                        _label1 = Loc.Form["Modal_FixedWidth"]; _label2 = Loc.Form["Modal_FixedHeight"];
                        _label3 = Loc.Form["Modal_DoorWidth"]; _label4 = Loc.Form["Modal_DoorHeight"];
                        _label7 = Loc.Form["Modal_FixedWidth2"]; _label6 = Loc.Form["Modal_DoorHeight2"];
                        _label5 = Loc.Form["Modal_DoorWidth2"]; _label8 = Loc.Form["Modal_FIxedHeight2"];
                        break;
                    case Core.Support.Enums.SystemSubType.TableBreaker:
                        // Fixed captions sit on labels 1, 2, 7 and 8, and door captions on labels
                        // 3 to 6.
                        _label1 = _label7 = Loc.Form["Modal_FixedWidth"]; _label2 = _label8 = Loc.Form["Modal_FixedHeight"];
                        _label3 = _label5 = Loc.Form["Modal_DoorWidth"]; _label4 = _label6 = Loc.Form["Modal_DoorHeight"];
                        break;
                    case Core.Support.Enums.SystemSubType.Mullion:
                        _label1 = Loc.Form["Modal_DoorWidth"]; _label2 = Loc.Form["Modal_DoorHeight"];
                        _label3 = Loc.Form["Modal_DoorWidth2"]; _label4 = Loc.Form["Modal_DoorHeight2"];
                        break;
                    case Core.Support.Enums.SystemSubType.RueK:
                        // For Uids 34, 48, 55 and 70 the door pair comes first. All other RueK
                        // models list the fixed pair first.
                        if(ModelItem.SystemModel.Uid == 34 || ModelItem.SystemModel.Uid == 48 || ModelItem.SystemModel.Uid == 55 || ModelItem.SystemModel.Uid == 70)
                        {
                            _label1 = Loc.Form["Modal_DoorWidth"]; _label2 = Loc.Form["Modal_DoorHeight"];
                            _label3 = Loc.Form["Modal_FixedWidth"]; _label4 = Loc.Form["Modal_FixedHeight"];
                        }
                        else
                        {
                            _label1 = Loc.Form["Modal_FixedWidth"]; _label2 = Loc.Form["Modal_FixedHeight"];
                            _label3 = Loc.Form["Modal_DoorWidth"]; _label4 = Loc.Form["Modal_DoorHeight"];
                        }
                            
                        break;
                    case Core.Support.Enums.SystemSubType.Cover:
                        // Three pairs in order: door, fixed, then ledge.
                        _label1 = Loc.Form["Modal_DoorWidth"]; _label2 = Loc.Form["Modal_DoorHeight"];
                        _label3 = Loc.Form["Modal_FixedWidth"]; _label4 = Loc.Form["Modal_FixedHeight"];
                        _label5 = Loc.Form["Modal_LedgeWidth"]; _label6 = Loc.Form["Modal_LedgeHeight"];
                        break;
                    case Core.Support.Enums.SystemSubType.BothTransom:
                        LabelsFix();
                        break;
                    case Core.Support.Enums.SystemSubType.Both:
                        // Labels 5 and 6 hold fixed height then fixed width, the reverse of labels
                        // 1 and 2.
                        _label1 = Loc.Form["Modal_FixedWidth"]; _label2 = Loc.Form["Modal_FixedHeight"];
                        _label3 = Loc.Form["Modal_DoorWidth"]; _label4 = Loc.Form["Modal_DoorHeight"];
                        _label5 = Loc.Form["Modal_FixedHeight"]; _label6 = Loc.Form["Modal_FixedWidth"];
                        _label7 = Loc.Form["Modal_LedgeWidth"]; _label8 = Loc.Form["Modal_LedgeHeight"];
                        break;
                    case Core.Support.Enums.SystemSubType.Ledge:
                        _label1 = Loc.Form["Modal_DoorWidth"]; _label2 = Loc.Form["Modal_DoorHeight"];
                        _label3 = Loc.Form["Modal_LedgeWidth"]; _label4 = Loc.Form["Modal_LedgeHeight"];
                        break;
                    case Core.Support.Enums.SystemSubType.LedgeTransom:
                        // Labels 1 and 3 both show door width, and labels 2 and 4 both show door
                        // height.
                        _label1 = _label3 = Loc.Form["Modal_DoorWidth"]; _label2 = _label4 = Loc.Form["Modal_DoorHeight"];
                        _label5 = Loc.Form["Modal_LedgeWidth"]; _label6 = Loc.Form["Modal_LedgeHeight"];
                        break;
                }
            }


        }
    }
}
