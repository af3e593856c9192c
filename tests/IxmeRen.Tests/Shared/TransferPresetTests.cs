/*
 * Compares two transfer presets on search results built by FakeSearchSettings: the exact preset
 * keeps only the correctly spelled result, while the broad preset also keeps a near spelling, and
 * its TransferAccuracy sets how close a match has to be.
 */
using IxmeRen.Shared.Settings.TransferPresets;
using Xunit;

namespace IxmeRen.Tests.Shared;

public class TransferPresetTests
{
    [Fact]
    public async Task BroadPresetKeepsANearMatchThatTheExactPresetDrops()
    {
        var found = new[] { FakeSearchSettings.Song("Bohemian Rapsody", "Queen"), FakeSearchSettings.Song("Bohemian Rhapsody", "Queen") };

        // Only the correctly spelled title survives, returned as "title / artist".
        Assert.Equal(new[] { "Bohemian Rhapsody / Queen" }, await FakeSearchSettings.Sort(new ExactTransferPreset(), found));
        Assert.Equal(2, (await FakeSearchSettings.Sort(new BroadMatchTransferPreset { TransferAccuracy = 65 }, found)).Count);
    }

    [Fact]
    public async Task BroadPresetAccuracyDecidesHowNearAMatchMustBe()
    {
        var found = new[] { FakeSearchSettings.Song("Rhapsody in Blue", "Queen") };

        // At accuracy 10 a title sharing a single word still passes; at 100 it is dropped, so a
        // higher value asks for a closer match.
        Assert.Single(await FakeSearchSettings.Sort(new BroadMatchTransferPreset { TransferAccuracy = 10 }, found));
        Assert.Empty(await FakeSearchSettings.Sort(new BroadMatchTransferPreset { TransferAccuracy = 100 }, found));
    }
}
