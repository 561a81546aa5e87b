/*
 * Pairs a name with a second string called go.
 */
using UnityEngine;

public class SD_Asset {
	public string name;
	public string go;
}
