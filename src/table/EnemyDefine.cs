using System.Collections.Generic;

namespace table{
/// <summary>
/// Enemy row; Hp, Atk and Gold are floats here, while the group tables below hold their own
/// per-unit values.
/// </summary>
public class EnemyDefine
{
	public int    		Id;					//怪物ID
	public string 		Name = "";					//名称
	public string 		Info = "";					//描述
	public int    		Sort;					//类型
	public int    		Quality;					//档次
	public float  		ModelSize;					//缩放大小
	public string 		Icon = "";					//动态图标
	public string 		Model = "";					//模型
	public List<float>	ParamsFloat = new List<float>();					//怪兽切换
	public string 		Die = "";					//死亡动画
	public string 		DieSound = "";					//死亡音效
	/// <summary>
	/// AirGround is an enum type declared outside these files; the field takes its default member
	/// when the cell is empty.
	/// </summary>
	public AirGround  	AirGround;					//飞机还是地面
	public float  		Weight;					//权重
	public float  		Hp;					//怪物HP
	public float  		Atk;					//怪物攻击力
	public float  		MoveSpeed;					//速度
	public float  		Gold;
	public List<float>	Award = new List<float>();					//奖励
	public int    		UnlockLevel;					//解锁等级
}

}
