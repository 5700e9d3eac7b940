/*
 * Pairs an integer Id with an integer list that starts empty for each record.
 */
using System.Collections.Generic;

namespace table{
public class ArenaitemDefine
{
	public int    		Id;					//ID
	public List<int>	ReplaceItems = new List<int>();					//替换更改
}

}
