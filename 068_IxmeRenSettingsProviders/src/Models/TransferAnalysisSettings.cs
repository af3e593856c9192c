/*
 * Holds one decimal criterion that SettingsProvider reads from an embedded JSON resource.
 */
namespace IxmeRen.SettingsProviders.Models;

public class TransferAnalysisSettings {

    public decimal AcceptanceCriteria { get; set; }

}
