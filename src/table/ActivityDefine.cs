using System.Collections.Generic;

namespace table{
/// <summary>
/// One row of the timed-event table; string and list fields start empty, so a cell left blank reads
/// as empty rather than null.
/// </summary>
public class ActivityDefine
{
	public int    		Id;					//ID
	public int    		ActivityType;					//活动类型
	public string 		Name = "";					//活动名字
	public int    		StartTime;					//开始时间
	public int    		EndTime;					//结束时间
	public string 		Desc = "";					//描述
	public List<int>	ReplaceItems = new List<int>();					//活动替换道具
	public List<int>	EndConvert = new List<int>();					//结束后转换道具
	public string 		MailTitle = "";					//邮件标题
	public string 		MailContent = "";					//邮件内容
}

}
