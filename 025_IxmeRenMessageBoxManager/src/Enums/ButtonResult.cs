/*
 * Enumerates button outcomes; None is zero and the rest are numbered upward by one from Ok.
 */
using System;

namespace IxmeRen.MessageBoxManager.Enums;

[Flags]
public enum ButtonResult
{
    None,
    Ok,
    Yes,
    No,
    Abort,
    Cancel,
    ShowReport,
    LogIn,
    EnjoyNoLimitations,
    UpgradeToUltimatePlan,
    SuggestIxmeRenImprovement,
    Open
}
