namespace XLua.CSObjectWrap
{
    using System;
	using XLua;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Binds the C# types listed here to the Lua side. Each entry pairs a type with the static
    /// __Register method of its matching wrap class, so a type missing from this list has no
    /// generated wrapper for Lua to use. The class name and namespace are meant to be found by name
    /// when a LuaEnv starts, so renaming or moving this class can quietly stop every registration
    /// below.
    /// </summary>
    public class XLua_Gen_Initer_Register__
	{
		/// <summary>
		/// Each wrapInitN method holds one block of about fifty registrations, and Init calls every
		/// block. A new type can go into any block. Each block must still be called from Init, or
		/// its types lose their wrappers.
		/// </summary>
		static void wrapInit0(LuaEnv luaenv, ObjectTranslator translator)
		{
			// DelayWrapLoader only records a loader for the type. The wrapper's __Register runs
			// later, when Lua first touches that type, so startup cost does not grow with the
			// length of this list.
			translator.DelayWrapLoader(typeof(Aliyun.OSS.OssClient), AliyunOSSOssClientWrap.__Register);
			translator.DelayWrapLoader(typeof(LunarConsolePlugin.LunarConsole), LunarConsolePluginLunarConsoleWrap.__Register);
			translator.DelayWrapLoader(typeof(PottingMobile), PottingMobileWrap.__Register);
			translator.DelayWrapLoader(typeof(PottingMobileManger), PottingMobileMangerWrap.__Register);
			translator.DelayWrapLoader(typeof(PottingMobileServices), PottingMobileServicesWrap.__Register);
			translator.DelayWrapLoader(typeof(Sdk.OrderInfo), SdkOrderInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(Sdk.SdkFuc), SdkSdkFucWrap.__Register);
			translator.DelayWrapLoader(typeof(Sdk.RoleInfo), SdkRoleInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(Animancer.NamedAnimancerComponent), AnimancerNamedAnimancerComponentWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.AutoPlay), DGTweeningAutoPlayWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.AxisConstraint), DGTweeningAxisConstraintWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.Core.ABSSequentiable), DGTweeningCoreABSSequentiableWrap.__Register);
			// A generic type is registered per closed form. This entry covers only TweenerCore
			// with Vector3, Vector3 and VectorOptions. Other type arguments need their own entry
			// and their own wrap class.
			translator.DelayWrapLoader(typeof(DG.Tweening.Core.TweenerCore<UnityEngine.Vector3,UnityEngine.Vector3,DG.Tweening.Plugins.Options.VectorOptions>), DGTweeningCoreTweenerCore_3_UnityEngineVector3UnityEngineVector3DGTweeningPluginsOptionsVectorOptions_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.DOTween), DGTweeningDOTweenWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.DOTweenModuleUI), DGTweeningDOTweenModuleUIWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.DOVirtual), DGTweeningDOVirtualWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.Ease), DGTweeningEaseWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.EaseFactory), DGTweeningEaseFactoryWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.LogBehaviour), DGTweeningLogBehaviourWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.LoopType), DGTweeningLoopTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.PathMode), DGTweeningPathModeWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.PathType), DGTweeningPathTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.RotateMode), DGTweeningRotateModeWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.ScrambleMode), DGTweeningScrambleModeWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.Sequence), DGTweeningSequenceWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.ShortcutExtensions), DGTweeningShortcutExtensionsWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.Tween), DGTweeningTweenWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.Tweener), DGTweeningTweenerWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.TweenExtensions), DGTweeningTweenExtensionsWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.TweenParams), DGTweeningTweenParamsWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.TweenSettingsExtensions), DGTweeningTweenSettingsExtensionsWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.TweenType), DGTweeningTweenTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(DG.Tweening.UpdateType), DGTweeningUpdateTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(ICSharpCode.SharpZipLib.Zip.ZipFile), ICSharpCodeSharpZipLibZipZipFileWrap.__Register);
			translator.DelayWrapLoader(typeof(Lean.Touch.LeanGesture), LeanTouchLeanGestureWrap.__Register);
			translator.DelayWrapLoader(typeof(Lean.Touch.LeanTouch), LeanTouchLeanTouchWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AI.NavMeshHit), UnityEngineAINavMeshHitWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SceneManagement.SceneManager), UnityEngineSceneManagementSceneManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(System.Char), SystemCharWrap.__Register);
			// Each List<T> below is a separate closed type with its own wrapper. A list of another
			// element type reaching Lua is not covered by these entries.
			translator.DelayWrapLoader(typeof(System.Collections.Generic.List<Battle.Unit>), SystemCollectionsGenericList_1_BattleUnit_Wrap.__Register);
			translator.DelayWrapLoader(typeof(System.Collections.Generic.List<DrareRia.MVVM.ViewWatcher>), SystemCollectionsGenericList_1_DrareRiaMVVMViewWatcher_Wrap.__Register);
			translator.DelayWrapLoader(typeof(System.Collections.Generic.List<System.Int32>), SystemCollectionsGenericList_1_SystemInt32_Wrap.__Register);
			translator.DelayWrapLoader(typeof(System.Collections.Generic.List<UnityEngine.GameObject>), SystemCollectionsGenericList_1_UnityEngineGameObject_Wrap.__Register);
			translator.DelayWrapLoader(typeof(System.DateTimeOffset), SystemDateTimeOffsetWrap.__Register);
			translator.DelayWrapLoader(typeof(System.Enum), SystemEnumWrap.__Register);
			translator.DelayWrapLoader(typeof(System.GC), SystemGCWrap.__Register);
			translator.DelayWrapLoader(typeof(System.IO.Directory), SystemIODirectoryWrap.__Register);
			translator.DelayWrapLoader(typeof(System.IO.DirectoryInfo), SystemIODirectoryInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(System.IO.File), SystemIOFileWrap.__Register);
			translator.DelayWrapLoader(typeof(System.IO.Path), SystemIOPathWrap.__Register);
			translator.DelayWrapLoader(typeof(System.Net.WebHeaderCollection), SystemNetWebHeaderCollectionWrap.__Register);
			
		}
		
		static void wrapInit1(LuaEnv luaenv, ObjectTranslator translator)
		{
			// System.Object and System.String get their own loaders here, like any other type.
			// Members that script code reaches through them come from these wrappers.
			translator.DelayWrapLoader(typeof(System.Object), SystemObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(System.Reflection.BindingFlags), SystemReflectionBindingFlagsWrap.__Register);
			translator.DelayWrapLoader(typeof(System.String), SystemStringWrap.__Register);
			translator.DelayWrapLoader(typeof(System.TimeZoneInfo), SystemTimeZoneInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(Lanvevan.CenterScrollView), LanvevanCenterScrollViewWrap.__Register);
			translator.DelayWrapLoader(typeof(Lanvevan.UIFollowTarget), LanvevanUIFollowTargetWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AI.NavMesh), UnityEngineAINavMeshWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AI.NavMeshAgent), UnityEngineAINavMeshAgentWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AI.NavMeshSurface), UnityEngineAINavMeshSurfaceWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Animation), UnityEngineAnimationWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AnimationState), UnityEngineAnimationStateWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Animator), UnityEngineAnimatorWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Bounds), UnityEngineBoundsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.BoxCollider), UnityEngineBoxColliderWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Collider), UnityEngineColliderWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Input), UnityEngineInputWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Physics), UnityEnginePhysicsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Plane), UnityEnginePlaneWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.PlayMode), UnityEnginePlayModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.QueueMode), UnityEngineQueueModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RaycastHit), UnityEngineRaycastHitWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Renderer), UnityEngineRendererWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Rendering.GraphicsDeviceType), UnityEngineRenderingGraphicsDeviceTypeWrap.__Register);
			// AsyncOperationHandle is registered three times: the non-generic form in wrapInit8,
			// and these two closed generic forms. Each handle type that Lua receives needs its own
			// matching entry.
			translator.DelayWrapLoader(typeof(UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<UnityEngine.GameObject>), UnityEngineResourceManagementAsyncOperationsAsyncOperationHandle_1_UnityEngineGameObject_Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<System.Collections.Generic.IList<UnityEngine.GameObject>>), UnityEngineResourceManagementAsyncOperationsAsyncOperationHandle_1_SystemCollectionsGenericIList_1_UnityEngineGameObject__Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SceneManagement.Scene), UnityEngineSceneManagementSceneWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SleepTimeout), UnityEngineSleepTimeoutWrap.__Register);
			translator.DelayWrapLoader(typeof(Font_Manager), Font_ManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(VerticalGradient), VerticalGradientWrap.__Register);
			translator.DelayWrapLoader(typeof(CameraController), CameraControllerWrap.__Register);
			translator.DelayWrapLoader(typeof(CameraState), CameraStateWrap.__Register);
			translator.DelayWrapLoader(typeof(CameraDepth), CameraDepthWrap.__Register);
			translator.DelayWrapLoader(typeof(CameraFollower), CameraFollowerWrap.__Register);
			translator.DelayWrapLoader(typeof(CameraSeaChecker), CameraSeaCheckerWrap.__Register);
			translator.DelayWrapLoader(typeof(Config), ConfigWrap.__Register);
			translator.DelayWrapLoader(typeof(EnableCameraDepthMode), EnableCameraDepthModeWrap.__Register);
			translator.DelayWrapLoader(typeof(EventListener), EventListenerWrap.__Register);
			translator.DelayWrapLoader(typeof(ProjManager), ProjManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(SeaLoadManager), SeaLoadManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(UIEventController), UIEventControllerWrap.__Register);
			translator.DelayWrapLoader(typeof(FingerData), FingerDataWrap.__Register);
			translator.DelayWrapLoader(typeof(Util), UtilWrap.__Register);
			translator.DelayWrapLoader(typeof(AOTGenericReferences), AOTGenericReferencesWrap.__Register);
			translator.DelayWrapLoader(typeof(LPWWaterChunk), LPWWaterChunkWrap.__Register);
			translator.DelayWrapLoader(typeof(QCSDKAndroid), QCSDKAndroidWrap.__Register);
			translator.DelayWrapLoader(typeof(QCSDKCallback), QCSDKCallbackWrap.__Register);
			translator.DelayWrapLoader(typeof(QCSDKManager), QCSDKManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(QCSDKPucConst), QCSDKPucConstWrap.__Register);
			translator.DelayWrapLoader(typeof(AdjustPricePosition), AdjustPricePositionWrap.__Register);
			translator.DelayWrapLoader(typeof(PoisonWormBehavior), PoisonWormBehaviorWrap.__Register);
			translator.DelayWrapLoader(typeof(BigMonsterMoveRectTrap), BigMonsterMoveRectTrapWrap.__Register);
			
		}
		
		static void wrapInit2(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(SmokeProjectile), SmokeProjectileWrap.__Register);
			translator.DelayWrapLoader(typeof(SpawnerPoint), SpawnerPointWrap.__Register);
			translator.DelayWrapLoader(typeof(Timer), TimerWrap.__Register);
			translator.DelayWrapLoader(typeof(TimerNode), TimerNodeWrap.__Register);
			translator.DelayWrapLoader(typeof(TimerObj), TimerObjWrap.__Register);
			translator.DelayWrapLoader(typeof(Core), CoreWrap.__Register);
			translator.DelayWrapLoader(typeof(Hero8HandWeapon), Hero8HandWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(GradientColorData), GradientColorDataWrap.__Register);
			translator.DelayWrapLoader(typeof(LimitRect), LimitRectWrap.__Register);
			translator.DelayWrapLoader(typeof(RainbowText), RainbowTextWrap.__Register);
			translator.DelayWrapLoader(typeof(RenderTextureRaycast), RenderTextureRaycastWrap.__Register);
			translator.DelayWrapLoader(typeof(UIEditArrow), UIEditArrowWrap.__Register);
			translator.DelayWrapLoader(typeof(LoadUIScene), LoadUISceneWrap.__Register);
			translator.DelayWrapLoader(typeof(MapEditor), MapEditorWrap.__Register);
			translator.DelayWrapLoader(typeof(MapEditorSavedLevel), MapEditorSavedLevelWrap.__Register);
			translator.DelayWrapLoader(typeof(MapEditorSavedEnemy), MapEditorSavedEnemyWrap.__Register);
			translator.DelayWrapLoader(typeof(MapEditorEnemy), MapEditorEnemyWrap.__Register);
			translator.DelayWrapLoader(typeof(MapEditorEnemys), MapEditorEnemysWrap.__Register);
			translator.DelayWrapLoader(typeof(MapEditorLevel), MapEditorLevelWrap.__Register);
			translator.DelayWrapLoader(typeof(MapEditorMain), MapEditorMainWrap.__Register);
			translator.DelayWrapLoader(typeof(MapEditorWave), MapEditorWaveWrap.__Register);
			translator.DelayWrapLoader(typeof(MapEditorWaves), MapEditorWavesWrap.__Register);
			translator.DelayWrapLoader(typeof(TestHexagon), TestHexagonWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.AimState), BattleAimStateWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.AimTarget), BattleAimTargetWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Attr), BattleAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.BlackholeAttr), BattleBlackholeAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.DefendAttr), BattleDefendAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.EmbattleWeaponAttr), BattleEmbattleWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.GuangMingBiHuWeaponAttr), BattleGuangMingBiHuWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Hero8AllHandWeaponAttr), BattleHero8AllHandWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Hero8HealWeaponAttr), BattleHero8HealWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Hero8ShieldWeaponAttr), BattleHero8ShieldWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.HeroAttr), BattleHeroAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.IkkitousenWeaponAttr), BattleIkkitousenWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.ParcloseWeaponAttr), BattleParcloseWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.QueenScreamWeaponAttr), BattleQueenScreamWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Rebirth), BattleRebirthWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.ResetMono), BattleResetMonoWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.RockFirmWeaponAttr), BattleRockFirmWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteFireWeaponAttr), BattleSatelliteFireWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteHealWeaponAttr), BattleSatelliteHealWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteHeroBuffWeaponAttr), BattleSatelliteHeroBuffWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteInvinceHeroWeaponAttr), BattleSatelliteInvinceHeroWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteMainTowerBuffWeaponAttr), BattleSatelliteMainTowerBuffWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteNoControlWeaponAttr), BattleSatelliteNoControlWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteRay2WeaponAttr), BattleSatelliteRay2WeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteRefractionWeaponAttr), BattleSatelliteRefractionWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteResetSkillCdWeaponAttr), BattleSatelliteResetSkillCdWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteReviveWeaponAttr), BattleSatelliteReviveWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteScreamWeaponAttr), BattleSatelliteScreamWeaponAttrWrap.__Register);
			
		}
		
		static void wrapInit3(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(Battle.SatelliteStunEnemyWeaponAttr), BattleSatelliteStunEnemyWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteSweepRayDamageWeaponAttr), BattleSatelliteSweepRayDamageWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteTranferWeaponAttr), BattleSatelliteTranferWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SummonWeaponAttr), BattleSummonWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SunmonerBeeWeaponAttr), BattleSunmonerBeeWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SwarmImpactWeaponAttr), BattleSwarmImpactWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SwarmStormWeaponAttr), BattleSwarmStormWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.WeaponAttr), BattleWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.WuDiZhanWeaponAttr), BattleWuDiZhanWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.XinLingQiShiWeaponAttr), BattleXinLingQiShiWeaponAttrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Barrack), BattleBarrackWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.BattleInfo), BattleBattleInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.BattleAgent), BattleBattleAgentWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.BattleMode), BattleBattleModeWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.UnitType), BattleUnitTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Enemy1034Behavior), BattleEnemy1034BehaviorWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Enemy1036Behavior), BattleEnemy1036BehaviorWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.EnemyKillSelf2Behavior), BattleEnemyKillSelf2BehaviorWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Invincible), BattleInvincibleWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Poison), BattlePoisonWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteAircraftBehavior), BattleSatelliteAircraftBehaviorWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteBehavior), BattleSatelliteBehaviorWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SpawnOnDead), BattleSpawnOnDeadWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SpawnParatrooper), BattleSpawnParatrooperWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SpawnPoisonOnDead), BattleSpawnPoisonOnDeadWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.TentacleBehavior), BattleTentacleBehaviorWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.TowerFireBehavior), BattleTowerFireBehaviorWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.TowerHealBehavior), BattleTowerHealBehaviorWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.TowerSpawnSoldierBehavior), BattleTowerSpawnSoldierBehaviorWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.TransformerDefendBehavior), BattleTransformerDefendBehaviorWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.UnitBehavior), BattleUnitBehaviorWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.UnitHealBehavior), BattleUnitHealBehaviorWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.UnitImmuneBehavior), BattleUnitImmuneBehaviorWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.BuffArgs), BattleBuffArgsWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Buff), BattleBuffWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.BuffMgr), BattleBuffMgrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.BuffType), BattleBuffTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.CameraController), BattleCameraControllerWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Dead), BattleDeadWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SpiderFactorySpawnEffect), BattleSpiderFactorySpawnEffectWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.TowerDead), BattleTowerDeadWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.ForceField), BattleForceFieldWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Health), BattleHealthWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.AutoDespawn), BattleAutoDespawnWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.BasePoolObj), BattleBasePoolObjWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.PoolType), BattlePoolTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.EzPool), BattleEzPoolWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.HideNode), BattleHideNodeWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.PoolObject), BattlePoolObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.PoolInfo), BattlePoolInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.LineSatelliteTrackProjectile), BattleLineSatelliteTrackProjectileWrap.__Register);
			
		}
		
		static void wrapInit4(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(Battle.MysteryProjectile), BattleMysteryProjectileWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteDirLineProjectile), BattleSatelliteDirLineProjectileWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SpringProjectile), BattleSpringProjectileWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.TrackProjectile), BattleTrackProjectileWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Shield), BattleShieldWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SpawnBuff), BattleSpawnBuffWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Spawner), BattleSpawnerWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.TowerForceField), BattleTowerForceFieldWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.TurretDefaultRotate), BattleTurretDefaultRotateWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.BarrackType), BattleBarrackTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.UnitTeam), BattleUnitTeamWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.UnitTag), BattleUnitTagWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.TargetRule), BattleTargetRuleWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.UnitId), BattleUnitIdWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Unit), BattleUnitWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.UnitMgr), BattleUnitMgrWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.UnitView), BattleUnitViewWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Util), BattleUtilWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.WallShield), BattleWallShieldWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Weapon131), BattleWeapon131Wrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Weapon134), BattleWeapon134Wrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Enemy1034Weapon), BattleEnemy1034WeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Enemy1035Weapon), BattleEnemy1035WeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Hero1ShieldWeapon), BattleHero1ShieldWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Hero8ShieldWeapon), BattleHero8ShieldWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Hero9CrystalWeapon), BattleHero9CrystalWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Hero9GuangMingBiHu), BattleHero9GuangMingBiHuWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Hero9MainWeapon), BattleHero9MainWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Hero9SummonCrystal), BattleHero9SummonCrystalWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Hero9SummonForcefield), BattleHero9SummonForcefieldWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Hero9XinLingQiShi), BattleHero9XinLingQiShiWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.NBombWeapon), BattleNBombWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.ParabolaWeaponImpact), BattleParabolaWeaponImpactWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.MeleeWeapon), BattleMeleeWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.MultiTargetNewWeapon), BattleMultiTargetNewWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.ParabolaWeapon), BattleParabolaWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.PoisonParabolaWeapon), BattlePoisonParabolaWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.RangeWeapon), BattleRangeWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteAssistHealWeapon), BattleSatelliteAssistHealWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteAssistWeapon), BattleSatelliteAssistWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteBurnEnemyWeapon), BattleSatelliteBurnEnemyWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteBurnWeapon), BattleSatelliteBurnWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteDownEnemyWeapon), BattleSatelliteDownEnemyWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteFireWeapon), BattleSatelliteFireWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteHeroBuffWeapon), BattleSatelliteHeroBuffWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteInvinceHeroWeapon), BattleSatelliteInvinceHeroWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteMainTowerBuffWeapon), BattleSatelliteMainTowerBuffWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteNoControlWeapon), BattleSatelliteNoControlWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatellitePoisonWeapon), BattleSatellitePoisonWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteRay2Weapon), BattleSatelliteRay2WeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteRayNormalWeapon), BattleSatelliteRayNormalWeaponWrap.__Register);
			
		}
		
		static void wrapInit5(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(Battle.SatelliteRefractionWeapon), BattleSatelliteRefractionWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteResetSkillCdWeapon), BattleSatelliteResetSkillCdWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteReviveWeapon), BattleSatelliteReviveWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteScreamWeapon), BattleSatelliteScreamWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteStunEnemyWeapon), BattleSatelliteStunEnemyWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteSweepRayDamageWeapon), BattleSatelliteSweepRayDamageWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteSweepRayStunWeapon), BattleSatelliteSweepRayStunWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteTranferWeapon), BattleSatelliteTranferWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SatelliteZhandangWeapon), BattleSatelliteZhandangWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Skin15RayWeapon), BattleSkin15RayWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.SummonWeapon), BattleSummonWeaponWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.WeaponTriggerType), BattleWeaponTriggerTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.ChildFinder), DrareRiaChildFinderWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.DestroySelf), DrareRiaDestroySelfWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.BaseCellViewsHolder), DrareRiaBaseCellViewsHolderWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.GridOSA), DrareRiaGridOSAWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.HideSelf), DrareRiaHideSelfWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.InvertedToggleEvent), DrareRiaInvertedToggleEventWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.LocalizedPrice), DrareRiaLocalizedPriceWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.NoDrawGraphic), DrareRiaNoDrawGraphicWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.OpenUrl), DrareRiaOpenUrlWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.OptimizedScrollView), DrareRiaOptimizedScrollViewWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.PanelAnimancer), DrareRiaPanelAnimancerWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.ScrollToChild), DrareRiaScrollToChildWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.TutorialFinger), DrareRiaTutorialFingerWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.LuaBehaviour), DrareRiaLuaBehaviourWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.NotificationCenter), DrareRiaNotificationCenterWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.AddressablesLoader), DrareRiaAddressablesLoaderWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.AudioManager), DrareRiaAudioManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.LuaManager), DrareRiaLuaManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MaterialFinder), DrareRiaMaterialFinderWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.NetworkManager), DrareRiaNetworkManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.SpriteFinder), DrareRiaSpriteFinderWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.UnityIapManager), DrareRiaUnityIapManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.UpdateManager), DrareRiaUpdateManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.AndroidMetaData), DrareRiaAndroidMetaDataWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.AndroidSignature), DrareRiaAndroidSignatureWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.BattleShipCellSlider), DrareRiaBattleShipCellSliderWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.CascadeActive), DrareRiaCascadeActiveWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.SyncPositionWatcher), DrareRiaSyncPositionWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.CampChatSizeFilter), DrareRiaCampChatSizeFilterWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.ViewWatcherCollector), DrareRiaMVVMViewWatcherCollectorWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.AnimatorEventWatcher), DrareRiaMVVMWatcherAnimatorEventWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.AnimatorPlayWatcher), DrareRiaMVVMWatcherAnimatorPlayWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.GroupType), DrareRiaMVVMWatcherGroupTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.SortType), DrareRiaMVVMWatcherSortTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.AutoGroupWatcher), DrareRiaMVVMWatcherAutoGroupWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.BeginDragWatcher), DrareRiaMVVMWatcherBeginDragWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.BehaviourEnableWatcher), DrareRiaMVVMWatcherBehaviourEnableWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ButtonClickWatcher), DrareRiaMVVMWatcherButtonClickWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ChildActiveWatcher), DrareRiaMVVMWatcherChildActiveWatcherWrap.__Register);
			
		}
		
		static void wrapInit6(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ChildCountWatcher), DrareRiaMVVMWatcherChildCountWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.DragWatcher), DrareRiaMVVMWatcherDragWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.DropdownActionWatcher), DrareRiaMVVMWatcherDropdownActionWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.DropdownOptionsWatcher), DrareRiaMVVMWatcherDropdownOptionsWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.DropdownValueWatcher), DrareRiaMVVMWatcherDropdownValueWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.EndDragWatcher), DrareRiaMVVMWatcherEndDragWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.GameObjectActiveWatcher), DrareRiaMVVMWatcherGameObjectActiveWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.GameObjectInactiveWatcher), DrareRiaMVVMWatcherGameObjectInactiveWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ImageColorWatcher), DrareRiaMVVMWatcherImageColorWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ImageDTFillWatcher), DrareRiaMVVMWatcherImageDTFillWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ImageFillWatcher), DrareRiaMVVMWatcherImageFillWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ImageMaterialWatcher), DrareRiaMVVMWatcherImageMaterialWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ImageSpriteWatcher), DrareRiaMVVMWatcherImageSpriteWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.InputFieldValueWatcher), DrareRiaMVVMWatcherInputFieldValueWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.InvertedActiveWatcher), DrareRiaMVVMWatcherInvertedActiveWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.LayoutElementPreferredWidthWatcher), DrareRiaMVVMWatcherLayoutElementPreferredWidthWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.LocalizedImageWatcher), DrareRiaMVVMWatcherLocalizedImageWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.LocalizedPriceWatcher), DrareRiaMVVMWatcherLocalizedPriceWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.LocalizedTextArgsWatcher), DrareRiaMVVMWatcherLocalizedTextArgsWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.LocalizedTextWatcher), DrareRiaMVVMWatcherLocalizedTextWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.LongPressWatcher), DrareRiaMVVMWatcherLongPressWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.LongTouchWatcher), DrareRiaMVVMWatcherLongTouchWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.LuaBehaviourWatcher), DrareRiaMVVMWatcherLuaBehaviourWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.MaterialWatcher), DrareRiaMVVMWatcherMaterialWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.MultiClickWatcher), DrareRiaMVVMWatcherMultiClickWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.MultipleActiveWatcher), DrareRiaMVVMWatcherMultipleActiveWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.NumberDanceWatcher), DrareRiaMVVMWatcherNumberDanceWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.PanelStateWatcher), DrareRiaMVVMWatcherPanelStateWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.PointerDownWatcher), DrareRiaMVVMWatcherPointerDownWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.PointerEnterWatcher), DrareRiaMVVMWatcherPointerEnterWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.PointerExitWatcher), DrareRiaMVVMWatcherPointerExitWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.PointerUpWatcher), DrareRiaMVVMWatcherPointerUpWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.RedPointWatcher), DrareRiaMVVMWatcherRedPointWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.SliderActionWatcher), DrareRiaMVVMWatcherSliderActionWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.SliderValueWatcher), DrareRiaMVVMWatcherSliderValueWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.SuperTextValueWatcher), DrareRiaMVVMWatcherSuperTextValueWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.TextColorWatcher), DrareRiaMVVMWatcherTextColorWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.TextValueWatcher), DrareRiaMVVMWatcherTextValueWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.TMPInputFieldValueWatcher), DrareRiaMVVMWatcherTMPInputFieldValueWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.TMPTextValueWatcher), DrareRiaMVVMWatcherTMPTextValueWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ToggleActionWatcher), DrareRiaMVVMWatcherToggleActionWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ToggleValueWatcher), DrareRiaMVVMWatcherToggleValueWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ContinuousLongPressWatcher), DrareRiaMVVMWatcherContinuousLongPressWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.LongNumberDanceWatcher), DrareRiaMVVMWatcherLongNumberDanceWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.NamedAnimancerPlayWatcher), DrareRiaMVVMWatcherNamedAnimancerPlayWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.SliderMaxValueWatcher), DrareRiaMVVMWatcherSliderMaxValueWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ButtonState), DrareRiaMVVMWatcherButtonStateWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ButtonStateWatcher), DrareRiaMVVMWatcherButtonStateWatcherWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.Audio.AudioFader), DrareRiaAudioAudioFaderWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.Audio.AudioManager), DrareRiaAudioAudioManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.Audio.AudioPlay), DrareRiaAudioAudioPlayWrap.__Register);
			
		}
		
		static void wrapInit7(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(Mycom.Target.Unity.Ads.CustomParams), MycomTargetUnityAdsCustomParamsWrap.__Register);
			translator.DelayWrapLoader(typeof(Mycom.Target.Unity.Ads.ErrorEventArgs), MycomTargetUnityAdsErrorEventArgsWrap.__Register);
			translator.DelayWrapLoader(typeof(Mycom.Target.Unity.Ads.GenderEnum), MycomTargetUnityAdsGenderEnumWrap.__Register);
			translator.DelayWrapLoader(typeof(Mycom.Target.Unity.Ads.InterstitialAd), MycomTargetUnityAdsInterstitialAdWrap.__Register);
			translator.DelayWrapLoader(typeof(Mycom.Target.Unity.Ads.MyTargetPrivacy), MycomTargetUnityAdsMyTargetPrivacyWrap.__Register);
			translator.DelayWrapLoader(typeof(Mycom.Target.Unity.Ads.MyTargetView), MycomTargetUnityAdsMyTargetViewWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Empty4Raycast), UnityEngineUIEmpty4RaycastWrap.__Register);
			translator.DelayWrapLoader(typeof(TextGradient.GradientDirection), TextGradientGradientDirectionWrap.__Register);
			// Nested types such as this one are registered apart from the type that contains them.
			// Registering the outer type does not expose the nested type's members.
			translator.DelayWrapLoader(typeof(Timer.TimerData), TimerTimerDataWrap.__Register);
			translator.DelayWrapLoader(typeof(MapEditorSavedLevel.Level), MapEditorSavedLevelLevelWrap.__Register);
			translator.DelayWrapLoader(typeof(MapEditorSavedLevel.Wave), MapEditorSavedLevelWaveWrap.__Register);
			translator.DelayWrapLoader(typeof(MapEditorSavedEnemy.Enemy), MapEditorSavedEnemyEnemyWrap.__Register);
			translator.DelayWrapLoader(typeof(GridHexagon.Grid), GridHexagonGridWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.Boss1Behavior.Skill), BattleBoss1BehaviorSkillWrap.__Register);
			translator.DelayWrapLoader(typeof(Battle.LaserWeapon.LaserConnector), BattleLaserWeaponLaserConnectorWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.PanelStateWatcher.PanelState), DrareRiaMVVMWatcherPanelStateWatcherPanelStateWrap.__Register);
			translator.DelayWrapLoader(typeof(Mycom.Target.Unity.Ads.MyTargetView.AdSize), MycomTargetUnityAdsMyTargetViewAdSizeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Extension), UnityEngineExtensionWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.CoroutineRunner), DrareRiaCoroutineRunnerWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.GameApp), DrareRiaGameAppWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.ImageSpriteLoader), DrareRiaImageSpriteLoaderWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.ConsoleLogger), DrareRiaConsoleLoggerWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.Log), DrareRiaLogWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.LogLevel), DrareRiaLogLevelWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.StaticFileLogger), DrareRiaStaticFileLoggerWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.SingletonBehaviour), DrareRiaSingletonBehaviourWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.Hash), DrareRiaHashWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.Util), DrareRiaUtilWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.WaitForFrame), DrareRiaWaitForFrameWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.Package.PackageConfig), DrareRiaPackagePackageConfigWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.Package.PackageExtractor), DrareRiaPackagePackageExtractorWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.Package.PackageLoader), DrareRiaPackagePackageLoaderWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.Package.PackageManifest), DrareRiaPackagePackageManifestWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.Package.PackageNotify), DrareRiaPackagePackageNotifyWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.Package.PackageUpdater), DrareRiaPackagePackageUpdaterWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.Locale.LocaleCode), DrareRiaLocaleLocaleCodeWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.Locale.Localization), DrareRiaLocaleLocalizationWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.Locale.LocalizedImage), DrareRiaLocaleLocalizedImageWrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.Locale.LocalizedText), DrareRiaLocaleLocalizedTextWrap.__Register);
			translator.DelayWrapLoader(typeof(PackedPlayModeBuildLogs), PackedPlayModeBuildLogsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AddressableAssets.ResourceLocatorInfo), UnityEngineAddressableAssetsResourceLocatorInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AddressableAssets.InvalidKeyException), UnityEngineAddressableAssetsInvalidKeyExceptionWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AddressableAssets.AssetLabelReference), UnityEngineAddressableAssetsAssetLabelReferenceWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AddressableAssets.AssetReferenceGameObject), UnityEngineAddressableAssetsAssetReferenceGameObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AddressableAssets.AssetReferenceTexture), UnityEngineAddressableAssetsAssetReferenceTextureWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AddressableAssets.AssetReferenceSprite), UnityEngineAddressableAssetsAssetReferenceSpriteWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AddressableAssets.AssetReferenceAtlasedSprite), UnityEngineAddressableAssetsAssetReferenceAtlasedSpriteWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AddressableAssets.AssetReference), UnityEngineAddressableAssetsAssetReferenceWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AddressableAssets.AddressablesPlatform), UnityEngineAddressableAssetsAddressablesPlatformWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AddressableAssets.PlatformMappingService), UnityEngineAddressableAssetsPlatformMappingServiceWrap.__Register);
			translator.DelayWrapLoader(typeof(PackedPlayModeBuildLogs.RuntimeBuildLog), PackedPlayModeBuildLogsRuntimeBuildLogWrap.__Register);
			
		}
		
		static void wrapInit8(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(UnityEngine.AddressableAssets.Addressables.MergeMode), UnityEngineAddressableAssetsAddressablesMergeModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle), UnityEngineResourceManagementAsyncOperationsAsyncOperationHandleWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus), UnityEngineResourceManagementAsyncOperationsAsyncOperationStatusWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ResourceManagement.AsyncOperations.DownloadStatus), UnityEngineResourceManagementAsyncOperationsDownloadStatusWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SendMessageOptions), UnityEngineSendMessageOptionsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.PrimitiveType), UnityEnginePrimitiveTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Space), UnityEngineSpaceWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RuntimePlatform), UnityEngineRuntimePlatformWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SystemLanguage), UnityEngineSystemLanguageWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.LogType), UnityEngineLogTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.LogOption), UnityEngineLogOptionWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ThreadPriority), UnityEngineThreadPriorityWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SortingLayer), UnityEngineSortingLayerWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.WeightedMode), UnityEngineWeightedModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.WrapMode), UnityEngineWrapModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Application), UnityEngineApplicationWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.StackTraceLogType), UnityEngineStackTraceLogTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.NetworkReachability), UnityEngineNetworkReachabilityWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UserAuthorization), UnityEngineUserAuthorizationWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ApplicationInstallMode), UnityEngineApplicationInstallModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ApplicationSandboxType), UnityEngineApplicationSandboxTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AudioType), UnityEngineAudioTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Camera), UnityEngineCameraWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Camera.GateFitMode), UnityEngineCameraGateFitModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Camera.FieldOfViewAxis), UnityEngineCameraFieldOfViewAxisWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Camera.StereoscopicEye), UnityEngineCameraStereoscopicEyeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Camera.MonoOrStereoscopicEye), UnityEngineCameraMonoOrStereoscopicEyeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Camera.SceneViewFilterMode), UnityEngineCameraSceneViewFilterModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Camera.RenderRequestMode), UnityEngineCameraRenderRequestModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Camera.RenderRequestOutputSpace), UnityEngineCameraRenderRequestOutputSpaceWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Camera.RenderRequest), UnityEngineCameraRenderRequestWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ReflectionProbe.ReflectionProbeEvent), UnityEngineReflectionProbeReflectionProbeEventWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.CrashReport), UnityEngineCrashReportWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Debug), UnityEngineDebugWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Ray), UnityEngineRayWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Rect), UnityEngineRectWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RectOffset), UnityEngineRectOffsetWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.CustomRenderTextureManager), UnityEngineCustomRenderTextureManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.FullScreenMode), UnityEngineFullScreenModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RefreshRate), UnityEngineRefreshRateWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.DisplayInfo), UnityEngineDisplayInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Screen), UnityEngineScreenWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ComputeBufferMode), UnityEngineComputeBufferModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.FrameTiming), UnityEngineFrameTimingWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.FrameTimingManager), UnityEngineFrameTimingManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.D3DHDRDisplayBitDepth), UnityEngineD3DHDRDisplayBitDepthWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.HDROutputSettings), UnityEngineHDROutputSettingsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Resolution), UnityEngineResolutionWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RenderParams), UnityEngineRenderParamsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.QualitySettings), UnityEngineQualitySettingsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RendererExtensions), UnityEngineRendererExtensionsWrap.__Register);
			
		}
		
		static void wrapInit9(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(UnityEngine.Mesh.MeshData), UnityEngineMeshMeshDataWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Mesh.MeshDataArray), UnityEngineMeshMeshDataArrayWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.LightmapsModeLegacy), UnityEngineLightmapsModeLegacyWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RenderSettings), UnityEngineRenderSettingsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.GraphicsBuffer.Target), UnityEngineGraphicsBufferTargetWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.GraphicsBuffer.IndirectDrawArgs), UnityEngineGraphicsBufferIndirectDrawArgsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.GraphicsBuffer.IndirectDrawIndexedArgs), UnityEngineGraphicsBufferIndirectDrawIndexedArgsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.LightShadowCasterMode), UnityEngineLightShadowCasterModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RenderingPath), UnityEngineRenderingPathWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.TransparencySortMode), UnityEngineTransparencySortModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.StereoTargetEyeMask), UnityEngineStereoTargetEyeMaskWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.CameraType), UnityEngineCameraTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ComputeBufferType), UnityEngineComputeBufferTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.LightType), UnityEngineLightTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.LightShape), UnityEngineLightShapeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.LightRenderMode), UnityEngineLightRenderModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.LightShadows), UnityEngineLightShadowsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.FogMode), UnityEngineFogModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.LightmapBakeType), UnityEngineLightmapBakeTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.MixedLightingMode), UnityEngineMixedLightingModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ReceiveGI), UnityEngineReceiveGIWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.LightmapCompression), UnityEngineLightmapCompressionWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ShadowProjection), UnityEngineShadowProjectionWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ShadowQuality), UnityEngineShadowQualityWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ShadowResolution), UnityEngineShadowResolutionWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ShadowmaskMode), UnityEngineShadowmaskModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ShadowObjectsFilter), UnityEngineShadowObjectsFilterWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.CameraClearFlags), UnityEngineCameraClearFlagsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.DepthTextureMode), UnityEngineDepthTextureModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.TexGenMode), UnityEngineTexGenModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AnisotropicFiltering), UnityEngineAnisotropicFilteringWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SkinWeights), UnityEngineSkinWeightsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.MeshTopology), UnityEngineMeshTopologyWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SkinQuality), UnityEngineSkinQualityWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ColorSpace), UnityEngineColorSpaceWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ColorGamut), UnityEngineColorGamutWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ScreenOrientation), UnityEngineScreenOrientationWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.FilterMode), UnityEngineFilterModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.TextureWrapMode), UnityEngineTextureWrapModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.NPOTSupport), UnityEngineNPOTSupportWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.CubemapFace), UnityEngineCubemapFaceWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RenderTextureFormat), UnityEngineRenderTextureFormatWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.VRTextureUsage), UnityEngineVRTextureUsageWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RenderTextureCreationFlags), UnityEngineRenderTextureCreationFlagsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RenderTextureReadWrite), UnityEngineRenderTextureReadWriteWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RenderTextureMemoryless), UnityEngineRenderTextureMemorylessWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.HDRDisplaySupportFlags), UnityEngineHDRDisplaySupportFlagsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.LightmapsMode), UnityEngineLightmapsModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.MaterialGlobalIlluminationFlags), UnityEngineMaterialGlobalIlluminationFlagsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.LightProbeProxyVolume.DataFormat), UnityEngineLightProbeProxyVolumeDataFormatWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.LineTextureMode), UnityEngineLineTextureModeWrap.__Register);
			
		}
		
		static void wrapInit10(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(UnityEngine.LineAlignment), UnityEngineLineAlignmentWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.LODFadeMode), UnityEngineLODFadeModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Texture), UnityEngineTextureWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Texture2D.EXRFlags), UnityEngineTexture2DEXRFlagsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RenderTextureDescriptor), UnityEngineRenderTextureDescriptorWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Hash128), UnityEngineHash128Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.CursorMode), UnityEngineCursorModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.CursorLockMode), UnityEngineCursorLockModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Cursor), UnityEngineCursorWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.KeyCode), UnityEngineKeyCodeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Logger), UnityEngineLoggerWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Color), UnityEngineColorWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Color32), UnityEngineColor32Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ColorUtility), UnityEngineColorUtilityWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.GradientMode), UnityEngineGradientModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.FrustumPlanes), UnityEngineFrustumPlanesWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Vector3), UnityEngineVector3Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Quaternion), UnityEngineQuaternionWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Mathf), UnityEngineMathfWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Vector2), UnityEngineVector2Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Vector4), UnityEngineVector4Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.PlayerPrefs), UnityEnginePlayerPrefsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Random), UnityEngineRandomWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Random.State), UnityEngineRandomStateWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.ResourcesAPI), UnityEngineResourcesAPIWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Resources), UnityEngineResourcesWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AsyncOperation), UnityEngineAsyncOperationWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Behaviour), UnityEngineBehaviourWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Component), UnityEngineComponentWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Coroutine), UnityEngineCoroutineWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.GameObject), UnityEngineGameObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.LayerMask), UnityEngineLayerMaskWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.MonoBehaviour), UnityEngineMonoBehaviourWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RangeInt), UnityEngineRangeIntWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RuntimeInitializeLoadType), UnityEngineRuntimeInitializeLoadTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.StackTraceUtility), UnityEngineStackTraceUtilityWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.MissingComponentException), UnityEngineMissingComponentExceptionWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.MissingReferenceException), UnityEngineMissingReferenceExceptionWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.TextAsset), UnityEngineTextAssetWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.HideFlags), UnityEngineHideFlagsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.FindObjectsSortMode), UnityEngineFindObjectsSortModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.FindObjectsInactive), UnityEngineFindObjectsInactiveWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Object), UnityEngineObjectWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.WaitForEndOfFrame), UnityEngineWaitForEndOfFrameWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.WaitForFixedUpdate), UnityEngineWaitForFixedUpdateWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.WaitForSeconds), UnityEngineWaitForSecondsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.WaitForSecondsRealtime), UnityEngineWaitForSecondsRealtimeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.WaitUntil), UnityEngineWaitUntilWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.WaitWhile), UnityEngineWaitWhileWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.YieldInstruction), UnityEngineYieldInstructionWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SnapAxis), UnityEngineSnapAxisWrap.__Register);
			
		}
		
		static void wrapInit11(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(UnityEngine.Snapping), UnityEngineSnappingWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.BatteryStatus), UnityEngineBatteryStatusWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.OperatingSystemFamily), UnityEngineOperatingSystemFamilyWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.DeviceType), UnityEngineDeviceTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SystemInfo), UnityEngineSystemInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Time), UnityEngineTimeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.TouchScreenKeyboard.Status), UnityEngineTouchScreenKeyboardStatusWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.TouchScreenKeyboard.Android), UnityEngineTouchScreenKeyboardAndroidWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.TouchScreenKeyboardType), UnityEngineTouchScreenKeyboardTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.FrameDebugger), UnityEngineFrameDebuggerWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.DrivenTransformProperties), UnityEngineDrivenTransformPropertiesWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RectTransform), UnityEngineRectTransformWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RectTransform.Edge), UnityEngineRectTransformEdgeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RectTransform.Axis), UnityEngineRectTransformAxisWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Transform), UnityEngineTransformWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SpriteDrawMode), UnityEngineSpriteDrawModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SpriteTileMode), UnityEngineSpriteTileModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SpriteMaskInteraction), UnityEngineSpriteMaskInteractionWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SpriteMeshType), UnityEngineSpriteMeshTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SpriteAlignment), UnityEngineSpriteAlignmentWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SpritePackingMode), UnityEngineSpritePackingModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SpritePackingRotation), UnityEngineSpritePackingRotationWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.SpriteSortPoint), UnityEngineSpriteSortPointWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Sprite), UnityEngineSpriteWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.AnimationTriggers), UnityEngineUIAnimationTriggersWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Button), UnityEngineUIButtonWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.CanvasUpdate), UnityEngineUICanvasUpdateWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.CanvasUpdateRegistry), UnityEngineUICanvasUpdateRegistryWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.ColorBlock), UnityEngineUIColorBlockWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.ClipperRegistry), UnityEngineUIClipperRegistryWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Clipping), UnityEngineUIClippingWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.DefaultControls), UnityEngineUIDefaultControlsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Dropdown), UnityEngineUIDropdownWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.FontData), UnityEngineUIFontDataWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.FontUpdateTracker), UnityEngineUIFontUpdateTrackerWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.GraphicRaycaster), UnityEngineUIGraphicRaycasterWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.GraphicRegistry), UnityEngineUIGraphicRegistryWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Image), UnityEngineUIImageWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.InputField), UnityEngineUIInputFieldWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.AspectRatioFitter), UnityEngineUIAspectRatioFitterWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.CanvasScaler), UnityEngineUICanvasScalerWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.ContentSizeFitter), UnityEngineUIContentSizeFitterWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.GridLayoutGroup), UnityEngineUIGridLayoutGroupWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.HorizontalLayoutGroup), UnityEngineUIHorizontalLayoutGroupWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.LayoutElement), UnityEngineUILayoutElementWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.LayoutRebuilder), UnityEngineUILayoutRebuilderWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.LayoutUtility), UnityEngineUILayoutUtilityWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.VerticalLayoutGroup), UnityEngineUIVerticalLayoutGroupWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Mask), UnityEngineUIMaskWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.MaskUtilities), UnityEngineUIMaskUtilitiesWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Navigation), UnityEngineUINavigationWrap.__Register);
			
		}
		
		static void wrapInit12(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(UnityEngine.UI.RawImage), UnityEngineUIRawImageWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.RectMask2D), UnityEngineUIRectMask2DWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Scrollbar), UnityEngineUIScrollbarWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.ScrollRect), UnityEngineUIScrollRectWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Selectable), UnityEngineUISelectableWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Slider), UnityEngineUISliderWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.SpriteState), UnityEngineUISpriteStateWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.StencilMaterial), UnityEngineUIStencilMaterialWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Text), UnityEngineUITextWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Toggle), UnityEngineUIToggleWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.ToggleGroup), UnityEngineUIToggleGroupWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.VertexHelper), UnityEngineUIVertexHelperWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Outline), UnityEngineUIOutlineWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.PositionAsUV1), UnityEngineUIPositionAsUV1Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Shadow), UnityEngineUIShadowWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Button.ButtonClickedEvent), UnityEngineUIButtonButtonClickedEventWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.DefaultControls.Resources), UnityEngineUIDefaultControlsResourcesWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Dropdown.OptionData), UnityEngineUIDropdownOptionDataWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Dropdown.OptionDataList), UnityEngineUIDropdownOptionDataListWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Dropdown.DropdownEvent), UnityEngineUIDropdownDropdownEventWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.GraphicRaycaster.BlockingObjects), UnityEngineUIGraphicRaycasterBlockingObjectsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Image.Type), UnityEngineUIImageTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Image.FillMethod), UnityEngineUIImageFillMethodWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Image.OriginHorizontal), UnityEngineUIImageOriginHorizontalWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Image.OriginVertical), UnityEngineUIImageOriginVerticalWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Image.Origin90), UnityEngineUIImageOrigin90Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Image.Origin180), UnityEngineUIImageOrigin180Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Image.Origin360), UnityEngineUIImageOrigin360Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.InputField.ContentType), UnityEngineUIInputFieldContentTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.InputField.InputType), UnityEngineUIInputFieldInputTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.InputField.CharacterValidation), UnityEngineUIInputFieldCharacterValidationWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.InputField.LineType), UnityEngineUIInputFieldLineTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.InputField.SubmitEvent), UnityEngineUIInputFieldSubmitEventWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.InputField.EndEditEvent), UnityEngineUIInputFieldEndEditEventWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.InputField.OnChangeEvent), UnityEngineUIInputFieldOnChangeEventWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.AspectRatioFitter.AspectMode), UnityEngineUIAspectRatioFitterAspectModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.CanvasScaler.ScaleMode), UnityEngineUICanvasScalerScaleModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.CanvasScaler.ScreenMatchMode), UnityEngineUICanvasScalerScreenMatchModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.CanvasScaler.Unit), UnityEngineUICanvasScalerUnitWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.ContentSizeFitter.FitMode), UnityEngineUIContentSizeFitterFitModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.GridLayoutGroup.Corner), UnityEngineUIGridLayoutGroupCornerWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.GridLayoutGroup.Axis), UnityEngineUIGridLayoutGroupAxisWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.GridLayoutGroup.Constraint), UnityEngineUIGridLayoutGroupConstraintWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.MaskableGraphic.CullStateChangedEvent), UnityEngineUIMaskableGraphicCullStateChangedEventWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Navigation.Mode), UnityEngineUINavigationModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Scrollbar.Direction), UnityEngineUIScrollbarDirectionWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Scrollbar.ScrollEvent), UnityEngineUIScrollbarScrollEventWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.ScrollRect.MovementType), UnityEngineUIScrollRectMovementTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.ScrollRect.ScrollbarVisibility), UnityEngineUIScrollRectScrollbarVisibilityWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.ScrollRect.ScrollRectEvent), UnityEngineUIScrollRectScrollRectEventWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Selectable.Transition), UnityEngineUISelectableTransitionWrap.__Register);
			
		}
		
		static void wrapInit13(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Slider.Direction), UnityEngineUISliderDirectionWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Slider.SliderEvent), UnityEngineUISliderSliderEventWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Toggle.ToggleTransition), UnityEngineUIToggleToggleTransitionWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UI.Toggle.ToggleEvent), UnityEngineUIToggleToggleEventWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.CanvasGroup), UnityEngineCanvasGroupWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RectTransformUtility), UnityEngineRectTransformUtilityWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.RenderMode), UnityEngineRenderModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AdditionalCanvasShaderChannels), UnityEngineAdditionalCanvasShaderChannelsWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Canvas), UnityEngineCanvasWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.UISystemProfilerApi.SampleType), UnityEngineUISystemProfilerApiSampleTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.WWWForm), UnityEngineWWWFormWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Networking.MultipartFormDataSection), UnityEngineNetworkingMultipartFormDataSectionWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Networking.MultipartFormFileSection), UnityEngineNetworkingMultipartFormFileSectionWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Networking.UnityWebRequestAsyncOperation), UnityEngineNetworkingUnityWebRequestAsyncOperationWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Networking.UnityWebRequest), UnityEngineNetworkingUnityWebRequestWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Networking.UnityWebRequest.Result), UnityEngineNetworkingUnityWebRequestResultWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Networking.CertificateHandler), UnityEngineNetworkingCertificateHandlerWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Networking.DownloadHandler), UnityEngineNetworkingDownloadHandlerWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Networking.DownloadHandlerBuffer), UnityEngineNetworkingDownloadHandlerBufferWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Networking.DownloadHandlerScript), UnityEngineNetworkingDownloadHandlerScriptWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Networking.DownloadHandlerFile), UnityEngineNetworkingDownloadHandlerFileWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Networking.UploadHandler), UnityEngineNetworkingUploadHandlerWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Networking.UploadHandlerRaw), UnityEngineNetworkingUploadHandlerRawWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Networking.UploadHandlerFile), UnityEngineNetworkingUploadHandlerFileWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.TouchPhase), UnityEngineTouchPhaseWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.IMECompositionMode), UnityEngineIMECompositionModeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.TouchType), UnityEngineTouchTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Touch), UnityEngineTouchWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.DeviceOrientation), UnityEngineDeviceOrientationWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AccelerationEvent), UnityEngineAccelerationEventWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Gyroscope), UnityEngineGyroscopeWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.LocationInfo), UnityEngineLocationInfoWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.LocationServiceStatus), UnityEngineLocationServiceStatusWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.LocationService), UnityEngineLocationServiceWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.Compass), UnityEngineCompassWrap.__Register);
			translator.DelayWrapLoader(typeof(PottingMobileEditor), PottingMobileEditorWrap.__Register);
			translator.DelayWrapLoader(typeof(PottingMobileServicesEditor), PottingMobileServicesEditorWrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AndroidJavaProxy), UnityEngineAndroidJavaProxyWrap.__Register);
			// SingletonBehaviour<T> is listed once for each T used here. A new singleton subclass
			// whose inherited members are called from Lua needs its own closed entry.
			translator.DelayWrapLoader(typeof(DrareRia.SingletonBehaviour<DrareRia.NotificationCenter>), DrareRiaSingletonBehaviour_1_DrareRiaNotificationCenter_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.SingletonBehaviour<DrareRia.AudioManager>), DrareRiaSingletonBehaviour_1_DrareRiaAudioManager_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.SingletonBehaviour<DrareRia.LuaManager>), DrareRiaSingletonBehaviour_1_DrareRiaLuaManager_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.SingletonBehaviour<DrareRia.MaterialFinder>), DrareRiaSingletonBehaviour_1_DrareRiaMaterialFinder_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.SingletonBehaviour<DrareRia.NetworkManager>), DrareRiaSingletonBehaviour_1_DrareRiaNetworkManager_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.SingletonBehaviour<DrareRia.SpriteFinder>), DrareRiaSingletonBehaviour_1_DrareRiaSpriteFinder_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.SingletonBehaviour<DrareRia.UnityIapManager>), DrareRiaSingletonBehaviour_1_DrareRiaUnityIapManager_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.SingletonBehaviour<DrareRia.UpdateManager>), DrareRiaSingletonBehaviour_1_DrareRiaUpdateManager_Wrap.__Register);
			// ComponentWatcher<T> follows the same rule: one entry per component type argument.
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ComponentWatcher<UnityEngine.RectTransform>), DrareRiaMVVMWatcherComponentWatcher_1_UnityEngineRectTransform_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ComponentWatcher<UnityEngine.Animator>), DrareRiaMVVMWatcherComponentWatcher_1_UnityEngineAnimator_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ComponentWatcher<UnityEngine.UI.Button>), DrareRiaMVVMWatcherComponentWatcher_1_UnityEngineUIButton_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ComponentWatcher<UnityEngine.UI.Dropdown>), DrareRiaMVVMWatcherComponentWatcher_1_UnityEngineUIDropdown_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ComponentWatcher<UnityEngine.UI.Image>), DrareRiaMVVMWatcherComponentWatcher_1_UnityEngineUIImage_Wrap.__Register);
			
		}
		
		static void wrapInit14(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ComponentWatcher<UnityEngine.UI.InputField>), DrareRiaMVVMWatcherComponentWatcher_1_UnityEngineUIInputField_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ComponentWatcher<UnityEngine.UI.LayoutElement>), DrareRiaMVVMWatcherComponentWatcher_1_UnityEngineUILayoutElement_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ComponentWatcher<DrareRia.Locale.LocalizedImage>), DrareRiaMVVMWatcherComponentWatcher_1_DrareRiaLocaleLocalizedImage_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ComponentWatcher<DrareRia.LocalizedPrice>), DrareRiaMVVMWatcherComponentWatcher_1_DrareRiaLocalizedPrice_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ComponentWatcher<DrareRia.Locale.LocalizedText>), DrareRiaMVVMWatcherComponentWatcher_1_DrareRiaLocaleLocalizedText_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ComponentWatcher<UnityEngine.UI.Graphic>), DrareRiaMVVMWatcherComponentWatcher_1_UnityEngineUIGraphic_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ComponentWatcher<UnityEngine.UI.Slider>), DrareRiaMVVMWatcherComponentWatcher_1_UnityEngineUISlider_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ComponentWatcher<RainbowText>), DrareRiaMVVMWatcherComponentWatcher_1_RainbowText_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ComponentWatcher<UnityEngine.UI.Text>), DrareRiaMVVMWatcherComponentWatcher_1_UnityEngineUIText_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ComponentWatcher<TMPro.TMP_InputField>), DrareRiaMVVMWatcherComponentWatcher_1_TMProTMP_InputField_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ComponentWatcher<TMPro.TMP_Text>), DrareRiaMVVMWatcherComponentWatcher_1_TMProTMP_Text_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ComponentWatcher<UnityEngine.UI.Toggle>), DrareRiaMVVMWatcherComponentWatcher_1_UnityEngineUIToggle_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.MVVM.Watcher.ComponentWatcher<Animancer.NamedAnimancerComponent>), DrareRiaMVVMWatcherComponentWatcher_1_AnimancerNamedAnimancerComponent_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.SingletonBehaviour<DrareRia.Audio.AudioManager>), DrareRiaSingletonBehaviour_1_DrareRiaAudioAudioManager_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.SingletonBehaviour<DrareRia.CoroutineRunner>), DrareRiaSingletonBehaviour_1_DrareRiaCoroutineRunner_Wrap.__Register);
			translator.DelayWrapLoader(typeof(DrareRia.SingletonBehaviour<DrareRia.GameApp>), DrareRiaSingletonBehaviour_1_DrareRiaGameApp_Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AddressableAssets.AssetReferenceT<UnityEngine.GameObject>), UnityEngineAddressableAssetsAssetReferenceT_1_UnityEngineGameObject_Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AddressableAssets.AssetReferenceT<UnityEngine.Texture>), UnityEngineAddressableAssetsAssetReferenceT_1_UnityEngineTexture_Wrap.__Register);
			translator.DelayWrapLoader(typeof(UnityEngine.AddressableAssets.AssetReferenceT<UnityEngine.Sprite>), UnityEngineAddressableAssetsAssetReferenceT_1_UnityEngineSprite_Wrap.__Register);
			
		}
		
		
		/// <summary>
		/// Passed to LuaEnv.AddIniter by the static constructor, so it runs for each LuaEnv that is
		/// created. It first records all type loaders and then adds the interface bridges.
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
			
			
			// An interface bridge creator lets a Lua table be passed where C# expects this
			// interface. Calls on the interface are then forwarded to the table's functions.
			// Without it, a Lua table cannot be handed to these scroll views as their data source.
			translator.AddInterfaceBridgeCreator(typeof(DrareRia.OptimizedScrollView.IDataSource), DrareRiaOptimizedScrollViewIDataSourceBridge.__Create);
			translator.AddInterfaceBridgeCreator(typeof(DrareRia.GridOSA.IDataSource), DrareRiaGridOSAIDataSourceBridge.__Create);
			
			// Lets a Lua table act as System.Collections.IEnumerator. A C# API that takes an
			// enumerator, such as a coroutine start, can then accept a Lua-side object.
			translator.AddInterfaceBridgeCreator(typeof(System.Collections.IEnumerator), SystemCollectionsIEnumeratorBridge.__Create);
			
		}
		/// <summary>
		/// The static constructor runs once per process, before the class is first used.
		/// Registering Init here means every later LuaEnv picks up these bindings without any call
		/// from game code.
		/// </summary>
		static XLua_Gen_Initer_Register__()
        {
            // Init is added to a list of initers rather than run now. A LuaEnv created before this
            // constructor runs would not receive these registrations.
            LuaEnv.AddIniter(Init);
        }
		
		
	}
	
}
