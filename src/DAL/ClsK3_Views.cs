/*
 * Binds each K3 list, base data plus two bill types, to a view named "h_v_K3_" plus the class
 * stem, with a Chinese title and a model type, in the same one-line pattern as the general and IF
 * views. Currency uses ClsK3_Currency_Model, whose rate field is HExRate rather than the general
 * HExchangeRate; FrmBaseSelect labels both 汇率. Material uses ClsGy_Material_Model, and every other
 * view uses ClsBase_Model.
 */
using Model;

namespace DAL
{
    //K3 基础资料视图：每个类只给出视图名（和带额外字段的模型）
    public class ClsK3_Currency_View : ClsBase_View<ClsK3_Currency_Model> { public ClsK3_Currency_View() : base("h_v_K3_Currency", "币别") { } }
    public class ClsK3_Customer_View : ClsBase_View<ClsBase_Model> { public ClsK3_Customer_View() : base("h_v_K3_Customer", "客户") { } }
    public class ClsK3_Department_View : ClsBase_View<ClsBase_Model> { public ClsK3_Department_View() : base("h_v_K3_Department", "部门") { } }
    public class ClsK3_Employee_View : ClsBase_View<ClsBase_Model> { public ClsK3_Employee_View() : base("h_v_K3_Employee", "职员") { } }
    /// <summary>
    /// ErpCls carries the title 物料属性, while ClsK3_Property_View below is titled 辅助属性.
    /// </summary>
    public class ClsK3_ErpCls_View : ClsBase_View<ClsBase_Model> { public ClsK3_ErpCls_View() : base("h_v_K3_ErpCls", "物料属性") { } }
    public class ClsK3_Group_View : ClsBase_View<ClsBase_Model> { public ClsK3_Group_View() : base("h_v_K3_Group", "班组") { } }
    /// <summary>
    /// This class and the next one are bills rather than base data, but they bind the same way.
    /// </summary>
    public class ClsK3_ICMOBill_View : ClsBase_View<ClsBase_Model> { public ClsK3_ICMOBill_View() : base("h_v_K3_ICMOBill", "生产任务单") { } }
    public class ClsK3_MateOutBill_View : ClsBase_View<ClsBase_Model> { public ClsK3_MateOutBill_View() : base("h_v_K3_MateOutBill", "生产领料单") { } }
    public class ClsK3_MaterGroup_View : ClsBase_View<ClsBase_Model> { public ClsK3_MaterGroup_View() : base("h_v_K3_MaterGroup", "物料分组") { } }
    public class ClsK3_MaterType_View : ClsBase_View<ClsBase_Model> { public ClsK3_MaterType_View() : base("h_v_K3_MaterType", "物料类别") { } }
    /// <summary>
    /// Shares ClsGy_Material_Model with the IF material view.
    /// </summary>
    public class ClsK3_Material_View : ClsBase_View<ClsGy_Material_Model> { public ClsK3_Material_View() : base("h_v_K3_Material", "物料") { } }
    public class ClsK3_Process_View : ClsBase_View<ClsBase_Model> { public ClsK3_Process_View() : base("h_v_K3_Process", "工序") { } }
    public class ClsK3_Property_View : ClsBase_View<ClsBase_Model> { public ClsK3_Property_View() : base("h_v_K3_Property", "辅助属性") { } }
    public class ClsK3_SellStyle_View : ClsBase_View<ClsBase_Model> { public ClsK3_SellStyle_View() : base("h_v_K3_SellStyle", "销售方式") { } }
    public class ClsK3_SettleStyle_View : ClsBase_View<ClsBase_Model> { public ClsK3_SettleStyle_View() : base("h_v_K3_SettleStyle", "结算方式") { } }
    public class ClsK3_Source_View : ClsBase_View<ClsBase_Model> { public ClsK3_Source_View() : base("h_v_K3_Source", "生产资源") { } }
    public class ClsK3_StockPlaceGroup_View : ClsBase_View<ClsBase_Model> { public ClsK3_StockPlaceGroup_View() : base("h_v_K3_StockPlaceGroup", "仓位组") { } }
    public class ClsK3_StockPlace_View : ClsBase_View<ClsBase_Model> { public ClsK3_StockPlace_View() : base("h_v_K3_StockPlace", "仓位") { } }
    public class ClsK3_Supplier_View : ClsBase_View<ClsBase_Model> { public ClsK3_Supplier_View() : base("h_v_K3_Supplier", "供应商") { } }
    /// <summary>
    /// Unit groups get their own view next to units; only the K3 set has one.
    /// </summary>
    public class ClsK3_UnitGroup_View : ClsBase_View<ClsBase_Model> { public ClsK3_UnitGroup_View() : base("h_v_K3_UnitGroup", "计量单位组") { } }
    public class ClsK3_Unit_View : ClsBase_View<ClsBase_Model> { public ClsK3_Unit_View() : base("h_v_K3_Unit", "计量单位") { } }
    public class ClsK3_User_View : ClsBase_View<ClsBase_Model> { public ClsK3_User_View() : base("h_v_K3_User", "用户") { } }
    public class ClsK3_Warehouse_View : ClsBase_View<ClsBase_Model> { public ClsK3_Warehouse_View() : base("h_v_K3_Warehouse", "仓库") { } }
    public class ClsK3_WorkCenter_View : ClsBase_View<ClsBase_Model> { public ClsK3_WorkCenter_View() : base("h_v_K3_WorkCenter", "工作中心") { } }
    /// <summary>
    /// The cbCostObj stem is kept as is in the view name h_v_K3_cbCostObj; its title is 成本对象.
    /// </summary>
    public class ClsK3_cbCostObj_View : ClsBase_View<ClsBase_Model> { public ClsK3_cbCostObj_View() : base("h_v_K3_cbCostObj", "成本对象") { } }
}
