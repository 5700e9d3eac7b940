/*
 * Enemy group record adding the int GoldWave and the float EnemyHPChuShou to attack, HP, gold,
 * Troops and L1Scense.
 */
using System.Collections.Generic;

namespace table{
public class EnemyGroupRobDefine
{
	public int    		Id;					// 怪物兵种组ID（关卡id
	public int    		GoldWave;					// 掉金币波动
	public float  		EnemyAtk;					// 敌方兵种组单兵攻击力
	public float  		EnemyHP;					// 敌方兵种组单兵血量
	public int    		Gold;					// 掉金币
	public float  		EnemyHPChuShou;					// 掠夺出手所需战力
	public List<float>	Troops = new List<float>();					// 怪兵编号+怪兵数量
	public string 		L1Scense = "";					//第一层场景
}

}
