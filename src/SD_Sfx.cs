/*
 * Groups one sound effect's name, clip, GameObject and AudioSource.
 */
using UnityEngine;

public class SD_Sfx {
	public string name;
	public AudioClip audioClip;
	public GameObject go;
	public AudioSource audioSource;
}
