/*
 * Same fields as EnemyGroupChallengeDefine plus the ints UserCombat and RewardMultiplier; Troops
 * starts empty for each record.
 */
using System.Collections.Generic;

namespace table{
public class EnemyGroupDefine
{
	public int    		Id;					// 怪物兵种组ID（关卡id
	public float  		EnemyAtk;					// 敌方兵种组单兵攻击力
	public float  		EnemyHP;					// 敌方兵种组单兵血量
	public int    		Gold;					// 掉金币
	public int    		UserCombat;					//战力检查
	public List<float>	Troops = new List<float>();					// 怪兵编号+怪兵数量
	public int    		RewardMultiplier;					//难度倍率
}

}
