// Stand-in for the Dreamteck Splines asset: a spline is the polyline through its points (world
// space), measured by length.
using System;
using UnityEngine;

namespace Dreamteck.Splines
{
    public class SplineSample
    {
        public float percent;
        public Vector3 position;
    }

    public class SplineComputer : MonoBehaviour
    {
        public Vector3[] points = new Vector3[0];

        public float CalculateLength()
        {
            float length = 0;
            for (int i = 1; i < points.Length; i++)
            {
                length += Vector3.Distance(points[i - 1], points[i]);
            }
            return length;
        }

        // The point at that share of the polyline's length.
        public Vector3 EvaluatePosition(double percent)
        {
            if (points.Length == 0)
            {
                return transform.position;
            }
            float distance = (float)Math.Max(0, Math.Min(1, percent)) * CalculateLength();
            for (int i = 1; i < points.Length; i++)
            {
                float segment = Vector3.Distance(points[i - 1], points[i]);
                if (distance <= segment && segment > 0)
                {
                    return Vector3.Lerp(points[i - 1], points[i], distance / segment);
                }
                distance -= segment;
            }
            return points[points.Length - 1];
        }

        // The nearest point of the polyline to the given one, with its percent.
        public SplineSample Project(Vector3 point, double from = 0, double to = 1)
        {
            float total = CalculateLength();
            var best = new SplineSample { position = points.Length > 0 ? points[0] : transform.position };
            float bestDistance = float.MaxValue;
            float walked = 0;
            for (int i = 1; i < points.Length; i++)
            {
                Vector3 a = points[i - 1];
                Vector3 d = points[i] - a;
                float segment = d.magnitude;
                float t = segment > 0 ? Math.Max(0, Math.Min(1, (point.x - a.x) * d.x / (segment * segment) +
                                                                 (point.y - a.y) * d.y / (segment * segment) +
                                                                 (point.z - a.z) * d.z / (segment * segment))) : 0;
                Vector3 p = a + d * t;
                float percent = total > 0 ? (walked + segment * t) / total : 0;
                float distance = Vector3.Distance(p, point);
                if (distance < bestDistance && percent >= from - 1e-6 && percent <= to + 1e-6)
                {
                    bestDistance = distance;
                    best = new SplineSample { percent = percent, position = p };
                }
                walked += segment;
            }
            return best;
        }
    }

    // Moves its transform along the spline at followSpeed units a second while follow is on and it
    // is enabled.
    public class SplineFollower : MonoBehaviour
    {
        public SplineComputer spline;
        public bool follow = true;
        public float followSpeed = 1;
        private float _percent;

        private void Update()
        {
            if (!follow || spline == null)
            {
                return;
            }
            float length = spline.CalculateLength();
            if (length > 0)
            {
                // Percent only climbs to 1 and then stays there. This stub has no wrap mode, so
                // the follower neither loops nor turns back at the end of the spline, as the
                // asset's own follower can.
                _percent = Math.Min(1, _percent + followSpeed * Time.deltaTime / length);
            }
            transform.position = spline.EvaluatePosition(_percent);
        }
    }
}
