/*
 * Exposes one shared two-element button array, built once by the static constructor before first
 * use.
 */
using IxmeRen.MessageBoxManager.Enums;

namespace IxmeRen.MessageBoxManager;

public static class MessageBoxButtons
{
	public static readonly ButtonEnum[] UpgradeToUltimateButtons;

	static MessageBoxButtons()
	{
		UpgradeToUltimateButtons = new ButtonEnum[2] { ButtonEnum.CenterUpgradeToUltimatePlan, ButtonEnum.RightPurpleOk };
	}
}
