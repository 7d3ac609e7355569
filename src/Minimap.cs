/*
 * Draws the track outline in a LineRenderer from the same "<level>_Puntos" waypoint text. Each
 * point's x and z become the line's x and y. One extra vertex repeats the first point, closing the
 * loop, so the vertex count is the number of lines plus one.
 */
using UnityEngine;
using System.Globalization;

public class Minimap : MonoBehaviour {
	string text;
	public string filename = "level1_Puntos";
	public bool autoFile = true;
	void Start ()  {
		LineRenderer line = GetComponent<LineRenderer>();
		if (autoFile) {
			filename = Application.loadedLevelName + "_Puntos";
				}
		text = Resources.Load<TextAsset> (filename).text;
		string[] pointLines = text.Split('\n'); 
		line.SetVertexCount(pointLines.Length+1);
		for (int i=0; i<pointLines.Length; i++) {
			Vector3 newPosition = new Vector3(float.Parse(pointLines[i].Replace("\n",string.Empty).Split(',')[0], CultureInfo.InvariantCulture),float.Parse(pointLines[i].Replace("\n",string.Empty).Split(',')[2], CultureInfo.InvariantCulture),0);
			line.SetPosition(i,newPosition);
		}
		line.SetPosition(pointLines.Length, new Vector3(float.Parse(pointLines[0].Replace("\n",string.Empty).Split(',')[0], CultureInfo.InvariantCulture),float.Parse(pointLines[0].Replace("\n",string.Empty).Split(',')[2], CultureInfo.InvariantCulture),0));
	}
	
	// Update is called once per frame
	void Update () {
	}
}
