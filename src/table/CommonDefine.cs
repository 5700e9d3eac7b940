/*
 * Holds one flat set of game-wide settings as public fields: int, float and bool scalars, plus
 * lists of int, float or string and a few plain strings. Each list is created empty for every
 * instance and each string starts as "", so a field that was never assigned reads as an empty
 * collection or empty text rather than null. Scalars fall back to 0, 0.0 or false. The class has
 * no methods, so any rule linking fields, such as a minimum staying below a maximum or two lists
 * having equal length, is kept only by whatever fills them.
 */
using System.Collections.Generic;

namespace table{
/// <summary>
/// An instance is ready to read as soon as it is constructed, because every reference-type field
/// has its own initializer.
/// </summary>
public class CommonDefine
{
	/// <summary>
	/// A list of strings among numeric fields; iterating it before anything is assigned yields no
	/// items.
	/// </summary>
	public List<string>	AssetsEffect = new List<string>();					//特效采用RESOURCE方式预加载
	/// <summary>
	/// RecruitCost, RecruitCostAddition and RecruitCostMax are three independent ints; nothing here
	/// stops the Addition from exceeding the Max.
	/// </summary>
	public int    		RecruitCost;
	public int    		RecruitCostAddition;
	public int    		RecruitCostMax;					// 召唤兵价格
	public int    		RecruitGridMax;					// 最大可放置兵
	public List<float>	TowerHeight = new List<float>();					//主基地高度
	/// <summary>
	/// ShieldOpen is a float while ShieldClose, ShieldInit and ShieldInitMax are ints, so only this
	/// one keeps a fraction: 0.5 can be assigned here but would need a cast for the other three.
	/// </summary>
	public float  		ShieldOpen;					//进度条TICK
	public int    		ShieldClose;					//关闭进度条时间
	public int    		ShieldInit;					//进度条初始量
	public int    		ShieldInitMax;					//进度条初始量上限
	/// <summary>
	/// Two separate float radii, one per soldier kind named in the field, each 0.0 until set.
	/// </summary>
	public float  		MeleeSoldierRadius;					//碰撞半径
	public float  		RangeSoldierRadius;					//碰撞半径
	public float  		ForcefieldSize;					//场地大小
	public List<float>	IdlegGroups = new List<float>();					//挂机关卡固定增长
	/// <summary>
	/// PassExtraRewardsScore, PassExtraRewardsCount and PassExtraRewards make the first of five
	/// groups with the same shape, two ints plus an int list; the MiniPass, ActivityPass, Activity3
	/// and Activity4 fields repeat it.
	/// </summary>
	public int    		PassExtraRewardsScore;					//每积累多少分数获得一次宝箱
	public int    		PassExtraRewardsCount;					//一次循环最大获得多少宝箱
	/// <summary>
	/// First of many List&lt;int&gt; fields ending in GroupCount; each initializer builds its own
	/// list, so adding to one never changes another.
	/// </summary>
	public List<int>	DailyTaskGroupCount = new List<int>();					//id
	public List<int>	PassExtraRewards = new List<int>();					//循环胜利额外奖励
	public List<int>	PassScoreCost = new List<int>();					//扫荡单次重置最高分数消耗
	/// <summary>
	/// Crit, HealRate and ShieldRate are floats, so fractional coefficients are stored as given.
	/// </summary>
	public float  		Crit;					//暴击系数
	public float  		HealRate;					//生命值保持50%以下时每秒恢复生命值的比率
	public float  		ShieldRate;					//护盾吸收比例
	/// <summary>
	/// GridOutSideInit, GridOutSideMax and GridOutSidePiece are three unrelated ints here; no check
	/// keeps Init at or below Max.
	/// </summary>
	public int    		GridOutSideInit;					//超容上限
	public int    		GridOutSideMax;					//最强职阶
	public int    		GridOutSidePiece;					// 超容部件数量
	/// <summary>
	/// The three Rob settings are plain ints, defaulting to 0 when not set.
	/// </summary>
	public int    		RobRefreshTime;					//每日掠夺刷新间隔
	public int    		RobMaxCount;					//每次上限掠夺数量
	public int    		RobEscapeTime;					//逃生船运行时间（s）
	public int    		BattleTime;					//战斗时长
	public int    		DiLeiTime;					//地雷触发阈值
	/// <summary>
	/// Same List&lt;int&gt; shape as ShenQiChestQuality further down.
	/// </summary>
	public List<int>	StarChestQuality = new List<int>();					//超能部件打开概率
	/// <summary>
	/// In this block the names ending in Per are List&lt;float&gt; and the rest List&lt;int&gt;, so
	/// a value such as 0.15 fits only the Per lists.
	/// </summary>
	public List<int>	TowerInQuaLevelAddition = new List<int>();					// 层核品质加成
	public List<int>	TowerInStarLevelAddition = new List<int>();					// 层核星级加成
	public List<float>	TowerInStarLevelAdditionPer = new List<float>();					// 层核星级加成（百分比)
	public List<float>	SoldierStarLevelAdditionPer = new List<float>();					// 兵力星级加成（百分比)
	public List<int>	HeroQuaLevelAddition = new List<int>();					// 英雄品质加成
	public List<int>	MainTowerGroupCount = new List<int>();					//id
	public List<int>	TowerInGroupCount = new List<int>();					//id
	public List<int>	SkillMainGroupCount = new List<int>();					//id
	public List<int>	StarBuildGroupCount = new List<int>();					//id
	public List<int>	ShipGroupCount = new List<int>();					//id
	public List<int>	MergeGroupCount = new List<int>();					//id
	public List<int>	HeroGroupCount = new List<int>();					//id
	public List<int>	ZhiMingGroupCount = new List<int>();					//id
	public List<int>	KuangWuGroupCount = new List<int>();					//id
	public List<int>	TiLianGroupCount = new List<int>();					//id
	public List<int>	BossZhanGroupCount = new List<int>();					//id
	public List<int>	ShouCangGroupCount = new List<int>();					//id
	public List<int>	XingZhanGroupCount = new List<int>();					//id
	public List<int>	CommanderGroupCount = new List<int>();					//id
	public List<int>	MegaMonsterGroupCount = new List<int>();					//id
	public List<int>	ShuShuUIClick = new List<int>();
	public List<int>	YunShiReward = new List<int>();
	/// <summary>
	/// KuangChuanSuiPian and the three ADTower ints are independent scalars; each reads 0 until
	/// assigned.
	/// </summary>
	public int    		KuangChuanSuiPian;					//单次先锋碎片数量
	public int    		ADTowerCount;					//观看先锋广告的次数上限
	public int    		ADTowerInterval;					//2次先锋广告的间隔（秒）
	public int    		ADTowerNumber;					//先锋碎片数量
	/// <summary>
	/// ShipSpeedTime is one int, while ShipSpeedGems is a list that can hold several prices.
	/// </summary>
	public int    		ShipSpeedTime;					//加速的时间（秒）
	public List<int>	ShipSpeedGems = new List<int>();					//加速价格钻石
	/// <summary>
	/// Four strings split into IOS and ANDROID pairs; because they start as "" rather than null,
	/// members such as Length can be read before any assignment.
	/// </summary>
	public string 		FeedBack_IOS_elnoro = "";					//谷歌IOS资讯地址
	public string 		FeedBack_ANDROID_elnoro = "";					//谷歌ANDROID资讯地址
	public string 		storeURL_IOS_elnoro = "";					//谷歌IOS商店地址
	public string 		storeURL_ANDROID_elnoro = "";					//谷歌ANDROID商店地址
	/// <summary>
	/// ADDragger and ADRefinery each have a float SpeedMul followed by int SpeedTime and
	/// SpeedInterval, so the two triples share one layout.
	/// </summary>
	public float  		ADDraggerSpeedMul;					//挖矿倍数
	public int    		ADDraggerSpeedTime;					//观看广告挖矿持续时间（秒）
	public int    		ADDraggerSpeedInterval;					//观看广告挖矿间隔（秒）
	public float  		ADRefinerySpeedMul;					//广告挖矿倍数
	public int    		ADRefinerySpeedTime;					//广告挖矿时间
	public int    		ADRefinerySpeedInterval;					//广告挖矿最小间隔
	public string 		PrivacyPolicy = "";					//隐私政策
	/// <summary>
	/// Same List&lt;int&gt; shape as TicketItemRefreshCost declared later.
	/// </summary>
	public List<int>	TimeItemRefreshCost = new List<int>();					//广告商店刷新
	public List<int>	EventShopOpenTime = new List<int>();					//商店持续时间
	public int    		EventShopCostItem;					//消耗道具
	/// <summary>
	/// AdItemAward and AdItemCount are lists, while AdItemInterval is a single int shared by them.
	/// </summary>
	public List<int>	AdItemAward = new List<int>();					//直购奖励
	public List<int>	AdItemCount = new List<int>();					//广告购买上限
	public int    		AdItemInterval;					//广告购买间隔时间
	public int    		ADIntervalGlobal;					//左右广告全局时间
	public int    		InsertADBattleCount;					//插屏广告每6场战斗弹出一次
	public int    		InsertADUnlock;					//解锁弹出广告权限
	/// <summary>
	/// One of several integer length limits, with GuildNameCharLen, GuildNoticeCharLen,
	/// GuildRecuitCharLen, ChatCharLen, CampChatCharLen and the RedPacket ones; they are stored
	/// only, and nothing here measures or cuts text.
	/// </summary>
	public int    		PlayerNameCharLen;					//名字字数限制
	public int    		GuildNameCharLen;					//公会名称字数限制
	public int    		GuildNoticeCharLen;					//公会公告字数限制
	public int    		GuildRecuitCharLen;					//招人口号字数限制
	public List<int>	GuildCreateCost = new List<int>();					//公会创建消耗
	public int    		GuildRecommendMax;					//公会推荐列表同屏上限
	public int    		GuildApplyMax;					//公会申请列表上限
	public int    		GuildMemberCount;					//公会成员上限
	public int    		ChatCharLen;					//聊天字数限制
	/// <summary>
	/// PlanteWarTiliMax, CD, Free, AD and ADInterval are ints whose cost list, PlanteWarTiliCost,
	/// sits further down; PlanteWar2Tili repeats all six, and PVPTili has the same set without CD.
	/// </summary>
	public int    		PlanteWarTiliMax;					//体力上限
	public int    		PlanteWarTiliCD;					//自动回复体力秒数
	public int    		PlanteWarTiliFree;					//免费次数
	public int    		PlanteWarTiliAD;					//广告回复次数
	public int    		PlanteWarTiliADInterval;					//广告回复间隔（秒）
	/// <summary>
	/// PlanteWarGetPercent and PlanteWarLosePercent are floats, so fractional ratios are kept.
	/// </summary>
	public float  		PlanteWarGetPercent;					//捡人数
	public float  		PlanteWarLosePercent;					//被捡人数
	public List<int>	CampRecommendReward = new List<int>();					//同阵营推荐奖励
	public List<int>	PlanteWarTiliCost = new List<int>();					//体力购买价格
	/// <summary>
	/// Three numbered pairs follow, each a float Star field and a float Level list; the shared
	/// number in the name is the only link between them.
	/// </summary>
	public float  		TalentCombatStar1;					//基于第一个战力指数的星级变化
	public List<float>	TalentCombatLevel1 = new List<float>();					//星级变化1
	public float  		TalentCombatStar2;					//基于第二个战力指数的星级变化
	public List<float>	TalentCombatLevel2 = new List<float>();					//星级变化2
	public float  		TalentCombatStar3;					//基于第三个战力指数的星级变化
	public List<float>	TalentCombatLevel3 = new List<float>();					//星级变化3
	public int    		PlanteWarSearch1CD;					//1比1的搜索CD
	/// <summary>
	/// An int cycle value, separate from PlanteWar3rdCycle and the PlanteWar3rdNumber list declared
	/// later.
	/// </summary>
	public int    		PlanteWarCycle;					// 星战广告期数
	public List<int>	ShenQiChestQuality = new List<int>();					//超能部件打开概率
	public float  		ShenQiProb;					//暴出神器概率
	/// <summary>
	/// BossBuyCost is a list while BossBattleCount is a single int.
	/// </summary>
	public List<int>	BossBuyCost = new List<int>();					//BOSS挑战次数价格
	public int    		BossBattleCount;					//免广告次数
	public int    		ChangeNameCost;					//更新费用
	/// <summary>
	/// Float factor with the same type as PVPMonsterAtkFix declared later.
	/// </summary>
	public float  		PVPAtkFix;					//PVP战斗时候玩家ATK系数修正
	/// <summary>
	/// An int switch, unlike bool switches such as ShowServerList, so it can hold values beyond two
	/// states; the related ZuoBiChuLi is a list.
	/// </summary>
	public int    		ZuoBiChuLiEnable;					//作弊检测
	public List<int>	ZuoBiChuLi = new List<int>();					//作弊处理
	public int    		GuildExp1Day;					//一天获得公会贡献
	/// <summary>
	/// EffectLimit holds ints and EffectList strings; nothing here keeps their Counts equal.
	/// </summary>
	public List<int>	EffectLimit = new List<int>();					//可触发特效数量，单位转到兵力
	public List<string>	EffectList = new List<string>();					//特效名字
	/// <summary>
	/// UFOShopItem holds ints and UFOShopOpen floats, each created empty.
	/// </summary>
	public List<int>	UFOShopItem = new List<int>();
	public List<float>	UFOShopOpen = new List<float>();
	public List<int>	SeasonTime = new List<int>();
	public List<int>	AccountBindAward = new List<int>();
	/// <summary>
	/// Three user and three guild StarWarAward lists follow, each a separate List&lt;int&gt;.
	/// </summary>
	public List<int>	StarWarAwardUer1 = new List<int>();
	public List<int>	StarWarAwardUer2 = new List<int>();
	public List<int>	StarWarAwardUer3 = new List<int>();
	public List<int>	StarWarAwardGuild1 = new List<int>();
	public List<int>	StarWarAwardGuild2 = new List<int>();
	public List<int>	StarWarAwardGuild3 = new List<int>();
	/// <summary>
	/// Four PVPNoFly lists of ints, each empty until filled.
	/// </summary>
	public List<int>	PVPNoFlyTowerIn = new List<int>();
	public List<int>	PVPNoFlySummon = new List<int>();
	public List<int>	PVPNoFlyTowerMain = new List<int>();
	public List<int>	PVPNoFlyHero = new List<int>();
	/// <summary>
	/// Three ShenShengZhiGuang int settings, each 0 by default.
	/// </summary>
	public int    		ShenShengZhiGuangTime;					//每日神圣之光能量恢复时间
	public int    		ShenShengZhiGuangScore;					//每次战斗治疗量
	public int    		ShenShengZhiGuangSelfScore;					//每次战斗自我治疗量
	/// <summary>
	/// BaoXianXiangMin and BaoXianXiangMax are separate ints with no check that Min stays at or
	/// below Max; BaoxianXiangMaxStage, BaoxianXiangResetTime and BaoxianXiangSpeedMul use a
	/// lowercase x, and C# treats that as a different identifier.
	/// </summary>
	public int    		BaoXianXiangMin;					//保险箱选择超能部位最小值
	public int    		BaoXianXiangMax;					//保险箱选择超能部位最大值
	public int    		BaoXianXiangMul;					//精准选择倍率
	public int    		BaoxianXiangMaxStage;					//最大关卡档次
	/// <summary>
	/// The fourteen SoftTips fields through SoftTipsBattleRed are all ints, each 0 until set.
	/// </summary>
	public int    		SoftTipsBattle;					// 活动对局
	public int    		SoftTipsChoose;					// 挑选超能
	public int    		SoftTipsDeploy;					// 布置场地
	public int    		SoftTipsMerge;					// 合体场地
	public int    		SoftTipsAward;					//战斗胜利奖励X2
	public int    		SoftTipsEdit;					// 编组
	public int    		SoftTipsUpgrade;					// 推进器升级
	public int    		SoftTipsUnlockBase;					// 解锁新防线
	public int    		SoftTipsBuy;					// 各种购买项目
	public int    		SoftTipsUnlockTower;					//解锁新层核
	public int    		SoftTipsUpgradeTower;					//层核升级
	public int    		SoftTipsSkill;					//学习新技能
	public int    		SoftTipsUnlockMainTower;					//主炮进化
	public int    		SoftTipsBattleRed;					//战斗胜利推荐
	/// <summary>
	/// First bool switch in the class; like IOSGiftCodeSwitch, RateButSwitch, ForcedGuide,
	/// VideoPlayer and the others, it defaults to false.
	/// </summary>
	public bool   		ShowServerList;					//服务器列表是否显示
	/// <summary>
	/// CampChatCost, CampChatCharLen and CampChatTopTime are ints, while CampChatBuy is a list.
	/// </summary>
	public int    		CampChatCost;					//聊天价格
	public int    		CampChatCharLen;					//本阵营聊天字数
	public List<int>	CampChatBuy = new List<int>();					//聊天可买的实际货币
	public int    		CampChatTopTime;					//聊天上方公告秒数
	public int    		AutoBind;					// 默认绑定类型
	/// <summary>
	/// GlobalChatOpen is an int rather than a bool; GlobalChatBlackList next to it is a
	/// List&lt;int&gt;.
	/// </summary>
	public int    		GlobalChatOpen;					//开启全局聊天开关
	public List<int>	GlobalChatBlackList = new List<int>();					//全局聊天需屏蔽的玩家ID
	public bool   		IOSGiftCodeSwitch;					//IOS礼品码开关
	public bool   		IOSBindAwardSwitch;					//IOS账号绑定抽奖开关
	public List<int>	TicketItemRefreshCost = new List<int>();					//星券商店手动刷新价格
	public bool   		RateButSwitch;					//好评按钮
	public float  		TopCampBuff;					//高势力阵营ATK减益比例
	public List<int>	MiniPassScoreCost = new List<int>();					//迷你秘宝单次扫荡重置最高分数消耗
	public int    		MiniPassExtraRewardsScore;					//每积累多少分数获得一次宝箱
	public int    		MiniPassExtraRewardsCount;					//一次循环最大获得多少宝箱
	public List<int>	MiniPassExtraRewards = new List<int>();					//迷你秘宝循环胜利额外奖励
	public int    		TowerInMaxStar;					//层核最高星数
	public int    		CommanderStarMax;					//司令部星级上限
	public int    		CommanderToCardNumber;					//转换为部件数量
	/// <summary>
	/// TimeRiverShowMax, TimeRiverAwardTime and TimeRiverAward have the same int, list, list layout
	/// as the MiniTimeRiver fields declared later.
	/// </summary>
	public int    		TimeRiverShowMax;					//最多显示数量
	public List<int>	TimeRiverAwardTime = new List<int>();					//时空之流显示时间（秒）
	public List<int>	TimeRiverAward = new List<int>();					//奖励掉落
	public List<int>	DNAAward = new List<int>();					//DNA奖励
	/// <summary>
	/// One int cost and four CommanderRebuildQua lists numbered 2 to 5; there is no list numbered
	/// 1.
	/// </summary>
	public int    		CommanderRebuildCardCost;					//指挥官献祭替换价格
	public List<int>	CommanderRebuildQua2 = new List<int>();					//神勇概率
	public List<int>	CommanderRebuildQua3 = new List<int>();					//至尊概率
	public List<int>	CommanderRebuildQua4 = new List<int>();					//荣耀概率
	public List<int>	CommanderRebuildQua5 = new List<int>();					//荣耀概率
	/// <summary>
	/// TimeDoorSpeaCount with TimeDoorQuaWeight, and TimeDoorSuperSpeaCount with
	/// TimeDoorSuperQuaWeight, form two int-plus-list pairs of one shape.
	/// </summary>
	public int    		TimeDoorSpeaCount;					//传建次数
	public List<int>	TimeDoorQuaWeight = new List<int>();					//时空之门随机品质概率
	public int    		TimeDoorSuperSpeaCount;					//至尊传建次数
	public List<int>	TimeDoorSuperQuaWeight = new List<int>();					//时空之门至尊随机品质概率
	public List<int>	CommanderZhuFuCount = new List<int>();					//每一层祝福的数量
	/// <summary>
	/// BuyStarMinMAx, BuyStarCost and the later BuyStarCount are three separate int lists.
	/// </summary>
	public List<int>	BuyStarMinMAx = new List<int>();					//观察珍储存次数
	public List<int>	BuyStarCost = new List<int>();					//购买数量的价格
	public int    		PlanteWar3rdCycle;					//3.0广告期数
	public int    		LastChallengeCount;					//迷你秘宝剩余挑战次数提示阈值
	public int    		InfiWarTiliMax;					//星战材料本体力上限
	public int    		InfiWarTiliCD;					//自动回复体力秒数
	public List<int>	Day30ReSignInCost = new List<int>();					// 补签价格
	public List<int>	PlanteWar3rdNumber = new List<int>();
	public List<int>	BuyStarCount = new List<int>();
	public List<int>	ResolutionSet = new List<int>();
	/// <summary>
	/// WeelBet is one int, while WeelOdds and WeelBetOnce further down are lists.
	/// </summary>
	public int    		WeelBet;					//单次赌注
	public int    		ActivityPassExtraRewardsScore;					//每积累多少分数获得一次宝箱
	public int    		ActivityPassExtraRewardsCount;					//一次循环最大获得多少宝箱
	public List<int>	ActivityPassExtraRewards = new List<int>();					//活动秘宝循环胜利额外奖励
	public List<int>	ActivityAchivementGroupCount = new List<int>();					//id
	public int    		MiniTimeRiverShowMax;					//迷你时空池最多显示数量
	public List<int>	MiniTimeRiverAwardTime = new List<int>();					//迷你时空池显示时间（秒）
	public List<int>	MiniTimeRiverAward = new List<int>();					//迷你时空池奖励掉落
	public int    		Wpush;					//等级触发推送间隔（秒）级
	public bool   		ForcedGuide;					//是否需要强制引导
	public List<int>	WareHouseItems = new List<int>();					//投仓掉落物品
	/// <summary>
	/// A float list, so its entries may be fractional.
	/// </summary>
	public List<float>	FreezeTimeDiminishing = new List<float>();					//交战方(s)
	/// <summary>
	/// The MonsterPlanet Supply and Collect settings are ints, and MonsterPlanetMineCombats is a
	/// float list.
	/// </summary>
	public int    		MonsterPlanetSupplyCount;					//补给数量
	public int    		MonsterPlanetSupplyMax;					//补给上限
	public int    		MonsterPlanetSupplyInval;					//补给时间（秒）
	public int    		MonsterPlanetCollectTimeDay;
	public int    		MonsterPlanetCollectTimeDayMax;
	public int    		MonsterPlanetCollectProductTime;					//采集产出时间（秒）
	public int    		MonsterPlanetCollectTime;					//采集时间（秒）
	public List<float>	MonsterPlanetMineCombats = new List<float>();					//取值
	/// <summary>
	/// Three ShareReward int lists, one per kind named in the field.
	/// </summary>
	public List<int>	ShareRewardUnit = new List<int>();					//超能部件
	public List<int>	ShareRewardShenqi = new List<int>();					//标准神器
	public List<int>	ShareRewardCommander = new List<int>();					//指挥官
	public List<int>	Activity3PassExtraRewards = new List<int>();					//活动3秘宝循环胜利额外奖励
	public List<int>	Activity3AchivementGroupCount = new List<int>();					//id
	public int    		Activity3PassExtraRewardsScore;					//每积累多少分数获得一次宝箱
	public int    		Activity3PassExtraRewardsCount;					//一次循环最大获得多少宝箱
	/// <summary>
	/// Activity3BugsCount is one int, while Activity3WoodProb and Activity3Market are lists;
	/// Activity4Market declared later has the same type.
	/// </summary>
	public int    		Activity3BugsCount;					//出现虫子最大数量
	public List<int>	Activity3WoodProb = new List<int>();					//森林类型概率
	public List<int>	Activity3Market = new List<int>();					//奖励集市
	public int    		ADshopRefreshCount;					//手动刷新次数
	public int    		AD30DayCheckIn;					//折抵天数
	public int    		ADBossRushCount;					//boss付费可挑战次数
	public List<int>	LevelUpMin = new List<int>();					//临时增加的建造次数持续时间
	/// <summary>
	/// One of four int lists ending in LevelInterval, with TowerMainLevelInterval,
	/// SkillLevelInterval and HeroLevelInterval.
	/// </summary>
	public List<int>	TowerLevelInterval = new List<int>();					//时空之门关卡区间
	/// <summary>
	/// Two float lists, TowerInQuaModulus and TowerInQuaStraModulus; nothing here keeps their
	/// lengths equal.
	/// </summary>
	public List<float>	TowerInQuaModulus = new List<float>();					// 层核品质系数
	public List<float>	TowerInQuaStraModulus = new List<float>();					// 层核品质系数（纯战力）
	public bool   		VideoPlayer;					//召唤动画（true开启/false关闭）
	public int    		Activity4PassExtraRewardsScore;					//每积累多少分数获得一次宝箱
	public int    		Activity4PassExtraRewardsCount;					//一次循环最大获得多少宝箱
	/// <summary>
	/// PopPowerMax, PopPowerRate, PopBetMax and PopPowerNum are ints, with PopSize, PopSizeUI,
	/// PopNumber, PopBetOnce and PopOdds as lists; no sum or range is checked.
	/// </summary>
	public int    		PopPowerMax;					//升力上限
	public int    		PopPowerRate;					//升力比例系数(总和为100)
	public int    		PopBetMax;					//泡泡投入上限
	public int    		PopPowerNum;					//升力比例系数
	public List<int>	PopSize = new List<int>();					//泡池大小
	public List<int>	PopSizeUI = new List<int>();					//泡池大小UI显示
	public List<int>	PopNumber = new List<int>();					//泡池大小UI显示
	public List<int>	PopBetOnce = new List<int>();					//单次赌注
	public List<int>	Activity4PassExtraRewards = new List<int>();					//活动4秘宝循环胜利额外奖励
	public List<int>	Activity4AchivementGroupCount = new List<int>();					//id
	public int    		RedPacketChatLen;					//红包祝福字数限制
	public int    		RedPacketGreetingLen;					//红包公共频道显示字数限制
	public int    		PayRefineryNumber;					//充值获得挖矿产出
	/// <summary>
	/// FakerGameGemMax is an int, FakerGameRewards an int list and FakerGameOpen a bool defaulting
	/// to false.
	/// </summary>
	public int    		FakerGameGemMax;					//命中10次福利
	public List<int>	FakerGameRewards = new List<int>();					//命中
	public List<int>	PopOdds = new List<int>();					//泡池大小概率
	public List<int>	Activity4Market = new List<int>();					//奖励集市
	public bool   		FakerGameOpen;					//整活
	public int    		PlantEfficiency;					//开启
	public int    		TheGiantAppear;					//巨人登场
	public int    		TheGiantTipsUnlock;					//显示列表
	public int    		TheGiantUnlock;					//巨人解锁
	/// <summary>
	/// Activity3Music and Activity4Music are plain strings that start as "".
	/// </summary>
	public string 		Activity3Music = "";
	public string 		Activity4Music = "";
	/// <summary>
	/// StarChestAD, ShenQiChestAD, TimeDoorChestAD and the later AutoMergeAD are separate int
	/// lists.
	/// </summary>
	public List<int>	StarChestAD = new List<int>();					//星空宝箱
	public List<int>	ShenQiChestAD = new List<int>();					//神器宝箱
	public List<int>	TimeDoorChestAD = new List<int>();					//时空之门广告次数
	public int    		CardUpgradeMax;					//最大解锁品质
	public List<int>	CardUpgradeIgnore = new List<int>();					//无视跳过列表
	public List<int>	AutoMergeAD = new List<int>();					//一键合体
	/// <summary>
	/// TowerInPacCD, TowerInPacUnlock and TowerInPacTime are ints, while TowerInCardPacUnlock and
	/// TowerInCardPacTime are lists.
	/// </summary>
	public int    		TowerInPacCD;					//cd
	public int    		TowerInPacUnlock;					//解锁时空之门
	public int    		TowerInPacTime;					//临时增加的建次数的时间
	public int    		BaoxianXiangResetTime;					//保险箱重置时间
	public int    		BaoxianXiangSpeedMul;					//保险箱加速倍数
	/// <summary>
	/// First of several string lists whose names end in Icon, each created empty.
	/// </summary>
	public List<string>	EventTask3DayIcon = new List<string>();					//任务完成胜利后会切换图标
	public List<string>	EventLoopPayIcon = new List<string>();					//充值完成胜利后会切换图标
	public List<string>	EventLoopAddupIcon = new List<string>();					//累充完成胜利后会切换图标
	public List<string>	EventLoopShopIcon = new List<string>();					//档期内使用商店购买会切换入口图标
	public List<string>	EventLoopBuyIcon = new List<string>();					//档期内使用周年彩蛋道具会切换入口图标
	public List<int>	RefineryProLevel = new List<int>();
	public List<int>	RefineryProCost = new List<int>();
	public List<int>	TowerInCardPacUnlock = new List<int>();					//解锁卡池新图标
	public List<int>	TowerInCardPacTime = new List<int>();					//相关编组
	public List<int>	ADEventOpen = new List<int>();					//看广告时间
	public List<int>	TowerMainLevelInterval = new List<int>();					//层核关卡区间
	public List<int>	SkillLevelInterval = new List<int>();					//技能关卡区间
	public List<int>	HeroLevelInterval = new List<int>();					//英雄关卡区间
	/// <summary>
	/// PortalMaxPower has no initializer, so it reads 0 until set; the other Portal fields further
	/// down are lists plus two ints.
	/// </summary>
	public int    		PortalMaxPower;					
	public List<string>	EventAD7DayIcon = new List<string>();					//时空之门任务完成胜利后会切换图标
	public List<string>	TimePacIcon = new List<string>();					//时空之门任务完成胜利后会切换图标
	public List<string>	PacIcon = new List<string>();					//全部活动胜利后会切换图标
	public List<string>	FuZengXiaoFei = new List<string>();					//服务器?充值玩家? 且周年活动时间档期内 入口变成狐狸
	public List<string>	UIActivityIcon = new List<string>();					//队列左滑界面 更改活动图标
	public List<int>	PortalRewardNunber = new List<int>();					//时空之门最高次数中的次数
	public List<int>	PortalBuyCost = new List<int>();					//购买价格
	public int    		PortalBuyPowerNunber;					//购买体力数量
	public int    		PortalBattleCount;					//转盘体力价格
	public List<string>	PacLoop = new List<string>();					//卡池左滚动
	public List<string>	PacLine = new List<string>();					//卡池右横移
	/// <summary>
	/// ClimbTowerPowerLimit and PvpCheat are floats, while the later RGFBCheat is an int.
	/// </summary>
	public float  		ClimbTowerPowerLimit;					//兵力(此值)上限后为降低大小改变模型
	public float  		PvpCheat;					//PVP界面屏蔽战力
	public int    		PVPTiliMax;					//体力上限
	public int    		PVPTiliFree;					//免费次数
	public int    		PVPTiliAD;					//广告次数
	public int    		PVPTiliADInterval;					//广告间隔
	public List<int>	PVPTiliCost = new List<int>();					//体力购买价格
	/// <summary>
	/// Int list; its entries are read separately from the PVPTili fields above.
	/// </summary>
	public List<int>	PVPMatch = new List<int>();					//最低ao high 对手的
	public int    		PVPSeasonTime;					// 赛季时长
	public int    		PVPStartTime;					//初始赛季时间
	public int    		PVPMasterScore;					//继续降星需要分数
	public int    		PVPResetNumber;					//刷新次数
	public int    		PVPResetTime;
	public List<int>	PVPResetPrice = new List<int>();					//刷新价格
	public bool   		PVPReport;					//是否显示战报
	/// <summary>
	/// The GvG settings are spread through the class: ints here and below, GvGHornBonus as a float,
	/// and GvGTili, GvGTime and GvGPowerMatch as lists.
	/// </summary>
	public int    		GvGIntegralTime;					//积分结算时间(秒)
	public int    		GvGResetTime;					//下次解锁时间(秒)
	public List<int>	PVPGroupCount = new List<int>();					// 排行奖励
	public float  		GvGHornBonus;					// 号角原始资源加成
	public List<int>	ExShenQiLv = new List<int>();					// 门票获得概率
	/// <summary>
	/// The AnniversaryEvent fields mix types: PitCost and OnOff are int lists, PatMax and PassShow
	/// ints, VideoOnOff a bool, PassIcon a string list and ShopBanner a string.
	/// </summary>
	public List<int>	AnniversaryEventPitCost = new List<int>();					//抽普通消耗
	public List<int>	AnniversaryEventOnOff = new List<int>();
	public int    		GvGStatisticsInterval;					//统计宝箱间隔
	public int    		GvGIslandAttCD;
	public int    		GvGIslandStop;					//占领逻辑窗口期
	public int    		GvGShenguang;					//占领星球激活神光
	public int    		GvGdecay;					//占领星球衰减
	public bool   		GuildRankUI;					//是否显示排行
	public int    		PlanteWar2TiliMax;					//体力上限
	public int    		PlanteWar2TiliCD;					//自动回复体力秒数
	public int    		PlanteWar2TiliFree;					//免费次数
	public int    		PlanteWar2TiliAD;					//广告回复次数
	public int    		PlanteWar2TiliADInterval;					//广告回复间隔（秒）
	public List<int>	PlanteWar2TiliCost = new List<int>();					//体力购买价格
	public int    		AnniversaryEventPatMax;					//累计上限
	public int    		AnniversaryEventPassShow;					//是否显示左上图标
	public bool   		AnniversaryEventVideoOnOff;					//是否可看未完成任务视频
	public List<string>	AnniversaryEventPassIcon = new List<string>();					//左上图标
	public string 		AnniversaryEventShopBanner = "";					//（apollo为顶部gif路径）
	/// <summary>
	/// Four EventReindeer ints, each 0 by default.
	/// </summary>
	public int    		EventReindeerCD;					//循环组cd
	public int    		EventReindeerTime;					//可抽次数
	public int    		EventReindeerUnlockValue1;					//时长开启阈值
	public int    		EventReindeerUnlockValue2;					//礼包开启阈值
	public List<int>	WeelOdds = new List<int>();					//孙石赔率
	public List<int>	WeelBetOnce = new List<int>();					//单次倍率
	public List<int>	GvGTili = new List<int>();					//进入扣除体力
	public List<int>	GvGTime = new List<int>();					//少于时间限制
	public List<float>	GvGPowerMatch = new List<float>();					//(攻/防 系数变化)
	/// <summary>
	/// MiniRotationEventWheelGuaranteed is a bool, TaskRound and MailTime are ints and TaskScore is
	/// a list.
	/// </summary>
	public bool   		MiniRotationEventWheelGuaranteed;					//保底
	public int    		MiniRotationEventTaskRound;					//可获得分数轮次
	public List<int>	MiniRotationEventTaskScore = new List<int>();					//积分计算
	public int    		MiniRotationEventMailTime;					//所得积分（自动邮件）时间
	public List<int>	KSSidebarReward1 = new List<int>();					//分数到达奖励下一级
	public List<int>	KSSidebarReward2 = new List<int>();					//分数到达奖励进度条
	public List<int>	BoxKeyNum = new List<int>();					//几把钥匙可打开一次箱子
	public float  		PVPMonsterAtkFix;					//PVP怪物战斗时候玩家ATK系数修正
	public List<int>	TauntValue = new List<int>();					//提升嘲讽
	public List<string>	ADPVEendReward = new List<string>();					//关卡结束时发放
	/// <summary>
	/// StarWarsRate and GVGRate are ints, so fractional rates cannot be stored in them.
	/// </summary>
	public int    		StarWarsRate;					//看星战图标概率
	public int    		GVGRate;					//看GVG图标概率
	public int    		EijiCD;					//英杰挑战冷却时间
	public int    		ChallengeIncentives;					//活动预警激励
	/// <summary>
	/// SatelliteToCardNumber and SatelliteBoxCount are ints, and the four Satellite lists below are
	/// List&lt;int&gt;.
	/// </summary>
	public int    		SatelliteToCardNumber;					//用卡包超能部件替代高品质
	public int    		SatelliteBoxCount;					//对应服务器单独限制
	public List<int>	SatelliteGrid = new List<int>();					//单个箱子中格子数量范围
	public List<int>	SatelliteBoxAD = new List<int>();					// 一次购买的箱子数量上限
	public List<int>	SatelliteUnPSL = new List<int>();					//不允许在卡核/苏醒库/英雄库开启
	public List<int>	SatelliteQuaLevelAddition = new List<int>();					//层核套装加成
	public int    		RGFBCheat;					//屏蔽领地战力
	public int    		RGFBSelectNum;					//挑选次数
	/// <summary>
	/// ShowSkinId holds ints and ShowSkinIcon, declared last, holds strings; the two lists are
	/// independent and may differ in length.
	/// </summary>
	public List<int>	ShowSkinId = new List<int>();
	public List<float>	SprintRankMatchScore = new List<float>();
	public List<float>	SprintRankGroup = new List<float>();
	public List<string>	ShowSkinIcon = new List<string>();
}

}
