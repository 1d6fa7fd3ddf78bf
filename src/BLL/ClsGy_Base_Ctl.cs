namespace BLL
{
    /// <summary>
    /// 基础资料控制类的基类：对应的表和报表标题
    /// </summary>
    public class ClsGy_Base_Ctl
    {
        public string MvarItemKey { get; set; }      //对应的表名
        public string MvarReportTitle { get; set; }  //报表标题
    }
}
