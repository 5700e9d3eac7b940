// The generated part that xLua's code generator writes next to the wrappers ("WrapPusher"): the typed
// Push/Update helpers the wrappers call on ObjectTranslator, written here as extension methods in namespace
// XLua over the runtime stand-in (stubs/XLua). Only the types in the build now have theirs; the pushers of
// the types not yet in the build (the Battle enums, CameraState, the MVVM watcher enums, Mycom, TextGradient)
// come with those types.
using System;

namespace XLua
{
    public static class WrapPusher
    {
        public static void PushDrareRiaLogLevel(this ObjectTranslator translator, IntPtr L, DrareRia.LogLevel value) => translator.Push(L, value);
        public static void PushUnityEngineRenderingGraphicsDeviceType(this ObjectTranslator translator, IntPtr L, UnityEngine.Rendering.GraphicsDeviceType value) => translator.Push(L, value);
        public static void PushUnityEngineAddressableAssetsAddressablesPlatform(this ObjectTranslator translator, IntPtr L, UnityEngine.AddressableAssets.AddressablesPlatform value) => translator.Push(L, value);
        public static void PushUnityEngineAddressableAssetsAddressablesMergeMode(this ObjectTranslator translator, IntPtr L, UnityEngine.AddressableAssets.Addressables.MergeMode value) => translator.Push(L, value);
        public static void PushUnityEngineResourceManagementAsyncOperationsAsyncOperationStatus(this ObjectTranslator translator, IntPtr L, UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus value) => translator.Push(L, value);
        public static void PushUnityEngineVector2(this ObjectTranslator translator, IntPtr L, UnityEngine.Vector2 value) => translator.Push(L, value);
        public static void PushUnityEngineVector3(this ObjectTranslator translator, IntPtr L, UnityEngine.Vector3 value) => translator.Push(L, value);
        public static void UpdateUnityEngineVector2(this ObjectTranslator translator, IntPtr L, int index, UnityEngine.Vector2 value) => translator.Update(L, index, value);
        public static void UpdateUnityEngineVector3(this ObjectTranslator translator, IntPtr L, int index, UnityEngine.Vector3 value) => translator.Update(L, index, value);
    }
}
