/*
 * Enumerates the component kinds a system can draw. No member has an explicit value, so they count
 * from 0 in declaration order: Clip is 0, ClipV 1, Handle 2, and so on. Inserting or moving a
 * member changes the value of every member after it.
 */
namespace TelriRo.Core.Support.Enums;

/// <summary>
/// The hardware a system component draws (clips, handles, hinges, pivots, trolleys, ...).
/// </summary>
public enum SystemComponentType
{
    Clip,
    ClipV,
    Handle,
    HandleCenter,
    HandleHole,
    Hinge,
    HydraulicPivot1,
    HydraulicPivot1Extra,
    HydraulicPivot2,
    Perforation,
    PerforationOffset,
    Trolley,
    TrolleyHuatulco,
    HandleButterfly,
    AluminumBackFrame,
    AluminumBackFrameHorizontal,
    AluminumBackFrameSideRightSides,
    Bubble,
    DOOR_TYPE,
    FIXED,
    FixedAluminumMullionVertical,
    Greek_Border,
    Half_Mobile_Arch,
    LEDGE,
    Mobile_Arch,
    Picket_Fence,
    Routped_Wall,
    SELECTABLE_DOOR_HEIGHT,
    Side_Bubble,
    SmallArch,
    SmallWall,
    Triple_Arch,
    Wall,
    Wall_DoorA,
    Wall_DoorB,
    Wall_DoorC,
    Division,
    Hole,
    K,
    Table
}
