/*
 * Binds each general base-data list (area, bank, customer, material, warehouse and so on) to a
 * database view. Every class is a parameterless subclass of ClsBase_View<T> that passes a view
 * name and a Chinese title to the base constructor, and T picks the model class for the rows. The
 * view name is always "h_v_" plus the class name without "Cls" and "_View", e.g. ClsGy_Bank_View
 * gives h_v_Gy_Bank. Only area and currency use a model other than ClsBase_Model;
 * ClsGy_AreaSet_Model adds no fields. Adding a list means adding one such line.
 */
using Model;

namespace DAL
{
    //HX 基础资料视图：每个类只给出视图名（和带额外字段的模型）
    public class ClsGy_AreaSet_View : ClsBase_View<ClsGy_AreaSet_Model> { public ClsGy_AreaSet_View() : base("h_v_Gy_AreaSet", "地区") { } }
    /// <summary>
    /// Like most views here, this one uses the plain ClsBase_Model, which holds just HItemID,
    /// HNumber and HName.
    /// </summary>
    public class ClsGy_BadReason_View : ClsBase_View<ClsBase_Model> { public ClsGy_BadReason_View() : base("h_v_Gy_BadReason", "不良原因") { } }
    public class ClsGy_Bank_View : ClsBase_View<ClsBase_Model> { public ClsGy_Bank_View() : base("h_v_Gy_Bank", "银行") { } }
    public class ClsGy_ClassTimePrj_View : ClsBase_View<ClsBase_Model> { public ClsGy_ClassTimePrj_View() : base("h_v_Gy_ClassTimePrj", "班次时段") { } }
    public class ClsGy_ConkReason_View : ClsBase_View<ClsBase_Model> { public ClsGy_ConkReason_View() : base("h_v_Gy_ConkReason", "停机原因") { } }
    public class ClsGy_ConkType_View : ClsBase_View<ClsBase_Model> { public ClsGy_ConkType_View() : base("h_v_Gy_ConkType", "停机类型") { } }
    public class ClsGy_ConveyComp_View : ClsBase_View<ClsBase_Model> { public ClsGy_ConveyComp_View() : base("h_v_Gy_ConveyComp", "运输公司") { } }
    public class ClsGy_ConveyType_View : ClsBase_View<ClsBase_Model> { public ClsGy_ConveyType_View() : base("h_v_Gy_ConveyType", "运输方式") { } }
    /// <summary>
    /// Uses ClsGy_Currency_Model, whose extra field is HExchangeRate. The K3 currency view uses a
    /// model with HExRate instead, so code reading the rate has to know which view the row came
    /// from.
    /// </summary>
    public class ClsGy_Currency_View : ClsBase_View<ClsGy_Currency_Model> { public ClsGy_Currency_View() : base("h_v_Gy_Currency", "币别") { } }
    public class ClsGy_Customer_View : ClsBase_View<ClsBase_Model> { public ClsGy_Customer_View() : base("h_v_Gy_Customer", "客户") { } }
    public class ClsGy_Department_View : ClsBase_View<ClsBase_Model> { public ClsGy_Department_View() : base("h_v_Gy_Department", "部门") { } }
    public class ClsGy_DuSubsidyItem_View : ClsBase_View<ClsBase_Model> { public ClsGy_DuSubsidyItem_View() : base("h_v_Gy_DuSubsidyItem", "补贴项目") { } }
    public class ClsGy_Employee_View : ClsBase_View<ClsBase_Model> { public ClsGy_Employee_View() : base("h_v_Gy_Employee", "职员") { } }
    public class ClsGy_EquipMent_View : ClsBase_View<ClsBase_Model> { public ClsGy_EquipMent_View() : base("h_v_Gy_EquipMent", "设备") { } }
    public class ClsGy_Group_View : ClsBase_View<ClsBase_Model> { public ClsGy_Group_View() : base("h_v_Gy_Group", "班组") { } }
    public class ClsGy_ICBomGroup_View : ClsBase_View<ClsBase_Model> { public ClsGy_ICBomGroup_View() : base("h_v_Gy_ICBomGroup", "BOM组别") { } }
    public class ClsGy_Leave_View : ClsBase_View<ClsBase_Model> { public ClsGy_Leave_View() : base("h_v_Gy_Leave", "请假类型") { } }
    /// <summary>
    /// This general material view uses ClsBase_Model, while the IF and K3 material views use
    /// ClsGy_Material_Model with its model, unit and decimal-place fields.
    /// </summary>
    public class ClsGy_Material_View : ClsBase_View<ClsBase_Model> { public ClsGy_Material_View() : base("h_v_Gy_Material", "物料") { } }
    public class ClsGy_MouldType_View : ClsBase_View<ClsBase_Model> { public ClsGy_MouldType_View() : base("h_v_Gy_MouldType", "模具类型") { } }
    public class ClsGy_PoStockStyle_View : ClsBase_View<ClsBase_Model> { public ClsGy_PoStockStyle_View() : base("h_v_Gy_PoStockStyle", "采购方式") { } }
    public class ClsGy_Post_View : ClsBase_View<ClsBase_Model> { public ClsGy_Post_View() : base("h_v_Gy_Post", "岗位") { } }
    public class ClsGy_Process_View : ClsBase_View<ClsBase_Model> { public ClsGy_Process_View() : base("h_v_Gy_Process", "工序") { } }
    /// <summary>
    /// Titled 物料属性; in the K3 set that title belongs to ClsK3_ErpCls_View, not ClsK3_Property_View.
    /// </summary>
    public class ClsGy_Property_View : ClsBase_View<ClsBase_Model> { public ClsGy_Property_View() : base("h_v_Gy_Property", "物料属性") { } }
    public class ClsGy_RepairCheck_View : ClsBase_View<ClsBase_Model> { public ClsGy_RepairCheck_View() : base("h_v_Gy_RepairCheck", "维修验收项目") { } }
    public class ClsGy_Repair_View : ClsBase_View<ClsBase_Model> { public ClsGy_Repair_View() : base("h_v_Gy_Repair", "维修项目") { } }
    public class ClsGy_SellStyle_View : ClsBase_View<ClsBase_Model> { public ClsGy_SellStyle_View() : base("h_v_Gy_SellStyle", "销售方式") { } }
    public class ClsGy_SettleStyle_View : ClsBase_View<ClsBase_Model> { public ClsGy_SettleStyle_View() : base("h_v_Gy_SettleStyle", "结算方式") { } }
    public class ClsGy_Shifts_View : ClsBase_View<ClsBase_Model> { public ClsGy_Shifts_View() : base("h_v_Gy_Shifts", "班次") { } }
    public class ClsGy_Source_View : ClsBase_View<ClsBase_Model> { public ClsGy_Source_View() : base("h_v_Gy_Source", "生产资源") { } }
    public class ClsGy_StockPlaceGroup_View : ClsBase_View<ClsBase_Model> { public ClsGy_StockPlaceGroup_View() : base("h_v_Gy_StockPlaceGroup", "仓位组") { } }
    /// <summary>
    /// The stock place group (仓位组) has its own view next to this one, and the same pair exists in
    /// the IF and K3 sets.
    /// </summary>
    public class ClsGy_StockPlace_View : ClsBase_View<ClsBase_Model> { public ClsGy_StockPlace_View() : base("h_v_Gy_StockPlace", "仓位") { } }
    public class ClsGy_Supplier_View : ClsBase_View<ClsBase_Model> { public ClsGy_Supplier_View() : base("h_v_Gy_Supplier", "供应商") { } }
    public class ClsGy_Unit_View : ClsBase_View<ClsBase_Model> { public ClsGy_Unit_View() : base("h_v_Gy_Unit", "计量单位") { } }
    public class ClsGy_VirtualWarehouse_View : ClsBase_View<ClsBase_Model> { public ClsGy_VirtualWarehouse_View() : base("h_v_Gy_VirtualWarehouse", "虚仓") { } }
    public class ClsGy_Warehouse_View : ClsBase_View<ClsBase_Model> { public ClsGy_Warehouse_View() : base("h_v_Gy_Warehouse", "仓库") { } }
    public class ClsGy_WorkCenter_View : ClsBase_View<ClsBase_Model> { public ClsGy_WorkCenter_View() : base("h_v_Gy_WorkCenter", "工作中心") { } }
    public class ClsGy_WorkPayType_View : ClsBase_View<ClsBase_Model> { public ClsGy_WorkPayType_View() : base("h_v_Gy_WorkPayType", "工价类型") { } }
    public class ClsGy_WorkStation_View : ClsBase_View<ClsBase_Model> { public ClsGy_WorkStation_View() : base("h_v_Gy_WorkStation", "工位") { } }
    public class ClsGy_WorkType_View : ClsBase_View<ClsBase_Model> { public ClsGy_WorkType_View() : base("h_v_Gy_WorkType", "工种") { } }
    /// <summary>
    /// A bill (领料申请单) sits among the base-data views. It follows the same pattern with the Kf
    /// prefix, so its view is h_v_Kf_MateOutRequestBill.
    /// </summary>
    public class ClsKf_MateOutRequestBill_View : ClsBase_View<ClsBase_Model> { public ClsKf_MateOutRequestBill_View() : base("h_v_Kf_MateOutRequestBill", "领料申请单") { } }
}
