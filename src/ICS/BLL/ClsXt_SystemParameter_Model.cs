/*
 * Holds one system parameter record from Xt_SystemParameter as plain public fields with no
 * behaviour, such as its module class, key, caption, value, read-only flag, explanation and format
 * text.
 */
using Microsoft.Win32;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace BLL
{
	#region Xt_SystemParameter 系统内部参数设置表数据模型
	/// <summary>
	/// 系统内部参数设置表 数据模型。
	///</summary>
	public class ClsXt_SystemParameter_Model
	{
		public long HInterID;//Xt_SystemParameter_Model类//物理文件名称
		public long HItemID;//Xt_SystemParameter_Model类//
		public string HModClass;//Xt_SystemParameter_Model类//模块分类
		public string HKey;//Xt_SystemParameter_Model类//参数主键
		public string HCaption;//Xt_SystemParameter_Model类//参数标题
		public string HValue;//Xt_SystemParameter_Model类//参数值
		public bool HReadonly;//Xt_SystemParameter_Model类//是否用户可修改
		public string HExplanation;//Xt_SystemParameter_Model类//用户查看
		public string HFarmat;//Xt_SystemParameter_Model类//格式化
	}
	#endregion
}
