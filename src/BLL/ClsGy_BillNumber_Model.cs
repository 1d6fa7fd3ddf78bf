namespace BLL
{
    /// <summary>
    /// 单据编号规则表 Gy_BillNumber 数据模型
    /// </summary>
    public class ClsGy_BillNumber_Model
    {
        public string BillType;     //单据类型
        public string BillCode;     //单据代码
        public string BillName;     //单据名称
        public int BillCodeMode;    //编号方式
        public string Profix;       //前缀
        public int CodeLen;         //流水号长度
        public int TotalLen;        //总长度
        public int Glida;
        /// <summary>
        /// Current running number, held as a long so it is not capped at Int32.MaxValue.
        /// </summary>
        public long IDNow;          //当前号
    }
}
