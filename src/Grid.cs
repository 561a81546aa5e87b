using UnityEngine;

public class Grid : MonoBehaviour {
	public static GameObject go;
	public static MeshRenderer meshRenderer;
	
	
	//
	// PROPERTIES
	//
	
	public static Grid component;

	
	//
	// PUBLIC FIELDS
	//
	
	public float	m_MainSpacing	= 1;				// spacing between main lines
	public int		m_LineCount		= 10;				// number of lines in both x and z (total, 2x number will be drawn)

	public int 		m_SubSplit		= 0;				// number of sub lines between main


	public Color	m_CenterLineColor	= new Color(1,1,1,1);	// color of main center lines
	public Color	m_MainLineColor		= new Color(1,1,1,0.5f);	// color of main lines
	public Color	m_SubLineColor		= new Color(1,1,1,0.25f);	// color of sub lines
	
	public Material lineCenterMaterial = null;		// Center material to draw lines with
	public Material lineMainMaterial   = null;		// Main material to draw lines with
	public Material lineSubMaterial    = null;		// Sub material to draw lines with

	Material[] matLs;
	
	// alpha
	
	public bool updateAlpha = false;
	public bool show = false;
	public float alpha = 0f;
	float alphaMax = 0.03f;
	float coefShow = 0.2f;
	
	//
	// INITIALIZATION
	//

	public static void Start(){
		go = new GameObject("Script_Grid");
		go.transform.parent = ObjectList.trScript;
		component = go.AddComponent<Grid>();
		meshRenderer = go.AddComponent<MeshRenderer>();

		component.lineCenterMaterial = NewMaterial();
		component.lineMainMaterial = NewMaterial();
		component.lineSubMaterial = NewMaterial();
		
		component.Init();
		component.enabled = false;
	}
	
	void Init(){
		lineMainMaterial.color = m_MainLineColor;
		matLs = new Material[1]{lineMainMaterial};
	}
	
	static Material NewMaterial(){
		return new Material ("Shader \"Lines/Background\" { Properties { _Color (\"Main Color\", Color) = (1,1,.1,1) } SubShader { Pass { ZWrite on  Blend SrcAlpha OneMinusSrcAlpha Colormask RGBA Lighting Off Offset 1, 1 Color[_Color] }}}");
	}

	//
	// UPDATE
	//
	
	void Update(){
		if(updateAlpha){
			if(show){
				alpha += Time.deltaTime*coefShow;
				if(alpha>=alphaMax){
					alpha=alphaMax;
					updateAlpha=false;
				}
				SetMaterialAlpha();
			}else{
				alpha -= Time.deltaTime*coefShow;
				SetMaterialAlpha();
				if(alpha<=0){
					updateAlpha=false;
					alpha=0;
					enabled=false;
				}
			}
		}
	}
	
	void SetMaterialAlpha(){
		foreach(Material mat in matLs){
			mat.color = new Color(mat.color.r,mat.color.g,mat.color.b,alpha);
		}
	}
	
	public void State(bool state){
		if(state){
			alpha = 0;
			SetMaterialAlpha();
			enabled = true;
		}
		show = state;
		updateAlpha = true;
	}
	
	//
	// DRAWING
	//
	void OnRenderObject(){
		
		lineCenterMaterial.SetPass(0);
		GL.PushMatrix();
		GL.MultMatrix(transform.localToWorldMatrix);
	
		float end = -m_MainSpacing * m_LineCount;
		float start = m_MainSpacing * m_LineCount;

		lineMainMaterial.SetPass(0);
		GL.Begin(GL.LINES);
		
		float pos;
			
		for (int i = 0; i <= m_LineCount; ++i){
			pos = (i * m_MainSpacing);
			GL.Vertex3(end, 0.0f, pos);
			GL.Vertex3(start, 0.0f, pos);
			GL.Vertex3(end, 0.0f, -pos);
			GL.Vertex3(start, 0.0f, -pos);
			
			GL.Vertex3(pos, 0.0f, end);
			GL.Vertex3(pos, 0.0f, start);
			GL.Vertex3(-pos, 0.0f, end);
			GL.Vertex3(-pos, 0.0f, start);
		}
		GL.End();
		GL.PopMatrix();
	}
}
