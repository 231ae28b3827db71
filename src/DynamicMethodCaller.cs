/*
 * Builds a one-float runtime method in IL when the component awakes, whose body forwards its
 * argument to TestMethod, then invokes it once so the console logs the value.
 */
using System;
using System.Reflection.Emit;
using UnityEngine;

public class DynamicMethodCaller : MonoBehaviour
{
    public delegate void DynamicDelegate(float t);

    void Awake()
    {
        CreateDynamicMethod();
    }

    void CreateDynamicMethod()
    {
        Type[] paramTypes = new Type[] { typeof(float) };
        DynamicMethod dynamic = new DynamicMethod("Test", null, paramTypes);
        var il = dynamic.GetILGenerator();
        il.Emit(OpCodes.Nop);
        // The dynamic method is static, so argument 0 is the float parameter itself.
        il.Emit(OpCodes.Ldarg, 0);
        il.Emit(OpCodes.Call, new Action<float>(TestMethod).Method);
        il.Emit(OpCodes.Nop);
        il.Emit(OpCodes.Ret);
        // The target is null because the method is static; passing 0.5f logs "It was called! 0.5".
        dynamic.Invoke(null, new object[] {0.5f});
    }

    public static void TestMethod(float t)
    {
        Debug.Log("It was called! " + t);
    } 
}
