/*
 * Shuffles, in place, the name list held by NameManager, then gives name i to slot i. m_nodes
 * needs at least as many entries as there are names.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class NodeManager : MonoBehaviour
{
    public Node[] m_nodes;

    // Start is called before the first frame update
    void Start()
    {
        List<string> data = NameManager.it().getList();

        for (int i = data.Count - 1; i > 0; --i)
        {
            // With int arguments the upper bound is excluded, so j falls in 0..i.
            int j = Random.Range(0, i + 1);
            string tmp = data[i];
            data[i] = data[j];
            data[j] = tmp;
        }

        for (int i = 0; i < data.Count; ++i)
        {
            m_nodes[i].initData(data[i]);
        }
    }

    public void onBack()
    {
        SceneManager.LoadScene("name");
    }
}
