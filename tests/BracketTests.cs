/*
 * Drives Program through run as typed lines would, and checks the printed screen and NameManager's
 * list. xUnit makes a new instance for each test, so the constructor reloads the name screen
 * first. type keeps only the last line's output. start fills the first fields and switches
 * screens. row rebuilds the line show prints for a node, using buildMain's sprite rule.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// One class, as the engine's state is static.
/// </summary>
public class BracketTests
{
    public BracketTests()
    {
        Program.start();
    }

    /// <summary>
    /// Types each line and returns what the last one printed.
    /// </summary>
    private static string type(params string[] lines)
    {
        // Each line gets a fresh writer, so earlier output is dropped; with no lines, output stays
        // null and ToString throws.
        StringWriter output = null;
        foreach (string line in lines)
        {
            Console.SetOut(output = new StringWriter());
            Program.run(line);
        }
        return output.ToString();
    }

    private static string start(int count)
    {
        // start(3) types "type 0 P0", "type 1 P1" and "type 2 P2", then start, and leaves the
        // other fields empty.
        return type(Enumerable.Range(0, count).Select(i => "type " + i + " P" + i).Append("start").ToArray());
    }

    private static string row(int node, string name, string mark = "")
    {
        // Mirrors buildMain's colours: finalists use final, and nodes 0 to 3, 8 and 9 are red, so
        // row(9, x) expects red and row(5, x) blue.
        string sprite = node > 11 ? "final" : node % 8 < (node < 8 ? 4 : 2) ? "red" : "blue";
        return "node " + node + ": " + sprite + " [" + name + "]" + mark + "\n";
    }

    [Fact]
    public void startHandsOnTheTypedNames()
    {
        // "type 1" with no text clears Bob, leaving six empty names plus Ann and Cid.
        Assert.Contains("node 13", type("type 0 Ann", "type 1 Bob", "type 1", "type 2 Cid", "start"));
        Assert.Equal(",,,,,,Ann,Cid", string.Join(",", NameManager.it().getList().Order()));
    }

    [Fact]
    public void drawShufflesTheNamesIntoTheFirstRound()
    {
        bool shuffled = false;
        // Passes once any of the eight draws puts someone other than P0 first.
        for (int draw = 0; draw < 8; ++draw)
        {
            string screen = start(7);
            var list = NameManager.it().getList();
            Assert.Equal(",P0,P1,P2,P3,P4,P5,P6", string.Join(",", list.Order()));
            for (int i = 0; i < 14; ++i)
            {
                Assert.Contains(i < 8 ? row(i, list[i]) : "node " + i + ": hidden []", screen);
            }
            shuffled |= list[0] != "P0";
            // back returns to the name screen, so the next start(7) types the fields again.
            type("back");
        }
        Assert.True(shuffled);
    }

    [Fact]
    public void clickAdvancesAgainstANamedOpponentOnly()
    {
        start(7);
        var list = NameManager.it().getList();
        // XOR 1 picks the other half of the empty name's pair, a player with no opponent; first is
        // the top of a different pair, 2 when the lone player sits in 0 or 1.
        int lone = list.IndexOf("") ^ 1;
        int first = lone < 2 ? 2 : 0;
        Assert.Contains("node " + (8 + lone / 2) + ": hidden", type("click " + lone));
        string screen = type("click " + first);
        Assert.Contains(row(8 + first / 2, list[first]), screen);
        Assert.Contains(row(first + 1, list[first + 1], " lost"), screen);
        // Clicking the partner replaces the winner above and moves the lost mark from the partner
        // to the earlier winner.
        screen = type("click " + (first + 1));
        Assert.Contains(row(8 + first / 2, list[first + 1]), screen);
        Assert.Contains(row(first, list[first], " lost") + row(first + 1, list[first + 1]), screen);
    }

    [Fact]
    public void finalistClickMarksTheOtherLostOnceBothAreThere()
    {
        start(8);
        var list = NameManager.it().getList();
        // With 0 and 2 through to 8 and 9, and 8 through to 12, clicking 12 leaves 13 hidden
        // because no second finalist exists yet.
        Assert.Contains("node 13: hidden []\n", type("click 0", "click 2", "click 8", "click 12"));
        // Once 13 is filled from the lower half, the click on 12 marks 13 lost.
        string screen = type("click 4", "click 6", "click 10", "click 12");
        Assert.Contains(row(12, list[0]), screen);
        Assert.Contains(row(13, list[4], " lost"), screen);
    }

    [Fact]
    public void backShowsEmptyFieldsAndStartAgainHandsOnAFreshList()
    {
        start(8);
        Assert.Matches("^(field \\d: \\[\\]\n){8}$", type("back"));
        type("type 0 Zoe", "start");
        // Reloading the name screen still leaves a single names object.
        Assert.Single(UnityEngine.GameObject.m_all, o => o.name == "names");
        Assert.Equal(",,,,,,,Zoe", string.Join(",", NameManager.it().getList().Order()));
    }

    [Fact]
    public void subscribeOpensTheSubscribePage()
    {
        // The subscribe click reaches Application.OpenURL, which prints the address as an open
        // line.
        Assert.StartsWith("open https://www.youtube.com/channel/CHANNEL_ID?sub_confirmation=1", type("subscribe"));
    }

    [Fact]
    public void gizmosLinkEachNodeToItsNextAndTheFinalists()
    {
        string screen = type("start", "gizmos");
        // Twelve blue lines, one per node with a next node; node 1 at (0, 1.5) meets node 8 at (1,
        // 1), and the finalists draw green lines to each other both ways.
        Assert.Equal(12, screen.Split("blue line").Length - 1);
        Assert.Contains("blue line (0, 1.5, 0) to (1, 1, 0)\n", screen);
        Assert.Contains("green line (2, 2, 0) to (2, 6, 0)\ngreen line (2, 6, 0) to (2, 2, 0)\n", screen);
    }
}
