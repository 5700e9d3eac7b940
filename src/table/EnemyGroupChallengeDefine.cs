/*
 * Holds one enemy group: float per-unit attack and HP, integer gold, and a flat float Troops list.
 */
using System.Collections.Generic;

namespace table{
public class EnemyGroupChallengeDefine
{
	public int    		Id;					// 怪物兵种组ID（关卡id
	public float  		EnemyAtk;					// 敌方兵种组单兵攻击力
	public float  		EnemyHP;					// 敌方兵种组单兵血量
	public int    		Gold;					// 掉金币
	public List<float>	Troops = new List<float>();					// 怪兵编号+怪兵数量
}

}
