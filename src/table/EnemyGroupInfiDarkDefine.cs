/*
 * Enemy group record with float attack, HP and Res, integer Gold, float Troops, int Reward and
 * L1Scense, matching EnemyGroupInfiDefine field for field.
 */
using System.Collections.Generic;

namespace table{
public class EnemyGroupInfiDarkDefine
{
	
	public int    		Id;					// 怪物兵种组ID（关卡id
	public float  		EnemyAtk;					// 敌方兵种组单兵攻击力
	public float  		EnemyHP;					// 敌方兵种组单兵血量
	public int    		Gold;					// 掉金币
	public float  		Res;					//兵力
	public List<float>	Troops = new List<float>();					// 怪兵编号+怪兵数量
	public List<int>	Reward = new List<int>();					//奖励宝石
	public string 		L1Scense = "";					//第一层场景
}

}
