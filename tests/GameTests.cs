/*
 * Drives the quiz game end to end through its text commands, then checks the engine's screen dump,
 * PlayerPrefs and the game's component fields. Start resets the engine with a fresh data folder
 * and, optionally, seeded question counters. Do runs commands in order and keeps only the last
 * reply. Climb answers right through whole steps and records which table row each step used.
 * Timing tests instead pair Game.Press with Engine.Run, so game time passes between commands.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: the tests run one at a time, each from a fresh start.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static MainSceneManager Main => UIManager.instance.mainPanel.GetComponent<MainSceneManager>();
    static string[,] English => QuestionAndAnswers.instance.questionArray;
    static Text[] Options => new[] { Main.optA, Main.optB, Main.optC, Main.optD };
    /// <summary>
    /// Maps the option whose text equals trueAns to its letter command, using the a-d order of
    /// Options; if no option matches, FindIndex gives -1 and the indexer throws.
    /// </summary>
    static string Right => "abcd"[Array.FindIndex(Options, option => option.text == Main.trueAns)].ToString();
    /// <summary>
    /// Takes the first option whose text differs from trueAns, so it is always a wrong but still
    /// visible answer unless fifty-fifty has hidden it.
    /// </summary>
    static string Wrong => "abcd"[Array.FindIndex(Options, option => option.text != Main.trueAns)].ToString();

    /// <summary>
    /// Starts the game afresh with PlayerPrefs of its own. With a row, every step's counter is set
    /// so that step n picks row n*100+row.
    /// </summary>
    static void Start(int row = 0, params (string key, string value)[] saved)
    {
        // A new GUID folder on every start, so files such as screenshot.txt never carry over from
        // an earlier test or an earlier Start in the same test.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "quiz-tests", Guid.NewGuid().ToString());
        // Counters q1 to q14 are seeded one below the wanted row: Start(5) stores q1=4 and q2=104,
        // and the game then picks rows 5 and 105. With row 0 nothing is seeded.
        for (int step = 0; row > 0 && step < 14; step++) PlayerPrefs.SetInt("q" + (step + 1), step * 100 + row - 1);
        foreach (var (key, value) in saved) PlayerPrefs.SetString(key, value);
        // Cleared before Game.Start, so an ad helper left over from an earlier test is not what
        // the asserts read.
        GoogleMobileAdsDemoScript.instance = null;
        Game.Start();
    }

    static string Do(params string[] commands)
    {
        string said = "";
        // Earlier replies are dropped; only the reply to the last command comes back, as the 'not
        // on screen' check relies on.
        foreach (string command in commands) said = Game.Command(command);
        return said;
    }

    /// <summary>Answers right and moves on, steps times, noting the row of each step.</summary>
    static List<int> Climb(int steps)
    {
        var rows = new List<int>();
        for (int i = 0; i < steps; i++)
        {
            // Recorded before answering, because "next" moves queNoArray on to the following
            // step's row.
            rows.Add(Main.queNoArray);
            Do(Right, "yes", "next");
        }
        return rows;
    }

    /// <summary>
    /// A substring test over the whole dump, so a fragment such as "is right answer ?" is enough to
    /// match.
    /// </summary>
    static bool Shows(string line) => Engine.Screen().Contains(line);

    [Fact]
    public void StartLoadsTheGameWithOneAdHelper()
    {
        Start();
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Shows("Home Panel") && Shows("Play"));
        Do("play", "home", "yes");
        Assert.True(Shows("Home Panel"));
        // Going home and back must not add a second ad helper to the scene.
        Assert.Single(Engine.Screen().Split('\n'), line => line.StartsWith("Ad Helper"));
    }

    [Fact]
    public void PlayTypesOutTheChosenRow()
    {
        Start(5);
        Do("play");
        Assert.Equal(5, Main.queNoArray);
        for (int column = 0; column < 5; column++) Assert.True(Shows("\"" + English[5, column] + "\""));
        Assert.True(Shows("Playing For: \"₹ 5,000\""));
        // The current step's prize label is enlarged to 1.5 while the others stay at 1.
        Assert.Equal(1.5f, Main.moneyValues[0].transform.localScale.x);
        Assert.Equal(1f, Main.moneyValues[1].transform.localScale.x);
    }

    [Fact]
    public void RightAnswerShowsThePrizeAndNextMovesOn()
    {
        Start(5);
        Do("play");
        Do(Right);
        Assert.True(Shows("Message: \"Are you sure ?, '" + Main.trueAns + "' is right answer ?\""));
        Do("yes");
        Assert.True(Shows("Explanation: \"" + English[5, 6] + "\""));
        Assert.True(Shows("You Win: \"₹ 5000\""));
        Do("next");
        Assert.Equal(1, Main.queNo);
        Assert.Equal(105, Main.queNoArray);
        Assert.True(Shows("Question: \"" + English[105, 0] + "\""));
    }

    [Fact]
    public void NoGivesTheChoiceBack()
    {
        Start(5);
        Do("play");
        Do(Wrong, "no");
        Assert.False(Shows("Confirm Box"));
        Do(Right, "yes");
        Assert.True(Shows("You Win: \"₹ 5000\""));
    }

    [Fact]
    public void WrongAnswerAboveASafeLevelWinsItAndAsksForANameOnlyForABetterRecord()
    {
        Start(1);
        Do("play");
        Climb(4);
        Do(Wrong, "yes");
        // Four right answers reach the first safe level, so a wrong fifth answer still wins 40000.
        Assert.True(Shows("You Win: \"₹ 40000\""));
        Do("end");
        Assert.True(Shows("Name Box"));
        Do("name Ravi", "play");
        Climb(4);
        Do(Wrong, "yes", "end");
        // The same 40000 again is not better than the saved record, so no name is asked for.
        Assert.False(Shows("Name Box"));
        Assert.True(Shows("Home Panel"));
    }

    [Theory]
    [InlineData(0, "0")]
    [InlineData(8, "640000")]
    [InlineData(12, "10000000")]
    public void WrongAnswerWinsTheHighestSafeLevelPassed(int step, string prize)
    {
        Start(1);
        Do("play");
        Climb(step);
        Do(Wrong, "yes");
        Assert.True(Shows("You Win: \"₹ " + prize + "\""));
    }

    [Fact]
    public void WholeLadderSavesTheTopPrizeWithAdsAtTheSafeLevels()
    {
        Start();
        Do("play");
        var interstitials = new List<int>();
        for (int step = 0; step < 13; step++)
        {
            // With no seeded counters, each step's row falls in its own block of 24, step*100+1 to
            // step*100+24.
            Assert.InRange(Climb(1)[0], step * 100 + 1, step * 100 + 24);
            interstitials.Add(GoogleMobileAdsDemoScript.instance.interstitialRequests);
        }
        // The interstitial count rises after the 4th, 8th and 12th right answers, matching the
        // safe levels that the wrong-answer prizes show.
        Assert.Equal(new[] { 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3 }, interstitials);
        Do(Right, "yes");
        Assert.True(Shows("You Win: \"₹ 70000000\""));
        Do("next");
        // The fourteenth right answer gives the top prize, which "next" saves as the record before
        // the name box opens.
        Assert.Equal("70000000", PlayerPrefs.GetString("MoneyText"));
        Assert.True(Shows("Name Box"));
    }

    [Fact]
    public void QuestionCountersWrapInEveryStepsBlock()
    {
        // Counters start at 24, 124 and so on; the next pick passes row 24 of its block and wraps
        // to step*100+1, leaving q14 at 1301.
        Start(25);
        Do("play");
        var rows = Climb(13);
        rows.Add(Main.queNoArray);
        Assert.Equal(Enumerable.Range(0, 14).Select(step => step * 100 + 1), rows);
        Assert.Equal(1301, PlayerPrefs.GetInt("q14"));
    }

    [Fact]
    public void NameBoxSavesTheRecordAndNeedsAName()
    {
        Start(1);
        // Fifty-fifty is used here, so its saved flag below is 0 while the three unused lifelines
        // save 1.
        Do("play", "lifelines", "fifty");
        Climb(4);
        // A bare "name" has no name to save, so the box stays open.
        Do(Wrong, "yes", "end", "name");
        Assert.True(Shows("Name Box"));
        Do("name Asha");
        Assert.True(Shows("Home Panel"));
        Assert.Equal("Asha", PlayerPrefs.GetString("WinnerName"));
        Assert.Equal(DateTime.Now.Year.ToString(), PlayerPrefs.GetString("Year"));
        Assert.Equal(new[] { 1, 1, 0, 1 }, new[] { "Audll", "Phnll", "Ffnll", "Restnll" }.Select(PlayerPrefs.GetInt));
    }

    [Fact]
    public void ProfileShowsTheRecordOrTheDefaultLine()
    {
        Start();
        Do("profile");
        Assert.True(Shows("Best Player: \"Play and win a game to write your name here.\""));
        Do("back");
        Assert.True(Shows("Home Panel"));

        // Restarting within the test replaces the prefs with these saved values; only the phone
        // flag is saved, so phone shows green and swap grey.
        Start(0, ("WinnerName", "Asha"), ("Day", "9"), ("Month", "12"), ("Year", "2026"), ("MoneyText", "640000"), ("Phnll", "1"));
        Do("profile");
        foreach (string line in new[] { "Best Player: \"Asha\"", "Day: \"9\"", "Month: \"12\"", "Year: \"2026\"", "Prize: \"640000\"",
            "Prize In Words: \"Six Lacs Forty Thousands Only\"", "Phone A Friend Left: colour (0, 1, 0, 1)", "Swap Question Left: colour (0.4, 0.4, 0.4, 1)" })
            Assert.True(Shows(line), line);
    }

    [Fact]
    public void EachLifelineWorksOnceThenIsGreyedOut()
    {
        Start(5);
        Do("play");
        // The lifelines panel is still closed, so the command is refused and its reply is returned
        // by Do.
        Assert.Equal("'audience' is not on screen now.", Do("audience"));
        Do("lifelines", "audience");
        var poll = AudiencePollManager.instance;
        // Poll labels read like "40%"; the percent sign is trimmed before parsing.
        int[] shares = new[] { poll.pollA, poll.pollB, poll.pollC, poll.pollD }.Select(text => int.Parse(text.text.TrimEnd('%'))).ToArray();
        Assert.Equal(100, shares.Sum());
        Assert.Equal("abcd".IndexOf(Right), Array.IndexOf(shares, shares.Max()));
        // The right answer must hold the largest share alone, with no tie.
        Assert.Single(shares, shares.Max());
        Do("ok", "phone");
        Assert.Equal("Answer is : " + Main.trueAns, PhonePanel.instance.val.text);
        Do("ok", "fifty");
        Assert.Equal(2, Options.Count(option => option.gameObject.activeSelf));
        Assert.True(Options.First(option => option.text == Main.trueAns).gameObject.activeSelf);
        Do("swap");
        // Swap moves to the next row of the same block, 5 to 6, without moving on a step.
        Assert.Equal(6, Main.queNoArray);
        Assert.True(Shows("Question: \"" + English[6, 0] + "\""));
        // Every lifeline, once used, is both disabled and tinted with deActivateClr.
        foreach (var used in new[] { Main.adBtn, Main.phBtn, Main.fiftyBtn, Main.resetBtn })
        {
            Assert.False(used.interactable);
            Assert.Equal(Main.deActivateClr, used.GetComponent<Image>().color);
        }
    }

    [Fact]
    public void LifelinesPanelAndPrizeLadderOpenAndClose()
    {
        Start(5);
        Do("play", "lifelines");
        // The lifelines panel and the prize ladder are shown by scale 1 and hidden by scale 0.
        Assert.Equal(1f, Main.lifelinesPanel.localScale.x);
        Do("lifelines");
        Assert.Equal(0f, Main.lifelinesPanel.localScale.x);
        Do("ladder");
        Assert.Equal(1f, Main.moneyPaneTransform.localScale.x);
        Assert.True(Shows("5000: scale (1.5, 1.5, 1.5), \"₹ 5,000\""));
        Do("ladder");
        Assert.Equal(0f, Main.moneyPaneTransform.localScale.x);
    }

    [Fact]
    public void HomeAsksFirst()
    {
        Start(5);
        Game.Press("play");
        Engine.Run(0.5f);
        // These presses arrive while the question is still typing out, so the answer "a" raises no
        // Confirm Box.
        foreach (string command in new[] { "home", "no", "a" }) Game.Press(command);
        Assert.False(Shows("Confirm Box"));
        Engine.Run(Game.SecondsPerCommand);
        Do(Right, "home", "no", Right);
        Assert.True(Shows("is right answer ?"));
        // Once the answer has been confirmed and shown, another option press asks nothing.
        Do("yes", "home", "no", Wrong);
        Assert.False(Shows("Confirm Box"));
        Do("home", "yes");
        Assert.True(Shows("Home Panel"));
        Assert.False(Shows("Main Panel"));
    }

    [Fact]
    public void AudioMutesAndLanguageSwitchesTheTable()
    {
        Start(5);
        Do("audio");
        Assert.Equal(0f, AudioListener.volume);
        Do("audio");
        Assert.Equal(1f, AudioListener.volume);
        Do("language", "play");
        Assert.True(Shows("Question: \"" + QuestionAndAnswers2.instance.questionArray[5, 0] + "\""));
    }

    [Fact]
    public void ShareYouTubeAndQuit()
    {
        Start();
        var output = new StringWriter();
        var console = Console.Out;
        // The youtube command prints its link to the console, so Console.Out is redirected to
        // capture it and restored before any assert can fail.
        Console.SetOut(output);
        Do("share", "youtube");
        Console.SetOut(console);
        // The share command writes the screen dump as text into screenshot.txt under
        // persistentDataPath.
        Assert.Contains("Home Panel", File.ReadAllText(Path.Combine(Application.persistentDataPath, "screenshot.txt")));
        Assert.Contains("http://videos.example/channel", output.ToString());
        Do("quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void OptionsAndLifelinesWaitForTheAnswersToTypeOut()
    {
        Start(5);
        Game.Press("play");
        Engine.Run(0.5f);
        Game.Press("lifelines");
        Engine.Run(0.6f);
        // Pressed 1.1 seconds after play, before option D has typed out; none of these commands
        // may take effect yet.
        foreach (string command in new[] { "a", "audience", "phone", "fifty", "swap" }) Game.Press(command);
        Engine.Run(0.1f);
        Assert.Equal("", Main.optD.text);
        Assert.False(Shows("Confirm Box") || Shows("Audience Pane") || Shows("Phone Pane"));
        Assert.Equal(4, Options.Count(option => option.gameObject.activeSelf));
        Assert.Equal(5, Main.queNoArray);
    }

    [Fact]
    public void EveryRowHoldsAQuestionAndFourAnswersWithTheRightOneAmongThem()
    {
        Start();
        foreach (var table in new[] { English, QuestionAndAnswers2.instance.questionArray })
            for (int step = 0; step < 14; step++)
                for (int row = step * 100 + 1; row <= step * 100 + 24; row++)
                {
                    // Columns 1 to 4 hold the answers; column 5 holds the right one and column 6
                    // the explanation shown after it.
                    var answers = Enumerable.Range(1, 4).Select(column => table[row, column]).ToList();
                    Assert.False(string.IsNullOrEmpty(table[row, 0]));
                    Assert.Equal(4, answers.Distinct().Count());
                    // The right answer must equal exactly one of the four distinct options.
                    Assert.Single(answers, table[row, 5]);
                }
    }
}
