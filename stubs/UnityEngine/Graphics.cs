// Stand-in for the Unity engine: textures, meshes and lines as plain data. Nothing is rendered.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StbImageWriteSharp;

namespace UnityEngine {
	public enum TextureFormat { RGB24 }

	public enum FilterMode { Point, Bilinear }

	public class Texture : Object {
		public FilterMode filterMode = FilterMode.Bilinear;
	}

	public class Texture2D : Texture {
		public readonly int width, height;
		Color[] pixels;

		public Texture2D (int width, int height, TextureFormat format, bool mipmap, bool linear) {
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public void SetPixel (int x, int y, Color color) { pixels[y * width + x] = color; }
		public Color GetPixel (int x, int y) { return pixels[y * width + x]; }
		/// <summary>
		/// Empty in this stub, so set pixels are simply read back and nothing is uploaded, unlike
		/// Unity, where Apply sends the changes to the graphics card.
		/// </summary>
		public void Apply () { }

		/// <summary>RGB, rows from the top down: texture row 0 is the bottom one.</summary>
		public byte[] EncodeToPNG () {
			byte[] rgb = new byte[width * height * 3];
			for (int y = 0; y < height; y++) {
				for (int x = 0; x < width; x++) {
					Color32 c = GetPixel (x, height - 1 - y);
					int i = (y * width + x) * 3;
					rgb[i] = c.r;
					rgb[i + 1] = c.g;
					rgb[i + 2] = c.b;
				}
			}
			MemoryStream png = new MemoryStream ();
			new ImageWriter ().WritePng (rgb, width, height, ColorComponents.RedGreenBlue, png);
			return png.ToArray ();
		}
	}

	public class Mesh : Object {
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public Color32[] colors32 = new Color32[0];
		List<int[]> submeshes = new List<int[]> { new int[0] };

		public int subMeshCount {
			get { return submeshes.Count; }
			set { while (submeshes.Count < value) submeshes.Add (new int[0]); submeshes.RemoveRange (value, submeshes.Count - value); }
		}

		/// <summary>All submeshes' triangles; setting them makes a single submesh.</summary>
		public int[] triangles {
			get { return submeshes.SelectMany (t => t).ToArray (); }
			set { submeshes = new List<int[]> { value }; }
		}

		public int[] GetTriangles (int submesh) { return submeshes[submesh]; }
		public void SetTriangles (int[] triangles, int submesh) { submeshes[submesh] = triangles; }
		/// <summary>
		/// Both recalculations are empty in this stub, unlike Unity, which derives bounds and
		/// normals from the vertices.
		/// </summary>
		public void RecalculateBounds () { }
		public void RecalculateNormals () { }
	}

	public class LineRenderer : Component {
		Vector3[] positions = new Vector3[0];

		public void SetVertexCount (int count) { System.Array.Resize (ref positions, count); }
		public void SetPosition (int index, Vector3 position) { positions[index] = position; }
		public Vector3 GetPosition (int index) { return positions[index]; }
	}

	public class CanvasRenderer {
		float alpha = 1;

		public float GetAlpha () { return alpha; }
		public void SetAlpha (float alpha) { this.alpha = alpha; }
	}

	public struct UIVertex {
		public Vector3 position;
		public Color32 color;
	}
}
