/*
 * Minimal enemy group: an Id, a float Strength and a float Troops list.
 */
using System.Collections.Generic;

namespace table{
public class RGFBGroupDefine
{
	public int    		Id;
	public float  		Strength;					//对手战力
	public List<float>	Troops = new List<float>();					// 怪兵编号+怪兵数量
}

}
