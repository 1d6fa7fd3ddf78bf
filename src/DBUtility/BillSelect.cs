/*
 * Carries one selected bill row; the text fields start as empty strings and the ids as zero.
 */
namespace DBUtility
{
    /// <summary>
    /// 选单返回的一行：主内码、子内码、仓位、批次及单据名称、类型
    /// </summary>
    public class BillSelect
    {
        public long BillMainID;
        public long BillSubID;
        public long SPID;
        public string BatchNo = "";
        public string BillTitle = "";
        public string BillType = "";
    }
}
