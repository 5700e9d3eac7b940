// The generated part that xLua's code generator writes next to the wrappers ("WrapPusher"): the typed
// Push/Update helpers the wrappers call on ObjectTranslator, written here as extension methods in namespace
// XLua over the runtime stand-in (stubs/XLua). Only the types in the build now have theirs; the pushers of
// the types not yet in the build
// come with those types.
using System;

namespace XLua
{
    /// <summary>
    /// Each method here is a one-line extension on ObjectTranslator that hands a single value, and
    /// the Lua state pointer L unchanged, to the general Push or Update. The parameter fixes the
    /// value's static type, so a call site names exactly which type it sends. The method name is
    /// the type's full name with the dots dropped, so Battle.AimState gives PushBattleAimState.
    /// </summary>
    public static class WrapPusher
    {
        /// <summary>
        /// Enum pushers like this one pass the enum value straight to Push; how the value then
        /// looks on the Lua side is decided by Push, not here.
        /// </summary>
        public static void PushBattleAimState(this ObjectTranslator translator, IntPtr L, Battle.AimState value) => translator.Push(L, value);
        public static void PushBattleBarrackType(this ObjectTranslator translator, IntPtr L, Battle.BarrackType value) => translator.Push(L, value);
        public static void PushBattleBattleMode(this ObjectTranslator translator, IntPtr L, Battle.BattleMode value) => translator.Push(L, value);
        public static void PushBattleBuffType(this ObjectTranslator translator, IntPtr L, Battle.BuffType value) => translator.Push(L, value);
        public static void PushBattlePoolType(this ObjectTranslator translator, IntPtr L, Battle.PoolType value) => translator.Push(L, value);
        public static void PushBattleTargetRule(this ObjectTranslator translator, IntPtr L, Battle.TargetRule value) => translator.Push(L, value);
        public static void PushBattleUnitTag(this ObjectTranslator translator, IntPtr L, Battle.UnitTag value) => translator.Push(L, value);
        public static void PushBattleUnitTeam(this ObjectTranslator translator, IntPtr L, Battle.UnitTeam value) => translator.Push(L, value);
        public static void PushBattleUnitType(this ObjectTranslator translator, IntPtr L, Battle.UnitType value) => translator.Push(L, value);
        public static void PushBattleWeaponTriggerType(this ObjectTranslator translator, IntPtr L, Battle.WeaponTriggerType value) => translator.Push(L, value);
        /// <summary>
        /// CameraState has no namespace, so its pusher name is the bare type name.
        /// </summary>
        public static void PushCameraState(this ObjectTranslator translator, IntPtr L, CameraState value) => translator.Push(L, value);
        public static void PushDrareRiaMVVMWatcherButtonState(this ObjectTranslator translator, IntPtr L, DrareRia.MVVM.Watcher.ButtonState value) => translator.Push(L, value);
        public static void PushDrareRiaMVVMWatcherGroupType(this ObjectTranslator translator, IntPtr L, DrareRia.MVVM.Watcher.GroupType value) => translator.Push(L, value);
        public static void PushDrareRiaMVVMWatcherSortType(this ObjectTranslator translator, IntPtr L, DrareRia.MVVM.Watcher.SortType value) => translator.Push(L, value);
        public static void PushMycomTargetUnityAdsGenderEnum(this ObjectTranslator translator, IntPtr L, Mycom.Target.Unity.Ads.GenderEnum value) => translator.Push(L, value);
        public static void PushMycomTargetUnityAdsMyTargetViewAdSize(this ObjectTranslator translator, IntPtr L, Mycom.Target.Unity.Ads.MyTargetView.AdSize value) => translator.Push(L, value);
        /// <summary>
        /// For a nested type the outer class joins the name too, so PanelStateWatcher.PanelState
        /// becomes WatcherPanelStateWatcherPanelState.
        /// </summary>
        public static void PushDrareRiaMVVMWatcherPanelStateWatcherPanelState(this ObjectTranslator translator, IntPtr L, DrareRia.MVVM.Watcher.PanelStateWatcher.PanelState value) => translator.Push(L, value);
        /// <summary>
        /// Sends values of the gradient effect's Direction type, one of its four named directions.
        /// </summary>
        public static void PushTextGradientGradientDirection(this ObjectTranslator translator, IntPtr L, TextGradient.GradientDirection value) => translator.Push(L, value);
        public static void PushDrareRiaLogLevel(this ObjectTranslator translator, IntPtr L, DrareRia.LogLevel value) => translator.Push(L, value);
        public static void PushUnityEngineRenderingGraphicsDeviceType(this ObjectTranslator translator, IntPtr L, UnityEngine.Rendering.GraphicsDeviceType value) => translator.Push(L, value);
        /// <summary>
        /// AddressablesPlatform is the enum declared next to the Addressables static class.
        /// </summary>
        public static void PushUnityEngineAddressableAssetsAddressablesPlatform(this ObjectTranslator translator, IntPtr L, UnityEngine.AddressableAssets.AddressablesPlatform value) => translator.Push(L, value);
        /// <summary>
        /// MergeMode gives None and UseFirst the same value 0, so a pushed 0 stands for both names.
        /// </summary>
        public static void PushUnityEngineAddressableAssetsAddressablesMergeMode(this ObjectTranslator translator, IntPtr L, UnityEngine.AddressableAssets.Addressables.MergeMode value) => translator.Push(L, value);
        public static void PushUnityEngineResourceManagementAsyncOperationsAsyncOperationStatus(this ObjectTranslator translator, IntPtr L, UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus value) => translator.Push(L, value);
        /// <summary>
        /// Vector2 and Vector3 are the only struct types among these; every other pusher here takes
        /// an enum.
        /// </summary>
        public static void PushUnityEngineVector2(this ObjectTranslator translator, IntPtr L, UnityEngine.Vector2 value) => translator.Push(L, value);
        public static void PushUnityEngineVector3(this ObjectTranslator translator, IntPtr L, UnityEngine.Vector3 value) => translator.Push(L, value);
        /// <summary>
        /// The Update forms take an extra stack index and pass it, with the value, to
        /// ObjectTranslator.Update. Only the two vector types have such a method here.
        /// </summary>
        public static void UpdateUnityEngineVector2(this ObjectTranslator translator, IntPtr L, int index, UnityEngine.Vector2 value) => translator.Update(L, index, value);
        public static void UpdateUnityEngineVector3(this ObjectTranslator translator, IntPtr L, int index, UnityEngine.Vector3 value) => translator.Update(L, index, value);
    }
}
