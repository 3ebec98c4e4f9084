/*
 * Copies each input field's text into a fresh list and loads the "main" scene. The object survives
 * scene loads, so code there can read the list through the static accessor.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class NameManager : MonoBehaviour
{
    public InputField[] m_input;

    private List<string> m_data = new List<string>();

    private static NameManager m_it;
    public static NameManager it()
    {
        return m_it;
    }
    // Start is called before the first frame update
    void Start()
    {
        // A newer instance destroys the older one's object, so returning to this scene still
        // leaves one manager.
        if (m_it != null)
        {
            Destroy(m_it.gameObject);
        }
        m_it = this;
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public List<string> getList()
    {
        return m_data;
    }

    public void onStart()
    {
        m_data = new List<string>();

        for(int i = 0; i < m_input.Length; ++i)
        {
            m_data.Add(m_input[i].text);
        }

        SceneManager.LoadScene("main");
    }
}
