/*
 * Turns a transform about one of its local axes to follow the hand holding this interactive
 * object, then passes a normalized rotation value to child animated components. Each interaction
 * update projects the hand offset and a reference direction of the transform onto the plane of the
 * rotation axis. It measures the signed angle between them and accumulates it into currentAngle,
 * which is optionally clamped. The result is written as local Euler angles on the chosen axis and
 * mapped to 0..1 between minAngle and maxAngle for the children.
 */
using FistVR;
using System.Collections.Generic;
using UnityEngine;

public class RotatingAnimationDriver : FVRInteractiveObject
{
    public Transform rotatingTransform;
    public float currentAngle;
    public float minAngle;
    public float maxAngle;
    /// <summary>
    /// Recomputed from currentAngle on every interaction update, so a value set elsewhere is
    /// replaced once the object is held.
    /// </summary>
    [HideInInspector]
    public float currentPosition;
    public AnimationAxis axis;
    public bool clampRotation = true;

    public List<BaseAnimatedComponent> animatedChildren = new List<BaseAnimatedComponent>();

    public override void UpdateInteraction(FVRViveHand hand)
    {
        base.UpdateInteraction(hand);

        Vector3 vectorFromTransformToHand = Vector3.ProjectOnPlane((hand.transform.position - rotatingTransform.position), GetAxisOfRotation());
        Vector3 forwardOfRotatingTransform = Vector3.ProjectOnPlane(axis == AnimationAxis.x || axis == AnimationAxis.y ? rotatingTransform.forward : rotatingTransform.up, GetAxisOfRotation());
        float angle = SignedAngleBetween(forwardOfRotatingTransform, vectorFromTransformToHand, GetAxisOfRotation());

        // The hand's offset from forward (from up around z, where forward is the axis) is added each
        // frame, so the transform turns toward the hand until that direction points at it.
        currentAngle += angle;

        if (clampRotation)
            currentAngle = Mathf.Clamp(currentAngle, minAngle, maxAngle);

        Vector3 rotEulers = GetEulersFromAngle(currentAngle);
        // The other two Euler components are always zero, so any other local rotation on the
        // transform is replaced.
        rotatingTransform.localEulerAngles = rotEulers;

        currentPosition = GetAnimationValueFromAngle(currentAngle);
        UpdateAnimationChildren(currentPosition);
    }

    float SignedAngleBetween(Vector3 a, Vector3 b, Vector3 n)
    {
        float angle = Vector3.Angle(a, b);
        // Vector3.Angle is unsigned (0 to 180), so the sign comes from whether a cross b points
        // along n or against it; Mathf.Sign gives 1 for zero, so parallel vectors count as
        // positive.
        float sign = Mathf.Sign(Vector3.Dot(n, Vector3.Cross(a, b)));
        return angle * sign;
    }

    void UpdateAnimationChildren(float animationValue)
    {
        // Every child gets the same 0..1 value, in list order.
        foreach (BaseAnimatedComponent child in animatedChildren)        
            child.Animate(animationValue);
    }

    float GetAnimationValueFromAngle(float angle) 
    { 
        // InverseLerp clamps to 0..1, so with clamping off, angles past the limits still give 0 or
        // 1; for example, min -45, max 45 and angle 0 give 0.5.
        return Mathf.InverseLerp(minAngle, maxAngle, angle); 
    }

    Vector3 GetEulersFromAngle(float angle)
    {
        Vector3 eulers = new Vector3();
        switch(axis)
        {
            case AnimationAxis.x:
                eulers = new Vector3(angle, 0, 0);
                break;
            case AnimationAxis.y:
                eulers = new Vector3(0, angle, 0);
                break;
            default:
                eulers = new Vector3(0, 0, angle);
                break;
        }
        return eulers;
    }

    /// <summary>
    /// Picks the component of vector that matches the selected axis, with z as the fallback.
    /// </summary>
    float GetAxisValue(Vector3 vector)
    {
        switch (axis)
        {
            case AnimationAxis.x:
                return vector.x;
            case AnimationAxis.y:
                return vector.y;
            default:
                return vector.z;
        }
    }

    Vector3 GetAxisOfRotation()
    {
        switch (axis)
        {
            case AnimationAxis.x:
                return rotatingTransform.right;
            case AnimationAxis.y:
                return rotatingTransform.up;
            default:
                return rotatingTransform.forward;
        }
    }
}
