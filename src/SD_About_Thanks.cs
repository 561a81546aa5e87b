/*
 * Holds three strings, each paired with the Rect where it is drawn.
 */
using UnityEngine;

public class SD_About_Thanks {
	public Rect rectName;
	public Rect rectJob;
	public Rect rectUrl;
	public string name;
	public string job;
	public string url;
}
