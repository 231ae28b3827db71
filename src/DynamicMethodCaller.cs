using System;
using System.Reflection.Emit;
using UnityEngine;

public class DynamicMethodCaller : MonoBehaviour
{
    public delegate void DynamicDelegate(float t);

    private static Action<float> cachedTestMethod;

    void Awake()
    {
        CreateDynamicMethod();
    }

    void CreateDynamicMethod()
    {
        Type[] paramTypes = new Type[1] { typeof(float) };
        DynamicMethod dynamic = new DynamicMethod("Test", null, paramTypes);
        var il = dynamic.GetILGenerator();
        il.Emit(OpCodes.Nop);
        il.Emit(OpCodes.Ldarg, 0);
        // The delegate is static, so it is built once and reused by every instance.
        if (cachedTestMethod == null)
            cachedTestMethod = new Action<float>(TestMethod);
        // Calls the static method directly by its MethodInfo, with the float argument loaded
        // above.
        il.Emit(OpCodes.Call, cachedTestMethod.Method);
        il.Emit(OpCodes.Nop);
        il.Emit(OpCodes.Ret);
        dynamic.Invoke(null, new object[1] {0.5f});
    }

    public static void TestMethod(float t)
    {
        Debug.Log("It was called! " + t);
    } 
}
