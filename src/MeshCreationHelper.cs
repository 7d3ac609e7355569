using UnityEngine;
using System.Collections.Generic;

public static class MeshCreationHelper {

	/// <summary>
	/// Builds a standalone mesh from one submesh. The used vertices keep their original order and
	/// get new indices.
	/// </summary>
	public static Mesh CreateMesh(Mesh oldMesh, int subIndex) {
		Mesh mesh = new Mesh();
		
		//List to hold all the triangle indices for submesh[subIndex]
		List<int> triangles = new List<int>();
		triangles.AddRange(oldMesh.GetTriangles(subIndex));
		
		//Lists to hold all the vertices,uv coordinates and vertex colors which we wish to include in the new mesh
		List<Vector3> verts = new List<Vector3>();
		List<Vector2> uvs = new List<Vector2> ();
		List<Color32> col32 = new List<Color32> ();
		
		//Dictionary that will record at which position the old vertices have been added to the new list. We'll use this association in a moment.
		Dictionary<int, int> newVertPosition = new Dictionary<int, int>();
		
		//Loop over all vertices and store which ones are part of our submesh subIndex in the new lists
		
		int counter = 0;
		
		for(int i=0; i < oldMesh.vertices.Length; i++) {
			if(triangles.Contains(i)) {
				verts.Add(oldMesh.vertices[i]);
				// The old mesh must have uv and colors32 arrays as long as its vertices, or these
				// reads go out of range.
				uvs.Add(oldMesh.uv[i]);
				col32.Add(oldMesh.colors32[i]);
				newVertPosition.Add(i, counter);
				counter++;
			}
		}
		
		//Lets create a useable array of our dictionary
		int[] oldTriPosition = new int[triangles.Count];
		for(int j=0; j<oldTriPosition.Length; j++) {
			// Remaps indices: if old vertices 4, 7 and 9 are used, they become 0, 1 and 2, so the
			// triangle (9,4,7) becomes (2,0,1).
			oldTriPosition[j] = newVertPosition[triangles[j]];
		}
		
		//Assign the pieces to our new Mesh instance
		mesh.vertices = verts.ToArray();
		mesh.uv = uvs.ToArray();
		mesh.triangles = oldTriPosition;
		mesh.colors32 = col32.ToArray ();
		// Only positions, uv and colours are copied, so bounds and normals are rebuilt.
		mesh.RecalculateBounds ();
		mesh.RecalculateNormals ();
		return mesh;
	}

}
