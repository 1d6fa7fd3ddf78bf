namespace BLL
{
    /// <summary>
    /// 打印模板 Gy_OpenTmp 数据模型
    /// </summary>
    public class ClsGy_OpenTmp_Model
    {
        public long HItemID;        //序列
        public string HNumber;      //模板代码
        public string HName;        //单据名称
        public string HModel;       //文件名称
    }
}
