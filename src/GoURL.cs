using UnityEngine;
public class GoURL : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Hooked to a UI button; opens the channel's subscribe page in the system browser.
    /// </summary>
    public void onClick()
    {
        Application.OpenURL("https://www.youtube.com/channel/CHANNEL_ID?sub_confirmation=1 ");

    }
}
