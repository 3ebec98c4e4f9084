/*
 * Each Node is one bracket slot that shows a player name with a sprite and a loss overlay. In
 * Awake a slot registers with its m_next slot, which keeps up to two feeding slots. Clicking a
 * named slot calls win on m_next. That call copies the name forward and marks the other feeder
 * lost. A slot with no m_next instead settles the final against m_finalMatch.
 */
using UnityEngine;
using UnityEngine.UI;
public class Node : MonoBehaviour
{
    public enum TEAM_COLOR
    {
        NONE = 0,
        RED,
        BLUE
    }

    public enum LEVEL
    {
        QUARTER,
        SEMI,
        FINAL
    }

    public Sprite m_blue;
    public Sprite m_red;
    public Sprite m_final;
    public Image m_lose;
    public TEAM_COLOR m_color;
    public LEVEL m_level;

    public Node m_next;
    public Node m_finalMatch;
    public Text m_text;

    /// <summary>
    /// Filled by connect in the order feeders call it; a third caller is ignored.
    /// </summary>
    private Node m_prev;
    private Node m_prev2;

    private Image m_image;

    private string m_userName;

    private bool m_isLose;

    void OnDrawGizmos()
    {
        Gizmos.color = Color.blue;
        if (m_next != null)
        {
            Gizmos.DrawLine(transform.position, m_next.transform.position);
        }

        Gizmos.color = Color.green;
        if (m_finalMatch != null)
        {
            Gizmos.DrawLine(transform.position, m_finalMatch.transform.position);
        }
    }
    void Awake()
    {
        if (m_next != null)
        {
            m_next.connect(this);
        }

        m_text.text = string.Empty;
        m_image = GetComponent<Image>();
        updateUI();
    }

    public void connect(Node prev)
    {
        if (m_prev == null)
        {
            m_prev = prev;
        }
        else if (m_prev2 == null)
        {
            m_prev2 = prev;
        }
    }

    public void initData(string name)
    {
        m_userName = name;
        updateUI();

    }

    public string userName
    {
        get { return m_userName; }
    }

    public void onClick()
    {
        // A slot with a null or empty name cannot advance.
        if (!isValid())
        {
            return;
        }

        if (m_next != null)
        {
            m_next.win(this);
        }
        else if (m_finalMatch != null && m_finalMatch.isValid())
        {
            // Both finalists are named, so this one is marked the winner. Clicking the other
            // finalist later reverses the result.
            setLose(false);
            m_finalMatch.setLose(true);
            updateUI();
            m_finalMatch.updateUI();
        }
    }

    public void win(Node node)
    {
        // A winner is picked only when both feeders are wired and named.
        if (m_prev == null || m_prev2 == null)
        {
            return;
        }

        if (!m_prev.isValid() || !m_prev2.isValid())
        {
            return;
        }

        if (m_prev == node)
        {
            m_prev.setLose(false);
            m_prev2.setLose(true);
        }
        else
        {
            m_prev.setLose(true);
            m_prev2.setLose(false);
        }
        m_prev.updateUI();
        m_prev2.updateUI();

        // Nothing blocks a repeat. Clicking the other feeder later swaps the loss marks and
        // overwrites this name.
        m_userName = node.userName;
        updateUI();
    }

    public void setLose(bool isLose)
    {
        m_isLose = isLose;
    }

    public bool isValid()
    {
        if(m_userName == null || m_userName == string.Empty)
        {
            return false;
        }

        return true;
    }

    private void updateUI()
    {
        m_lose.gameObject.SetActive(m_isLose);

        // Only null hides the image. An empty name still shows a sprite with an empty label.
        if (m_userName == null)
        {
            m_image.enabled = false;
            return;
        }
        m_image.enabled = true;

        // Final-level slots use the final sprite whatever their team color.
        if (m_level == LEVEL.FINAL)
        {
            m_image.sprite = m_final;
        }
        else if (m_color == TEAM_COLOR.RED)
        {
            m_image.sprite = m_red;
        }
        else
        {
            m_image.sprite = m_blue;
        }

        m_text.text = m_userName;
    }
}
