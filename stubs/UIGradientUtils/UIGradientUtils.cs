// Stand-in for UIGradientUtils from the Unity-UI-Gradient package (plain code): the gradient maths
// UITextGradient calls, written from its use. A Matrix2x3 is a 2x3 affine matrix; LocalPositionMatrix
// maps a point of the rect into gradient space, where y runs along the gradient's direction and
// x across it, the rect's centre staying at (0.5, 0.5).
using UnityEngine;

public static class UIGradientUtils
{
    public struct Matrix2x3
    {
        public float m00, m01, m02, m10, m11, m12;

        public Matrix2x3(float m00, float m01, float m02, float m10, float m11, float m12)
        {
            this.m00 = m00;
            this.m01 = m01;
            this.m02 = m02;
            this.m10 = m10;
            this.m11 = m11;
            this.m12 = m12;
        }

        public static Vector2 operator *(Matrix2x3 m, Vector2 v)
        {
            return new Vector2(m.m00 * v.x + m.m01 * v.y + m.m02, m.m10 * v.x + m.m11 * v.y + m.m12);
        }
    }

    /// <summary>The corners of a quad in the order a Text's vertices come: top-left, top-right, bottom-right, bottom-left.</summary>
    public static readonly Vector2[] VerticePositions = new Vector2[] { Vector2.up, Vector2.one, Vector2.right, Vector2.zero };

    /// <summary>The unit direction for an angle in degrees, counter-clockwise from the x axis.</summary>
    public static Vector2 RotationDir(float angle)
    {
        float rad = angle * Mathf.Deg2Rad;
        return new Vector2(Mathf.Cos(rad), Mathf.Sin(rad));
    }

    /// <summary>
    /// The matrix taking p to: u = (p - rect.min) / rect.size - 0.5 (the rect centred on 0, unit
    /// size), then y = dot(u, dir) + 0.5 (along the gradient) and x = dot(u, (-dir.y, dir.x)) + 0.5
    /// (across it). At angle 90 y is 0 at the bottom and 1 at the top; at angle 0, left to right.
    /// </summary>
    public static Matrix2x3 LocalPositionMatrix(Rect rect, Vector2 dir)
    {
        float cos = dir.x;
        float sin = dir.y;
        float sx = 1f / rect.width;
        float sy = 1f / rect.height;
        // u = (p.x * sx - ax, p.y * sy - ay) with the rect's min moved to -0.5
        float ax = rect.xMin * sx + 0.5f;
        float ay = rect.yMin * sy + 0.5f;
        // x' = -sin * u.x + cos * u.y + 0.5 ; y' = cos * u.x + sin * u.y + 0.5
        return new Matrix2x3(
            -sin * sx, cos * sy, -(-sin * ax + cos * ay) + 0.5f,
            cos * sx, sin * sy, -(cos * ax + sin * ay) + 0.5f);
    }
}
