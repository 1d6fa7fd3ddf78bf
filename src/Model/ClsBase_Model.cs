/*
 * Row models for the base-data views. ClsBase_Model holds id, code and name, and the subclasses
 * add only extra columns such as material decimals or currency rates.
 */
namespace Model
{
    /// <summary>
    /// 基础资料：内码、代码、名称（各视图的 oModel）
    /// </summary>
    public class ClsBase_Model
    {
        public long HItemID;
        public string HNumber;
        public string HName;
    }

    //地区
    public class ClsGy_AreaSet_Model : ClsBase_Model
    {
    }

    //物料：规格型号、基本单位、数量/单价小数位
    public class ClsGy_Material_Model : ClsBase_Model
    {
        public string HModel;
        public long HUnitID;
        public int HQtyDecimal;
        public int HPriceDecimal;
    }

    //币别：汇率
    public class ClsGy_Currency_Model : ClsBase_Model
    {
        public double HExchangeRate;
    }

    //K3 币别：汇率
    public class ClsK3_Currency_Model : ClsBase_Model
    {
        public double HExRate;
    }
}
