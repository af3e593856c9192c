/*
 * Tests the statistics tab, the quiz's scoring and the global search over FileSectionViewModel
 * sections filled from text imported inside a temp folder. ImportedAsync builds a section whose
 * playlist and track lists are JSON files in that folder, writes the given text to a file and
 * imports it with the given reader; the tests then read the section through
 * StatsSectionTabViewModel or GlobalSearchViewModel. The quiz runs on a HistoricalScheduler, so
 * its question timer moves only when the test advances virtual time. The constructor points
 * IxmeRenLogin.AppLocalFolder at the temp folder, and Dispose restores it and deletes the folder.
 */
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Text;
using IxmeRen.Abstractions.FileTypes;
using IxmeRen.ViewModels.Api;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.QuizeModels;
using IxmeRen.ViewModels.Services.MusicServices.Files;
using IxmeRen.ViewModels.ViewModels.PageViewModels;
using IxmeRen.ViewModels.ViewModels.SectionViewModels;
using IxmeRen.ViewModels.ViewModels.TabViewModels;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;
using Xunit;

namespace IxmeRen.Tests.Stats;

/// <summary>
/// The statistics of a section, the quiz's scoring and the global search, over file sections whose lists and imported
/// files are in a temp folder (the program's folder too).
/// </summary>
public class StatsTests : IDisposable
{
    private readonly string _folder = Directory.CreateTempSubdirectory("ixmeren-stats").FullName;
    /// <summary>
    /// Captured before the constructor body replaces it, so Dispose can restore it.
    /// </summary>
    private readonly string _appFolder = IxmeRenLogin.AppLocalFolder;

    public StatsTests()
    {
        IxmeRenLogin.AppLocalFolder = _folder;
    }

    public void Dispose()
    {
        IxmeRenLogin.AppLocalFolder = _appFolder;
        Directory.Delete(_folder, true);
    }

    private async Task<FileSectionViewModel> ImportedAsync(string name, Func<string, Encoding, Task<ImportedContent>> reader,
        string file, string text)
    {
        // The name serves as section title, file type name and prefix of the list files, so two
        // sections in one test need different names to keep their lists apart.
        var section = new FileSectionViewModel(name, new IxmeRenFileType(name, new[] { "csv", "txt" }), "Import", reader,
            (MediaItemKind.Playlists, Path.Combine(_folder, name + "Playlists.json")),
            (MediaItemKind.Tracks, Path.Combine(_folder, name + "Tracks.json")));
        var path = Path.Combine(_folder, file);
        await File.WriteAllTextAsync(path, text);
        // The import has to succeed; otherwise the tests would go on with an empty section.
        Assert.True(await section.ImportFileAsync(path));
        return section;
    }

    [Fact]
    public async Task SectionStats_CountATrackOfTwoPlaylistsOnce_AndShowTheTrackersCountForTheSection()
    {
        var csv = await ImportedAsync("CSV", FileReaders.Csv, "mix.csv",
            "Title,Artist,Album,Playlist title\nHello,Adele,25,Road\nYellow,Coldplay,Parachutes,Road\nHello,Adele,25,Gym\nCreep,Radiohead,Pablo Honey,Gym\n");
        // TracksByService is keyed by section name, so the "CSV" entry gives this section's count
        // of 4, while the two totals give the Transfers tile.
        await File.WriteAllTextAsync(Paths.TransferTracker, "{\"TransfersCount\": 2, \"TransferredTracksCount\": 9, \"TracksByService\": {\"CSV\": 4}}");
        var stats = new StatsSectionTabViewModel(csv);

        await stats.LoadAsync();

        // Tiles are found by IconClass, the key plus "StatsTile", across both rows of tiles.
        string Tile(string key) => stats.TopTiles.Concat(stats.BottomTiles).Single(x => x.IconClass == key + "StatsTile").Value;
        // Worked numbers: four CSV rows, but Hello by Adele appears in both Road and Gym, so there
        // are 3 distinct tracks (Hello, Yellow, Creep), 3 artists and 2 playlists.
        Assert.Equal(("2", "3", "3"), (Tile("Playlists"), Tile("Tracks"), Tile("Artists")));
        Assert.Equal(("2", "4"), (Tile("Transfers"), Tile("TransferredHere")));
        var plots = stats.TabHolder.Tabs.OfType<StatsPlotContentTab>().ToList();
        // The first plot counts tracks per playlist: Road 2 and Gym 2, the shared Hello counted
        // once in each.
        Assert.Equal(new Dictionary<string, double> { ["Road"] = 2, ["Gym"] = 2 }, plots[0].Plot.PlotData);
        // The second plot has three entries of 1, so the shared Hello isn't counted twice there
        // either.
        Assert.Equal(new[] { 1d, 1d, 1d }, plots[1].Plot.PlotData.Values);
    }

