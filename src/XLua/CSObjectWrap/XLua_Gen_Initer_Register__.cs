/*
 * Registers C# types with xLua's ObjectTranslator so Lua scripts can reach them, pairing each type
 * with the __Register method of its generated wrap class. Registration is deferred:
 * DelayWrapLoader stores the pair, and the wrap's __Register runs later when the translator needs
 * that type, not during this setup. The static constructor hands Init to LuaEnv.AddIniter. Init
 * calls wrapInit0 through wrapInit14 in turn with the same LuaEnv and translator, then adds one
 * interface bridge creator. The class keeps no state of its own; everything it produces lives in
 * the translator it is given.
 */
namespace XLua.CSObjectWrap
{
    using System;
	using XLua;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Holds no fields, and every method is private static by default, so the static constructor is
    /// its only route into the rest of the program.
    /// </summary>
    public class XLua_Gen_Initer_Register__
	{
		/// <summary>
		/// Each wrapInitN receives the environment and translator from Init; the luaenv argument is
		/// passed along, but none of these bodies read it, only the translator.
		/// </summary>
		static void wrapInit0(LuaEnv luaenv, ObjectTranslator translator)
		{
			// One entry per type: the Type object is the key, and the wrap's __Register method
			// group becomes the delegate that later fills in the Lua-side members for that type.
			translator.DelayWrapLoader(typeof(Aliyun.OSS.OssClient), AliyunOSSOssClientWrap.__Register);
			translator.DelayWrapLoader(typeof(Lean.Touch.LeanGesture), LeanTouchLeanGestureWrap.__Register);
			
		}
		
		static void wrapInit1(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(UnityEngine.Rendering.GraphicsDeviceType), UnityEngineRenderingGraphicsDeviceTypeWrap.__Register);
			// Only this closed generic is covered; an AsyncOperationHandle with any other type
			// argument has no entry here, and the wrap class name spells out the type arguments
			// with underscores.
			translator.DelayWrapLoader(typeof(UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>>), UnityEngineResourceManagementAsyncOperationsAsyncOperationHandle_1_SystemCollectionsGenericIList_1_UnityEngineGameObject__Wrap.__Register);
			translator.DelayWrapLoader(typeof(CameraState), CameraStateWrap.__Register);
			translator.DelayWrapLoader(typeof(QCSDKPucConst), QCSDKPucConstWrap.__Register);
			
		}
		
