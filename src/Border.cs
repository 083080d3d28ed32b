/*
 * Axis-aligned rectangle tests for a 2D area placed at the object's position plus the offset
 * center, with extent size. A point, another Border or a line segment can be tested against it,
 * and the line test combines the point test with four edge-crossing tests. All comparisons are
 * strict, so touching an edge or a corner does not count as overlap. ExecuteInEditMode lets the
 * component run in the editor as well as in play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Border : MonoBehaviour
{
    public Vector2 size, center;

    /// <summary>
    /// Rebuilt on each read from the current transform position, so it follows the object as it
    /// moves.
    /// </summary>
    public Bounds bounds
    {
        get { return new Bounds((Vector2)transform.position + center, size); }
    }

    public bool OverlapPoint(Vector2 pnt)
    {
        bool inLeft, inRight, inUp, inDown;
        // Moves the point into the border's local offset space, so it can be compared directly
        // against center ± size/2.
        pnt -= (Vector2)transform.position;
        inLeft = pnt.x < center.x + size.x / 2;
        inRight = pnt.x > center.x - size.x / 2;
        inUp = pnt.y < center.y + size.y / 2;
        inDown = pnt.y > center.y - size.y / 2;

        return inLeft && inRight && inUp && inDown;
    }

    public bool OverlapBorder(Border border)
    {
        bool inX = false, inY = false;
        Bounds b1 = bounds, b2 = border.bounds;
        // Each axis is true when the two intervals overlap by a positive length. For example, x
        // ranges [0,2] and [2,4] give 2 > 2, which is false, so no overlap.
        if ((b1.min.x > b2.min.x && b1.min.x < b2.max.x) || (b1.max.x > b2.min.x && b1.min.x < b2.max.x))
        {
            inX = true;
        }
        if ((b1.min.y > b2.min.y && b1.min.y < b2.max.y) || (b1.max.y > b2.min.y && b1.min.y < b2.max.y))
        {
            inY = true;
        }
        return inY && inX;
    }

    public bool OverlapLine(Vector2 pnt1, Vector2 pnt2)
    {
        // A segment with either end inside the rectangle overlaps it even if it crosses no edge.
        if (OverlapPoint(pnt1) || OverlapPoint(pnt2))
            return true;
        Bounds b = bounds;
        // Corners run min, top-left, max, bottom-right, so the four LinesCross calls walk the
        // left, top, right and bottom edges in turn.
        Vector2 p1 = b.min, p2 = b.min + new Vector3(0, b.size.y),
            p3 = b.max, p4 = b.max - new Vector3(0, b.size.y);
        return LinesCross(pnt1, pnt2, p1, p2) || LinesCross(pnt1, pnt2, p2, p3) || LinesCross(pnt1, pnt2, p3, p4) || LinesCross(pnt1, pnt2, p4, p1);
    }

    bool LinesCross(Vector2 pnt11, Vector2 pnt12, Vector2 pnt21, Vector2 pnt22)
    {
        float maxX1 = Mathf.Max(pnt11.x, pnt12.x),
            maxY1 = Mathf.Max(pnt11.y, pnt12.y),
            minX1 = Mathf.Min(pnt11.x, pnt12.x),
            minY1 = Mathf.Min(pnt11.y, pnt12.y);
        float maxX2 = Mathf.Max(pnt21.x, pnt22.x),
            maxY2 = Mathf.Max(pnt21.y, pnt22.y),
            minX2 = Mathf.Min(pnt21.x, pnt22.x),
            minY2 = Mathf.Min(pnt21.y, pnt22.y);
        // Cheap rejection: if the segments' bounding boxes are disjoint they cannot cross.
        if (minX1 > maxX2 || maxX1 < minX2 || minY1 > maxY2 || maxY1 < minY2)
            return false;
        float a1 = pnt12.x - pnt11.x, b1 = pnt12.y - pnt11.y, a2 = pnt22.x - pnt21.x, b2 = pnt22.y - pnt21.y;
        // A zero cross product means the segments are parallel or collinear, which is reported as
        // not crossing, even when collinear segments overlap.
        if (b2 * a1 - a2 * b1 == 0) { return false; }

        float NuA = (pnt22.x - pnt21.x) * (pnt11.y - pnt21.y) - (pnt22.y - pnt21.y) * (pnt11.x - pnt21.x);
        float NuB = (pnt12.x - pnt11.x) * (pnt11.y - pnt21.y) - (pnt12.y - pnt11.y) * (pnt11.x - pnt21.x);
        float De = (pnt22.y - pnt21.y) * (pnt12.x - pnt11.x) - (pnt12.y - pnt11.y) * (pnt22.x - pnt21.x);
        // uA and uB are the crossing's fractions along each segment. For (0,0)-(2,2) against
        // (0,2)-(2,0), De = -8 and NuA = NuB = -4, so both fractions are 0.5 and the segments
        // cross.
        float uA = NuA / De, uB = NuB / De;

        // The strict bounds exclude crossings exactly at an endpoint.
        return uA > 0 && uA < 1 && uB > 0 && uB < 1;
    }
}
