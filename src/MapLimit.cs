/*
 * Draws the playable boundary as a faint red rectangle on the ground plane. Start creates one host
 * object with this component and leaves it disabled. Once the map is built, MapBuilder calls
 * SetMinMaxCoordinate, which sets min and max and enables the component. OnRenderObject then draws
 * the rectangle's four edges as GL line segments in the object's local space.
 */
using UnityEngine;
using VELDANIA.Texture;

public partial class MapLimit : MonoBehaviour {
	public Material lineMainMaterial;
	public Vector2 min;
	public Vector2 max;
	
	static public GameObject go;
	static public MapLimit component;
}
public partial class MapLimit : MonoBehaviour {
	static public void Start () {
		go = new GameObject("Script_MapLimit");
		go.transform.parent = ObjectList.trScript;
		
		go.AddComponent<MeshRenderer>();
		component = go.AddComponent<MapLimit>();

		component.lineMainMaterial = NewMaterial();
		component.lineMainMaterial.color = new Color(1, 0, 0, .1f);
		
		component.enabled = false;
	}
	
	static public Material NewMaterial () {
		// Builds a material from inline ShaderLab source with alpha blending; Start replaces its
		// colour with red at 10% opacity.
		return new Material("Shader \"Lines/Background\" { Properties { _Color (\"Main Color\", Color) = (1,1,.1,1) } SubShader { Pass { ZWrite on  Blend SrcAlpha OneMinusSrcAlpha Colormask RGBA Lighting Off Offset 1, 1 Color[_Color] }}}");
	}
	
	void OnRenderObject() {
		GL.PushMatrix();
		GL.MultMatrix(transform.localToWorldMatrix);
		
		lineMainMaterial.SetPass(0);
		
		GL.Begin(GL.LINES);
		
		GL.Vertex3(min.x, 0, min.y);
		GL.Vertex3(min.x, 0, max.y);
		
		GL.Vertex3(min.x, 0, min.y);
		GL.Vertex3(max.x, 0, min.y);
		
		GL.Vertex3(max.x, 0, min.y);
		GL.Vertex3(max.x, 0, max.y);
		
		GL.Vertex3(min.x, 0, max.y);
		GL.Vertex3(max.x, 0, max.y);
		
		GL.End();
		GL.PopMatrix();
	}
	
	/// <summary>
	/// Shrinks the level by outsideAreaSize and centres it on the origin; a 20 × 20 level with size
	/// 1 gives min (-9.5, -9.5) and max (9.5, 9.5), the centres of the edge cells.
	/// </summary>
	public void SetMinMaxCoordinate () {
		Vector2 restrictedSize = new Vector2(Game.datas.levelSize.x - Map.outsideAreaSize , Game.datas.levelSize.y - Map.outsideAreaSize);
		min = new Vector2(-restrictedSize.x / 2, -restrictedSize.y / 2);
		max = new Vector2(restrictedSize.x / 2, restrictedSize.y / 2);

		enabled = true;
	}
}
