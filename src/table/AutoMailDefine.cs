using System.Collections.Generic;

namespace table{
/// <summary>
/// Mail sent automatically by PVE rank; Attachment defaults to an empty list, so a mail with no
/// reward needs no null check.
/// </summary>
public class AutoMailDefine
{
	public int    		Id;					//ID
	public int    		PveLevel;					//PVE排名
	public string 		Title = "";					//标题
	public string 		Body = "";					//正文
	public List<int>	Attachment = new List<int>();					//附件
	public int    		Expire;					//截止
}

}