		static void wrapInit2(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(MapEditor), MapEditorWrap.__Register);
			translator.DelayWrapLoader(typeof(MapEditorWave), MapEditorWaveWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.AimState), BattleAimStateWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.GuangMingBiHuWeaponAttr), BattleGuangMingBiHuWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Rebirth), BattleRebirthWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.ResetMono), BattleResetMonoWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.RockFirmWeaponAttr), BattleRockFirmWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteMainTowerBuffWeaponAttr), BattleSatelliteMainTowerBuffWeaponAttrWrap.__Register);
			
		}
		
		static void wrapInit3(LuaEnv luaenv, ObjectTranslator translator)
		{
			// Enums such as BattleMode go through the same call as classes, and their wraps are
			// registered in the same deferred way.
			translator.DelayWrapLoader(typeof(Battle.BattleMode), BattleBattleModeWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.UnitType), BattleUnitTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Enemy1034Behavior), BattleEnemy1034BehaviorWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Enemy1036Behavior), BattleEnemy1036BehaviorWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.EnemyKillSelf2Behavior), BattleEnemyKillSelf2BehaviorWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Buff), BattleBuffWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.BuffType), BattleBuffTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.CameraController), BattleCameraControllerWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.ForceField), BattleForceFieldWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Health), BattleHealthWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.PoolType), BattlePoolTypeWrap.__Register);
			
		}
		
		static void wrapInit4(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(Battle.BarrackType), BattleBarrackTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.UnitTeam), BattleUnitTeamWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.UnitTag), BattleUnitTagWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.TargetRule), BattleTargetRuleWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.UnitMgr), BattleUnitMgrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Enemy1034Weapon), BattleEnemy1034WeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Enemy1035Weapon), BattleEnemy1035WeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Hero1ShieldWeapon), BattleHero1ShieldWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteInvinceHeroWeapon), BattleSatelliteInvinceHeroWeaponWrap.__Register);
			
		}
		
		static void wrapInit5(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(Battle.WeaponTriggerType), BattleWeaponTriggerTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.NoDrawGraphic), DrareRiaNoDrawGraphicWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.OpenUrl), DrareRiaOpenUrlWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.OptimizedScrollView), DrareRiaOptimizedScrollViewWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.NotificationCenter), DrareRiaNotificationCenterWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.NetworkManager), DrareRiaNetworkManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.GroupType), DrareRiaMVVMWatcherGroupTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.SortType), DrareRiaMVVMWatcherSortTypeWrap.__Register);
			
		}
		
		static void wrapInit6(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ButtonState), DrareRiaMVVMWatcherButtonStateWrap.__Register);
			
		}
		
		static void wrapInit7(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(Mycom.Target.Unity.Ads.CustomParams), MycomTargetUnityAdsCustomParamsWrap.__Register);
			translator.DelayWrapLoader(typeof(Mycom.Target.Unity.Ads.GenderEnum), MycomTargetUnityAdsGenderEnumWrap.__Register);
			translator.DelayWrapLoader(typeof(TextGradient.GradientDirection), TextGradientGradientDirectionWrap.__Register);
			// Nested types are named by their full path in typeof, while the wrap class name
			// flattens that path into one identifier.
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.PanelStateWatcher.PanelState), DrareRiaMVVMWatcherPanelStateWatcherPanelStateWrap.__Register);
			translator.DelayWrapLoader(typeof(Mycom.Target.Unity.Ads.MyTargetView.AdSize), MycomTargetUnityAdsMyTargetViewAdSizeWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.LogLevel), DrareRiaLogLevelWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AddressableAssets.AddressablesPlatform), UnityEngineAddressableAssetsAddressablesPlatformWrap.__Register);
			
		}
		
		static void wrapInit8(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(UnityEngine.AddressableAssets.Addressables.MergeMode), UnityEngineAddressableAssetsAddressablesMergeModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus), UnityEngineResourceManagementAsyncOperationsAsyncOperationStatusWrap.__Register);
			
		}
		
		/// <summary>
		/// wrapInit9 through wrapInit12 and wrapInit14 register nothing, so calling them from Init
		/// has no effect. Since Init runs every numbered group, a new entry works in any of them.
		/// </summary>
		static void wrapInit9(LuaEnv luaenv, ObjectTranslator translator)
		{
			
		}
		
		static void wrapInit10(LuaEnv luaenv, ObjectTranslator translator)
		{
			
		}
		
		static void wrapInit11(LuaEnv luaenv, ObjectTranslator translator)
		{
			
		}
		
		static void wrapInit12(LuaEnv luaenv, ObjectTranslator translator)
		{
			
		}
		
		static void wrapInit13(LuaEnv luaenv, ObjectTranslator translator)
		{
			// SingletonBehaviour<T> is listed once for each T used here. A new singleton subclass
			// whose inherited members are called from Lua needs its own closed entry.
			// ComponentWatcher<T> follows the same rule: one entry per component type argument.
			
		}
		
		static void wrapInit14(LuaEnv luaenv, ObjectTranslator translator)
		{
			
		}
		
		
		/// <summary>
		/// Invoked through the delegate given to LuaEnv.AddIniter. Groups are called in ascending
		/// order, but each call only records a loader, so this order does not decide when a wrap
		/// actually registers.
		/// </summary>
		static void Init(LuaEnv luaenv, ObjectTranslator translator)
		{
			wrapInit0(luaenv, translator);
			wrapInit1(luaenv, translator);
			wrapInit2(luaenv, translator);
			wrapInit3(luaenv, translator);
			wrapInit4(luaenv, translator);
			wrapInit5(luaenv, translator);
			wrapInit6(luaenv, translator);
			wrapInit7(luaenv, translator);
			wrapInit8(luaenv, translator);
			wrapInit9(luaenv, translator);
			wrapInit10(luaenv, translator);
			wrapInit11(luaenv, translator);
			wrapInit12(luaenv, translator);
			wrapInit13(luaenv, translator);
			wrapInit14(luaenv, translator);
			
			
			// Registers a creator for the IDataSource interface, so a Lua table used where that
			// interface is expected can be wrapped by the generated bridge's __Create. This is
			// separate from the type loaders above.
			translator.AddInterfaceBridgeCreator(typeof(DrareRia.OptimizedScrollView.IDataSource), DrareRiaOptimizedScrollViewIDataSourceBridge.__Create);
			
			
		}
		/// <summary>
		/// The CLR runs a static constructor at most once, before the class is first used, so Init
		/// is added to LuaEnv's initer list a single time per application domain.
		/// </summary>
		static XLua_Gen_Initer_Register__()
        {
            LuaEnv.AddIniter(Init);
        }
		
		
	}
	
}
