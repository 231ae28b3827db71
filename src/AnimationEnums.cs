/// <summary>
/// Axis choices and animation kinds used by animated components and drivers.
/// </summary>
public enum AnimationType { rotate, translate, scale, none };
public enum AnimationAxis { x, y, z };
