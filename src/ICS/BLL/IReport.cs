namespace BLL
{
    /// <summary>
    /// 报表接口（ReportBase 实现）
    /// </summary>
    public interface IReport
    {
    }
}
