/*
 * Binds each IF base-data list to its view in the same one-line pattern as the general views: the
 * view name is "h_v_IF_" plus the class stem, followed by a Chinese title and a model type. Every
 * IF view except the material view uses ClsBase_Model.
 */
using Model;

namespace DAL
{
    //接口（IF）基础资料视图：每个类只给出视图名（和带额外字段的模型）
    public class ClsIF_Customer_View : ClsBase_View<ClsBase_Model> { public ClsIF_Customer_View() : base("h_v_IF_Customer", "客户") { } }
    public class ClsIF_Department_View : ClsBase_View<ClsBase_Model> { public ClsIF_Department_View() : base("h_v_IF_Department", "部门") { } }
    public class ClsIF_Employee_View : ClsBase_View<ClsBase_Model> { public ClsIF_Employee_View() : base("h_v_IF_Employee", "职员") { } }
    public class ClsIF_Group_View : ClsBase_View<ClsBase_Model> { public ClsIF_Group_View() : base("h_v_IF_Group", "班组") { } }
    /// <summary>
    /// The only IF view with a richer model. ClsGy_Material_Model adds HModel, HUnitID, HQtyDecimal
    /// and HPriceDecimal, which FrmBaseSelect gives Chinese headers, except HUnitID, which it hides
    /// by its ID suffix.
    /// </summary>
    public class ClsIF_Material_View : ClsBase_View<ClsGy_Material_Model> { public ClsIF_Material_View() : base("h_v_IF_Material", "物料") { } }
    /// <summary>
    /// Mould stock places (模具仓位) and moulds (模具) are separate views; the general set has only a
    /// mould type view.
    /// </summary>
    public class ClsIF_MouldStock_View : ClsBase_View<ClsBase_Model> { public ClsIF_MouldStock_View() : base("h_v_IF_MouldStock", "模具仓位") { } }
    public class ClsIF_Mould_View : ClsBase_View<ClsBase_Model> { public ClsIF_Mould_View() : base("h_v_IF_Mould", "模具") { } }
    public class ClsIF_Process_View : ClsBase_View<ClsBase_Model> { public ClsIF_Process_View() : base("h_v_IF_Process", "工序") { } }
    public class ClsIF_Source_View : ClsBase_View<ClsBase_Model> { public ClsIF_Source_View() : base("h_v_IF_Source", "生产资源") { } }
    public class ClsIF_StockPlaceGroup_View : ClsBase_View<ClsBase_Model> { public ClsIF_StockPlaceGroup_View() : base("h_v_IF_StockPlaceGroup", "仓位组") { } }
    public class ClsIF_StockPlace_View : ClsBase_View<ClsBase_Model> { public ClsIF_StockPlace_View() : base("h_v_IF_StockPlace", "仓位") { } }
    public class ClsIF_Unit_View : ClsBase_View<ClsBase_Model> { public ClsIF_Unit_View() : base("h_v_IF_Unit", "计量单位") { } }
    public class ClsIF_Warehouse_View : ClsBase_View<ClsBase_Model> { public ClsIF_Warehouse_View() : base("h_v_IF_Warehouse", "仓库") { } }
}
