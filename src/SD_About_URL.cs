/// <summary>
/// Holds an icon texture, a label and a url string, each with its own Rect.
/// </summary>
public class SD_About_URL {
	public UnityEngine.Rect rectIcon;
	public UnityEngine.Rect rectLabel;
	public UnityEngine.Rect rectButton;
	public UnityEngine.Texture texture;
	public string label;
	public string url;
}
