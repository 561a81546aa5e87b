/// <summary>
/// Holds the text metadata and file name of one music track.
/// </summary>
public class SD_Bgm {
	public string title;
	public string album;
	public string artist;
	public string duration;
	public string fileName;
}
