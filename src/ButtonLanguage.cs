/*
 * Plain data holder: two rectangles, on and off textures, and a language string.
 */
using UnityEngine;

 public class ButtonLanguage
 {
	public	Rect		rectMain				= new Rect(0,0,0,0);
	public	Rect		rectOptions				= new Rect(0,0,0,0);

	public	Texture2D	textureON;
	public	Texture2D	textureOFF;
	 
	public	string		language;
 }
