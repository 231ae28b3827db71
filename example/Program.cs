// Plays the host's part: makes the mod's objects as the engine does and calls them as the game does.
using FistVR;
using UnityEngine;

new GameObject().AddComponent<DynamicMethodCaller>();

var hinge = new GameObject().AddComponent<RotatingAnimationDriver>();
hinge.rotatingTransform = hinge.transform;
hinge.axis = AnimationAxis.y;
hinge.minAngle = -30;
hinge.maxAngle = 60;
var door = new GameObject().AddComponent<BaseAnimatedComponent>();
door.animationType = AnimationType.rotate;
door.endValue = new Vector3(0, 90, 0);
var latch = new GameObject().AddComponent<BaseAnimatedComponent>();
latch.animationType = AnimationType.translate;
latch.startValue = new Vector3(0, 0, 1);
latch.endValue = new Vector3(0, 0, 2);
hinge.animatedChildren.Add(door);
hinge.animatedChildren.Add(latch);

// The game's hand calls UpdateInteraction every frame while it holds the handle.
var hand = new GameObject().AddComponent<FVRViveHand>();
foreach (var position in new[] { new Vector3(1, 0, 1), new Vector3(1, 0, -1), new Vector3(0, 0, 1) })
{
    hand.transform.position = position;
    hinge.UpdateInteraction(hand);
    Debug.Log($"hand {position}: angle {hinge.currentAngle}, value {hinge.currentPosition}, door {door.transform.localEulerAngles}, latch {latch.transform.localPosition}");
}

new GameObject().AddComponent<TestLogger>().LogTest("Hinge let go");
