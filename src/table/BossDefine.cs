using System.Collections.Generic;

namespace table{
/// <summary>
/// Boss row; HP is a long, unlike the float HP of ordinary enemies, so boss totals can pass the int
/// range.
/// </summary>
public class BossDefine
{
	public int    		Id;					// ID
	public string 		Name = "";					// BOSS名
	public string 		Desc = "";					// 描述
	public long   		HP;					// 血量
	public int    		ATK;					// 初始伤害
	public int    		ATKIncrease;					// 伤害增加
	public float  		ATKIncreasePer;					// 伤害增加百分比
	public int    		LevelMax;					// 战斗轮数上限
	public string 		BigIcon = "";					// 大图标
	public string 		Icon = "";					// 头像
	public List<int>	AttackReward = new List<int>();					//基础奖励
	public List<float>	Troops = new List<float>();					// BOSS兵力
	public int    		StartTime;					//活动开始时间
	public int    		Duration;					//每阶段活动时间
	public string 		Scene = "";					//场景
	public string 		Model = "";					//模型
	/// <summary>
	/// Params is read by position by its reader, so the order of its values must not change.
	/// </summary>
	public List<float>	Params = new List<float>();					// 具体见读取
}

}
