/*
 * Runs the mod under xUnit against the stub engine. Hold builds a driver with one translating
 * child and runs one UpdateInteraction frame with the hand at a given spot, and the theory then
 * reads both the turned transform and the child. Logged swaps Console.Out for a StringWriter, so
 * whatever the stub Debug.Log prints during an action comes back as text.
 */
using System;
using System.IO;
using FistVR;
using UnityEngine;
using Xunit;

// One class, so the tests that read the log run one after another.
public class ModTests
{
    // A driver from -30 to 60 degrees with a child from z 0 to z 1, held for one frame.
    static RotatingAnimationDriver Hold(AnimationAxis axis, Vector3 handPosition, bool clampRotation)
    {
        var driver = new GameObject().AddComponent<RotatingAnimationDriver>();
        driver.rotatingTransform = driver.transform;
        driver.axis = axis;
        driver.minAngle = -30;
        driver.maxAngle = 60;
        driver.clampRotation = clampRotation;
        var child = new GameObject().AddComponent<BaseAnimatedComponent>();
        child.animationType = AnimationType.translate;
        child.endValue = new Vector3(0, 0, 1);
        driver.animatedChildren.Add(child);
        var hand = new GameObject().AddComponent<FVRViveHand>();
        hand.transform.position = handPosition;
        driver.UpdateInteraction(hand);
        return driver;
    }

    static string Logged(Action action)
    {
        var log = new StringWriter();
        // The stub Debug.Log writes to Console, so its output lands in this writer; the redirect
        // stays in place after the call.
        Console.SetOut(log);
        action();
        // Trim drops the line ending that WriteLine adds.
        return log.ToString().Trim();
    }

    /// <summary>
    /// In the x row the hand at (0, -1, 1) gives 45 degrees, inside -30..60, so the value is (45 +
    /// 30) / (60 + 30) = 75/90.
    /// </summary>
    [Theory]
    [InlineData(AnimationAxis.x, 0, -1, 1, true, "(45, 0, 0)", 75f / 90)]
    [InlineData(AnimationAxis.y, 1, 0, 1, true, "(0, 45, 0)", 75f / 90)]
    [InlineData(AnimationAxis.z, -1, 1, 0, true, "(0, 0, 45)", 75f / 90)]
    // Past maxAngle: clamped, the angle stops there; unclamped, it goes on while the value stays 1.
    [InlineData(AnimationAxis.y, 1, 0, 0, true, "(0, 60, 0)", 1)]
    [InlineData(AnimationAxis.y, 1, 0, 0, false, "(0, 90, 0)", 1)]
    public void HeldDriverTurnsTowardTheHandAndAnimatesItsChildren(AnimationAxis axis, float x, float y, float z, bool clampRotation, string eulers, float position)
    {
        var driver = Hold(axis, new Vector3(x, y, z), clampRotation);
        Assert.Equal(eulers, driver.rotatingTransform.localEulerAngles.ToString());
        // Compared to five decimals, since the value comes out of float arithmetic.
        Assert.Equal(position, driver.currentPosition, 5);
        // The child goes from z 0 to z 1, so after Lerp its z equals the driver's value.
        Assert.Equal(driver.currentPosition, driver.animatedChildren[0].transform.localPosition.z);
    }

    /// <summary>
    /// Animate(0.25) lerps from zero to (4, 8, 12), giving (1, 2, 3) on the transform of the chosen
    /// type while the others keep their defaults; none matches no case and changes nothing.
    /// </summary>
    [Theory]
    [InlineData(AnimationType.rotate, "(1, 2, 3) (0, 0, 0) (1, 1, 1)")]
    [InlineData(AnimationType.translate, "(0, 0, 0) (1, 2, 3) (1, 1, 1)")]
    [InlineData(AnimationType.scale, "(0, 0, 0) (0, 0, 0) (1, 2, 3)")]
    [InlineData(AnimationType.none, "(0, 0, 0) (0, 0, 0) (1, 1, 1)")]
    public void AnimatedComponentSetsTheTransformOfItsType(AnimationType type, string eulersPositionScale)
    {
        var child = new GameObject().AddComponent<BaseAnimatedComponent>();
        child.animationType = type;
        child.endValue = new Vector3(4, 8, 12);
        child.Animate(0.25f);
        Transform t = child.transform;
        Assert.Equal(eulersPositionScale, $"{t.localEulerAngles} {t.localPosition} {t.localScale}");
    }

    [Fact]
    public void DynamicMethodCallerCallsTheEmittedMethodOnAwake()
    {
        // Making the component is the whole action, since AddComponent sends it Awake.
        Assert.Equal("It was called! 0.5", Logged(() => new GameObject().AddComponent<DynamicMethodCaller>()));
    }

    [Fact]
    public void TestLoggerLogsItsMessage()
    {
        Assert.Equal("door opened", Logged(() => new GameObject().AddComponent<TestLogger>().LogTest("door opened")));
    }

    [Fact]
    public void InverseLerpsGiveTheFractionFromAToB()
    {
        // A point off the line and past b is projected onto it, not clamped.
        Assert.Equal(1.5f, TransformUtils.Vector3InverseLerp(new Vector3(0, 0, 0), new Vector3(2, 0, 0), new Vector3(3, 5, 0)));
        var a = Quaternion.Euler(0, 0, 0);
        // 30 of 90 degrees gives one third; three decimals allow for rounding in the Acos.
        Assert.Equal(1f / 3, TransformUtils.QuaternionInverseLerp(a, Quaternion.Euler(0, 90, 0), Quaternion.Euler(0, 30, 0)), 3);
    }
}
