/*
 * Colors a UI graphic's vertices by height: the lowest vertex gets bottomColor, the highest gets
 * topColor, and those between are blended linearly. The first loop finds the lowest and highest y,
 * starting both from the first vertex. With bottomY 0 and topY 40, a vertex at y 10 gets a quarter
 * of the way to topColor.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.Events;

[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseVertexEffect
{
	[SerializeField]
	private Color32 topColor = Color.white;
	
	[SerializeField]
	private Color32 bottomColor = Color.black;

	public override void ModifyVertices(List<UIVertex> vertexList)
	{
		if (!IsActive() || vertexList.Count == 0)
		{
			return;
		}
		
		int count = vertexList.Count;
		float bottomY = vertexList[0].position.y;
		float topY = vertexList[0].position.y;

		for (int i = 1; i < count; i++)
		{
			float y = vertexList[i].position.y;
			if (y > topY)
			{
				topY = y;
			}
			else if (y < bottomY)
			{
				bottomY = y;
			}
		}

		float uiElementHeight = topY - bottomY;

		for (int i = 0; i < count; i++)
		{
			UIVertex vertex = vertexList[i];
			vertex.color = Color32.Lerp(bottomColor, topColor, (vertex.position.y - bottomY) / uiElementHeight);
			vertexList[i] = vertex;
		}
	}
}
