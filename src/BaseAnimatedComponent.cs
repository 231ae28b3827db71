using UnityEngine;

/// <summary>
/// A child that a driver animates with its value from 0 to 1, between its state at 0 and its state at 1.
/// </summary>
public class BaseAnimatedComponent : MonoBehaviour
{
    public AnimationType animationType;
    public Vector3 startValue;
    public Vector3 endValue;

    public virtual void Animate(float animationValue)
    {
        Vector3 value = Vector3.Lerp(startValue, endValue, animationValue);
        switch (animationType)
        {
            case AnimationType.rotate:
                transform.localEulerAngles = value;
                break;
            case AnimationType.translate:
                transform.localPosition = value;
                break;
            case AnimationType.scale:
                transform.localScale = value;
                break;
        }
    }
}
