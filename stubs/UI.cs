// Engine stand-in: UnityEngine.UI.
namespace UnityEngine.UI;

/// <summary>
/// Unlike Unity's Image, nothing is drawn.
/// </summary>
public class Image : MonoBehaviour
{
    public Sprite sprite;
}

public class Text : MonoBehaviour
{
    public string text;
}

public class InputField : MonoBehaviour
{
    public string text = string.Empty;
}
