/*
 * Lists button sets as bit flags; each basic set has its own power-of-two bit, so the composite
 * sets below are formed with bitwise OR.
 */
using System;

namespace IxmeRen.MessageBoxManager.Enums;

[Flags]
public enum ButtonEnum
{
    RightOk = 1,
    CenterOk = 2,
    Cancel = 4,
    YesNo = 8,
    Abort = 16,
    ShowReport = 32,
    LogIn = 64,
    CenterEnjoyNoLimitations = 128,
    CenterUpgradeToUltimatePlan = 256,
    SuggestIxmeRenImprovement = 512,
    RightPurpleOk = 1024,
    Open = 2048,
    //Other
    OkCancel = RightOk | Cancel,
    OkAbort = RightOk | Abort,
    OkOpen = RightOk | Open,
    ShowReportOk = ShowReport | RightOk,
    YesNoCancel = YesNo | Cancel,
    YesNoAbort = YesNo | Abort,
    LogInCancel = Cancel | LogIn
}
