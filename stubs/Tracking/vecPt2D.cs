// Stand-in for the AR tracking SDK's list of 2-D points (global namespace), used for the corners
// of the tracked page in camera-image pixels.
using System;

public class vecPt2D
{
    /// <summary>One point, in camera-image pixels.</summary>
    public struct Pt2D
    {
        public double x;
        public double y;
    }

    private readonly Pt2D[] points;

    /// <summary>Points from x, y pairs.</summary>
    internal vecPt2D(double[] xy)
    {
        if (xy.Length % 2 != 0)
        {
            throw new ArgumentException("Corner coordinates come in x, y pairs.");
        }
        points = new Pt2D[xy.Length / 2];
        for (int i = 0; i < points.Length; i++)
        {
            points[i] = new Pt2D { x = xy[2 * i], y = xy[2 * i + 1] };
        }
    }

    public int Count
    {
        get { return points.Length; }
    }

    public Pt2D this[int index]
    {
        get { return points[index]; }
    }
}
