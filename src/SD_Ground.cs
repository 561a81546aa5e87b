/*
 * Holds one ground tile's object, renderer, cash flag and byte type.
 */
using UnityEngine;


public class SD_Ground {
	public GameObject 	go;				
	public MeshRenderer	meshrenderer;
	
	public bool			isCash;
	
	public byte			type;
}
