/*
 * Small static helpers grouped by namespace. They split text by a regular expression, paint square
 * areas of a texture that maps world x and z to pixels, and collect the materials or the
 * skinned-mesh object of a model hierarchy. Others measure distances and pass a web or mailto link
 * to Application.OpenURL. None of them keeps state between calls.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace VELDANIA.Parse
{
	public static class String
	{
		// ----------------------------------------------
		// ToArray() : splits by a pattern and keeps the empty cells
		// ----------------------------------------------
		public static string[] ToArray(this string str, string separator)
		{
			// The separator is a regular-expression pattern, so characters such as | or . must be
			// escaped. For example, "a,,b" split by "," gives three cells, and the middle one is
			// empty.
			return Regex.Split(str, separator);
		}
	}
}

namespace VELDANIA.Texture
{
	public static class Pixel
	{
		// ----------------------------------------------
		// EditAreaFromPosition() : paints the square around a world position on a level-sized texture
		// ----------------------------------------------
		public static void EditAreaFromPosition(Color color, Vector3 position, int radius, Texture2D texture)
		{
			Paint(color, position, radius, texture);
			// Apply uploads the pixels set by SetPixel; without it the change does not show.
			texture.Apply();
		}
		
		public static void EditAreaFromPositionLs(Color color, List<Vector3> positions, List<int> radius, Texture2D texture)
		{
			for(int i = 0; i < positions.Count; i++)
			{
				Paint(color, positions[i], radius[i], texture);
			}
			// Apply runs once after all the areas are painted, not once per area. The radius list
			// is read in step with the positions.
			texture.Apply();
		}
		
		// The texture's centre is the world origin, one pixel a cell; radius 1 paints the cell alone.
		static void Paint(Color color, Vector3 position, int radius, Texture2D texture)
		{
			// For example, with width 64 and x 3.2, floor(32 + 3.2 - 0.5) gives 34. Radius 2 then
			// paints columns 33 to 35, a 3 by 3 square, and a radius of 0 or less paints nothing.
			int cx = Mathf.FloorToInt(texture.width / 2 + position.x - 0.5f);
			int cy = Mathf.FloorToInt(texture.height / 2 + position.z - 0.5f);
			
			for(int x = cx - radius + 1; x < cx + radius; x++)
			{
				for(int y = cy - radius + 1; y < cy + radius; y++)
				{
					// Pixels that fall past the texture's edges are skipped.
					if(x >= 0 && y >= 0 && x < texture.width && y < texture.height) texture.SetPixel(x, y, color);
				}
			}
		}
	}
}

namespace VELDANIA.ModelStructure
{
	public static class Materials
	{
		// ----------------------------------------------
		// GetSharedMaterials() : every renderer's shared materials in the hierarchy
		// ----------------------------------------------
		public static List<Material> GetSharedMaterials(GameObject go)
		{
			List<Material> ls = new List<Material>();
			Collect(go.transform, ls);
			return ls;
		}
		
		static void Collect(Transform tr, List<Material> ls)
		{
			Renderer r = tr.GetComponent<Renderer>();
			if(r)
			{
				foreach(Material mat in r.sharedMaterials)
				{
					// Empty slots are skipped, and a material used by several renderers is listed
					// once, in the order it was first seen.
					if(mat && !ls.Contains(mat)) ls.Add(mat);
				}
			}
			foreach(Transform child in tr) Collect(child, ls);
		}
	}
	
	public static class Render
	{
		// ----------------------------------------------
		// TransformFromSkinnedMesh() : the object of the hierarchy that carries the skinned mesh
		// ----------------------------------------------
		public static Transform TransformFromSkinnedMesh(GameObject go)
		{
			// The search is depth-first with the root first, and it returns the first match or
			// null.
			if(go.GetComponent<SkinnedMeshRenderer>()) return go.transform;
			foreach(Transform child in go.transform)
			{
				Transform found = TransformFromSkinnedMesh(child.gameObject);
				if(found) return found;
			}
			return null;
		}
	}
}

namespace VELDANIA.Vector
{
	public static class Distance
	{
		public static float TwoVectors(Vector3 a, Vector3 b)
		{
			return Vector3.Distance(a, b);
		}
	}
}

namespace VELDANIA.GUI
{
	public static class Web
	{
		public static void OpenBrowser(string url)
		{
			Application.OpenURL(url);
		}
	}
	
	public static class Mail
	{
		public static void OpenComposer(string to, string subject, string body)
		{
			// The subject and body are percent-encoded so that spaces, & and = stay inside their
			// own parameters.
			Application.OpenURL("mailto:" + to + "?subject=" + System.Uri.EscapeDataString(subject) + "&body=" + System.Uri.EscapeDataString(body));
		}
	}
}

namespace VELDANIA.Attack
{
}

namespace VELDANIADebug
{
}
