namespace BLL
{
    /// <summary>
    /// 单据内码规则表 Gy_MaxNum 数据模型
    /// </summary>
    public class ClsGy_MaxNum_Model
    {
        public string BillCode;     //单据代码
        public string WhCode;       //仓库代码
        public int KjYear;          //会计年度
        public int Period;          //会计期间
        public long NowNumber;      //当前内码
    }
}