    [Fact]
    public async Task Quiz_ScoresTheRightAnswers_AndATimedOutQuestionScoresNothingAndMovesOn()
    {
        var artists = new[] { "Adele", "Coldplay", "Beyonce", "Radiohead" };
        // Eight tracks whose artists cycle through the four names, two tracks each, so every
        // question can offer all four artists as answers.
        var tracks = Enumerable.Range(0, 8).Select(i => new IxmeRenTrack { Title = "Song " + i, Artist = artists[i % 4] });
        var scheduler = new HistoricalScheduler();
        var quiz = new QuizViewModel(scheduler);
        // The fixed seed 7 makes the order of questions and answers the same on every run.
        quiz.SetQuestions(QuizViewModel.MakeQuestions(tracks, new Random(7)));
        Assert.Equal(8, quiz.QuestionsCount);

        QuizAnswer Pick(bool correct)
        {
            var question = quiz.CurrentQuestion;
            // Each question offers four distinct answers, exactly one of them correct, and that
            // one is the track's artist.
            Assert.Equal(4, question.Answers.Select(x => x.Text).Distinct().Count());
            Assert.Equal(question.Track.Artist, Assert.Single(question.Answers, x => x.IsCorrect).Text);
            return question.Answers.First(x => x.IsCorrect == correct);
        }

        await quiz.AnswerCommand.Execute(Pick(true));
        await quiz.AnswerCommand.Execute(Pick(false));
        // Question 3 is left unanswered; advancing by QuestionTime times it out and moves on to
        // question 4 with no point.
        scheduler.AdvanceBy(QuizViewModel.QuestionTime);
        Assert.Equal(4, quiz.CurrentQuestion.Number);
        // Five right answers cover questions 4 to 8, after which no question remains.
        for (var i = 0; i < 5; i++)
        {
            await quiz.AnswerCommand.Execute(Pick(true));
        }

        Assert.Null(quiz.CurrentQuestion);
        // Worked score: 1 for question 1, 0 for the wrong answer to question 2, 0 for the
        // timed-out question 3, then 1 for each of the five others, giving 6 points and 6 correct
        // answers.
        Assert.Equal((6, 6), (quiz.Score, quiz.CorrectAnswersCount));
        Assert.Equal(new[] { 1, 0, 0, 1, 1, 1, 1, 1 }, quiz.Results.Select(x => x.Points));
    }

    [Fact]
    public async Task GlobalSearch_FindsTheTrackInEachSectionThatHoldsIt_ATabEach()
    {
        var csv = await ImportedAsync("CSV", FileReaders.Csv, "road.csv",
            "Title,Artist,Album,Playlist title\nHello,Adele,25,Road\nYellow,Coldplay,Parachutes,Road\n");
        var txt = await ImportedAsync("TXT", FileReaders.Txt, "favs.txt", "Adele - Hello - 25\nDaft Punk - One More Time - Discovery\n");
        // A section with nothing imported is searched too, and it yields no tab.
        var empty = new FileSectionViewModel("JSON", new IxmeRenFileType("JSON", new[] { "json" }), "Import", FileReaders.Json,
            (MediaItemKind.Playlists, Path.Combine(_folder, "JsonPlaylists.json")));
        var search = new GlobalSearchViewModel(() => new[] { csv, empty, txt });

        // The query matches Hello by Adele in both the CSV and the TXT section; Yellow and the
        // Daft Punk line aren't returned.
        await search.SearchAsync("hello adele");

        var found = search.Tabs.OfType<TabWithTracksViewModelBase>()
            .Select(x => (x.Title, string.Join(",", x.Tracks.Select(t => t.Title + "/" + t.Artist)))).ToList();
        // The tabs come in the sections' order, CSV before TXT, with none for the empty JSON
        // section.
        Assert.Equal(new[] { ("CSV", "Hello/Adele"), ("TXT", "Hello/Adele") }, found);
    }
}
