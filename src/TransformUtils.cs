/*
 * Finds how far a value lies between two endpoints: by projection for positions, and by angle for
 * rotations.
 */
using UnityEngine;

public static class TransformUtils
{
    public static float Vector3InverseLerp(Vector3 a, Vector3 b, Vector3 value)
    {
        Vector3 ab = b - a;
        Vector3 av = value - a;
        // Unclamped: a at zero, b=(2,0,0) and value=(3,1,0) give 1.5.
        return Vector3.Dot(av, ab) / Vector3.Dot(ab, ab);
    }

    public static float QuaternionInverseLerp(Quaternion a, Quaternion b, Quaternion value)
    {
        float abAngle = Quaternion.Angle(a, b); 
        float avAngle = Quaternion.Angle(a, value);
        // Only the angle from a counts, so the result is clamped to 0..1 whatever direction value
        // turns.
        return Mathf.InverseLerp(0, abAngle, avAngle);
    }
}
