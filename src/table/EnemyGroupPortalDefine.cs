using System.Collections.Generic;

namespace table{
/// <summary>
/// Group row for portal levels, with unlock level, daily reward and recommended power on top of the
/// common fields.
/// </summary>
public class EnemyGroupPortalDefine
{
	public int    		Id;					// 怪物兵种组ID（关卡id
	public float  		EnemyAtk;					// 敌方兵种组单兵攻击力
	public float  		EnemyHP;					// 敌方兵种组单兵血量
	public int    		Gold;					// 掉金币
	public string 		MapName = "";					//战斗地图
	public string 		LockTips = "";					//解锁提示
	/// <summary>
	/// The comment reads first-layer scene, but the field name suggests a level description; go by
	/// how it is read.
	/// </summary>
	public string 		LevelDesc = "";					//第一层场景
	/// <summary>
	/// Pairs of enemy id and count, as in the other group tables.
	/// </summary>
	public List<float>	Troops = new List<float>();					// 怪兵编号+怪兵数量
	public List<int>	Reward = new List<int>();					//奖励
	public int    		RewardTips;					//奖励对应品质替换提示
	public int    		UnlockLevel;					//普通关卡解锁等级
	public int    		UnlockLevelTips;					//普通关卡解锁等级提示
	public List<int>	DayReward = new List<int>();					//每日奖励
	public int    		RecommendPower;					//推荐战力
	public float  		Res;					//兵力
}

}
