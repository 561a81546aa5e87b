/// <summary>
/// Pairs a name and a texture with a string value.
/// </summary>
public class SD_GUI_StatsEntry {
	public string name;
	public UnityEngine.Texture texture;
	public string _value;
}
