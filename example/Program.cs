/*
 * Runs a console session: each line read from standard input becomes a call on a component of the
 * current screen, and the screen is printed after each accepted line. start registers the two
 * scene builders with SceneManager and loads the name screen. Each builder records its scene name
 * and the components it made in static fields, which run and show then read. The main builder
 * wires fourteen bracket nodes into three rounds, and winners move up through m_next. Main keeps
 * reading until input ends.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the engine: builds the scenes, turns typed lines into clicks and typing, shows the screen.
/// </summary>
public static class Program
{
    /// <summary>
    /// Name of the scene whose builder ran last; run and show choose their cases by it, and it
    /// changes only when a builder runs inside SceneManager.LoadScene.
    /// </summary>
    private static string m_scene;
    private static InputField[] m_input;
    private static GoURL m_subscribe;
    private static NodeManager m_nodeManager;
    /// <summary>
    /// All fourteen bracket slots in build order: 0 to 7 are the first round, 8 to 11 the second,
    /// and 12 and 13 the finalists.
    /// </summary>
    private static Node[] m_nodes;

    static void Main()
    {
        start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            run(line);
        }
    }

    public static void start()
    {
        // The builders run inside LoadScene after objects that are not kept are dropped, so each
        // load makes fresh components and rebinds the static fields.
        SceneManager.m_scenes["name"] = buildName;
        SceneManager.m_scenes["main"] = buildMain;
        SceneManager.LoadScene("name");
        show();
    }

    public static void run(string line)
    {
        // A limit of 3 keeps spaces in typed text: "type 3 Ann Lee" gives type, 3 and "Ann Lee".
        string[] words = line.Split(' ', 3);
        // ElementAtOrDefault gives null for a bare command, and TryParse rejects it; negatives are
        // refused, so the guards below only check an upper bound.
        bool numbered = int.TryParse(words.ElementAtOrDefault(1), out int n) && n >= 0;
        // Keying on scene plus command keeps a command from reaching the other screen's objects; a
        // failed guard, such as click 14 with 14 nodes, falls through to default.
        switch (m_scene + " " + words[0])
        {
            case "name type" when numbered && n < m_input.Length:
                // A bare "type 1" has no third word and clears field 1.
                m_input[n].text = words.ElementAtOrDefault(2) ?? string.Empty;
                break;
            case "name start":
                NameManager.it().onStart();
                break;
            case "name subscribe":
                m_subscribe.onClick();
                break;
            case "main click" when numbered && n < m_nodes.Length:
                m_nodes[n].onClick();
                break;
            case "main back":
                m_nodeManager.onBack();
                break;
            case "main gizmos":
                foreach (Node node in m_nodes)
                {
                    node.gameObject.SendMessage("OnDrawGizmos");
                }
                break;
            default:
                Console.WriteLine("nothing on the " + m_scene + " screen answers: " + line);
                // Returns before show, so an unanswered line prints only this message.
                return;
        }
        show();
    }

    private static void buildName()
    {
        m_scene = "name";
        m_input = Enumerable.Range(0, 8).Select(i => new GameObject("field " + i).AddComponent<InputField>()).ToArray();
        // NameManager holds the same array object, so text set by run lands in the fields it was
        // handed.
        new GameObject("names").AddComponent<NameManager>().m_input = m_input;
        m_subscribe = new GameObject("subscribe").AddComponent<GoURL>();
    }

    private static void buildMain()
    {
        m_scene = "main";
        Sprite blue = new Sprite { name = "blue" };
        Sprite red = new Sprite { name = "red" };
        Sprite final = new Sprite { name = "final" };
        m_nodes = new Node[14];
        // Built from 13 down so that m_nodes[8 + i / 2], the slot a winner moves to, already
        // exists when node i links to it: 0 and 1 feed 8, 8 and 9 feed 12, 10 and 11 feed 13.
        for (int i = 13; i >= 0; --i)
        {
            int round = i < 8 ? 0 : i < 12 ? 1 : 2;
            // 16 >> round is 16, 8 or 4, so slot is the index within the round: node 5 gives 5,
            // node 10 gives 2, node 13 gives 1. y centres a slot over its pair below: node 1 at
            // 1.5, node 8 at 1, node 13 at 6.
            int slot = i - 16 + (16 >> round);
            Node node = new GameObject("node " + i).AddComponent<Node>();
            node.gameObject.AddComponent<Image>();
            node.transform.position = new Vector3 { x = round, y = (slot + 0.5f) * (1 << round) };
            node.m_blue = blue;
            node.m_red = red;
            node.m_final = final;
            node.m_level = (Node.LEVEL)round;
            // The lower half of each round is red: slots under 4, 2 and 1, which are nodes 0 to 3,
            // 8, 9 and 12.
            node.m_color = slot < (4 >> round) ? Node.TEAM_COLOR.RED : Node.TEAM_COLOR.BLUE;
            node.m_text = new GameObject("text " + i).AddComponent<Text>();
            node.m_lose = new GameObject("lose " + i).AddComponent<Image>();
            node.m_next = i < 12 ? m_nodes[8 + i / 2] : null;
            m_nodes[i] = node;
        }
        // The finalists have no next node and point at each other instead.
        m_nodes[12].m_finalMatch = m_nodes[13];
        m_nodes[13].m_finalMatch = m_nodes[12];
        m_nodeManager = new GameObject("bracket").AddComponent<NodeManager>();
        // The range copies only first-round nodes 0 to 7.
        m_nodeManager.m_nodes = m_nodes[..8];
    }

    private static void show()
    {
        if (m_scene == "name")
        {
            for (int i = 0; i < m_input.Length; ++i)
            {
                Console.WriteLine("field " + i + ": [" + m_input[i].text + "]");
            }
            return;
        }
        for (int i = 0; i < m_nodes.Length; ++i)
        {
            // The Image added on the node's own object gives the sprite; m_lose is a separate
            // object whose active flag marks a loser.
            Image image = m_nodes[i].GetComponent<Image>();
            Console.WriteLine("node " + i + ": " + (image.enabled ? image.sprite.name : "hidden") + " [" + m_nodes[i].m_text.text + "]" + (m_nodes[i].m_lose.gameObject.activeSelf ? " lost" : ""));
        }
    }
}
