/*
 * UI mesh effect that multiplies each vertex's existing color by a blend of m_color1 and m_color2,
 * chosen by the vertex's position along a direction rotated by m_angle.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/Text Gradient")]
public class UITextGradient : BaseMeshEffect 
{
	[Range(-180, 180)]
	public float m_angle = 0f;
	public Color m_color1 = Color.white;
	public Color m_color2 = Color.white;

	public override void ModifyMesh(VertexHelper vh)
	{
		if (!enabled)
		{
			return;
		}

		Rect rect = graphic.rectTransform.rect;
		Vector2 dir = UIGradientUtils.RotationDir(m_angle);
		var localPositionMatrix = UIGradientUtils.LocalPositionMatrix(new Rect(0, 0, 1, 1), dir);

        UIVertex vertex = new UIVertex();
		// Modify the color of the vertices to aquire a gradient
		for (int i = 0; i < vh.currentVertCount; i++)
		{
		    vh.PopulateUIVertex(ref vertex, i);
		    // Index modulo four treats the vertices as groups of four corners per quad.
		    var localPositionV3 = UIGradientUtils.VerticePositions[i % 4];
			Vector2 localPos = localPositionMatrix * localPositionV3;
		    // Color.Lerp clamps the factor: y of 0 gives m_color2, 1 gives m_color1, 0.5 the
		    // midpoint.
		    vertex.color = vertex.color*Color.Lerp(m_color2, m_color1, localPos.y);
            vh.SetUIVertex(vertex, i);
		}
	}
}
