using System.Collections.Generic;

namespace table{
/// <summary>
/// Region row; several rows may share one Id, so lookup by Id alone is not unique.
/// </summary>
public class RegionDefine
{
	public int    		Id;					// 关卡ID 多条共用（区域id）
	public int    		PlanetId;					//星球ID 对应Region
	public int    		Region;					// 本星球第几个区域
	public int    		NextId;					// 通关ID（内部id）
	public int    		L1Count;					// L1次数上限
	/// <summary>
	/// When several values are listed, the comment says their average is used; one value is used as
	/// is.
	/// </summary>
	public List<float>	L1Gold = new List<float>();					// L1掉金币概率值(多个取平均)
	public List<int>	L1GoldPass = new List<int>();					// L1掉金币概率次数(多个取平均)
	public string 		L1Scense = "";					//第一层场景
	public int    		L2Count;					// L2次数上限
	public List<float>	L2Gold = new List<float>();					// L2掉金币概率值(多个取平均)
	public List<int>	L2GoldPass = new List<int>();					// L2掉金币概率次数(多个取平均)
	public List<float>	L2AwardInit = new List<float>();					//L2领金币基础速度
	public List<float>	L2AwardMax = new List<float>();					// L2领金币速度上限
	public string 		L2Scense = "";					//第Boss场景
	public int    		Build1Level;					//建筑1解锁等级
	public int    		Build2Level;					//建筑2解锁等级
	public int    		Build3Level;					//建筑3解锁等级
	public List<float>	Build0AwardLevel = new List<float>();					//《军费危机》 新增  从低往高排列
	/// <summary>
	/// Per the comment, output is the star value times the level value; a newly built region starts
	/// at zero output.
	/// </summary>
	public List<float>	Build1AwardStar = new List<float>();					//矿厂 每分钟获得宝石/金币 星级 生成数+领取  建造后新区域 产出=0
	/// <summary>
	/// Example: a star value of 2 and a level value of 1.5 give 3 per minute.
	/// </summary>
	public List<float>	Build1AwardLevel = new List<float>();					//矿厂 每分钟获得宝石/金币 等级 产出=前者*后者
	public List<float>	Build2AwardStar = new List<float>();					//建筑2 星级产出
	public List<float>	Build2AwardLevel = new List<float>();					//建筑2 等级产出 =前者*后者
	public List<float>	Build3AwardStar = new List<float>();					//建筑3 星级产出
	/// <summary>
	/// Each string encodes a cost as its type, then the amount, then the currency and value, for
	/// example gold 5000; type 1 is gold.
	/// </summary>
	public List<string>	Build0CostLevel = new List<string>();					//等级金币消耗[type，1(类型),num(等级金币消耗),list(gold,5000)]  generic通用 //军政厅
	public List<float>	Build1CostStar = new List<float>();					//矿厂 星级稀有宝石消耗
	/// <summary>
	/// Type 2 is the diamond cost in the same layout; a level may carry both.
	/// </summary>
	public List<string>	Build1CostLevel = new List<string>();					//等级金币消耗[type，1(类型),num(等级金币消耗),list(gold,5000)][type，2(类型),num(等级钻石消耗),list(rmb,5000)]//矿厂
	public List<float>	Build2CostStar = new List<float>();					//建筑2 星级
	public List<string>	Build2CostLevel = new List<string>();					//建筑2 等级     [type，1(类型),num(等级金币消耗),list(gold,5000)][type，2(类型),num(等级钻石消耗),list(rmb,5000)]
	public List<float>	Build3CostStar = new List<float>();					//建筑3 星级
	public bool   		CameraDarkEffect;					//暗化效果
}

}
