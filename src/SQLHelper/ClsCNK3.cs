namespace SQLHelper
{
    /// <summary>
    /// K3 数据库连接（HXErp.ini 的 [K3Erp] 节）
    /// </summary>
    public class ClsCNK3 : ClsCN
    {
        public ClsCNK3() : base("K3Erp", null)
        {
        }
    }
}
