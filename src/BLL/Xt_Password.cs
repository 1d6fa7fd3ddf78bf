/*
 * Writing Czybm passes the code to UserCode and sets sKeyField to "Czybm"; the property has no
 * getter.
 */
namespace BLL
{
    /// <summary>
    /// 修改用户密码（新增用户窗口的“密码”）：同修改密码窗口，按用户编码 Czybm 保存
    /// </summary>
    public class Xt_Password : FrmChangePsd
    {
        public string Czybm
        {
            set
            {
                UserCode = value;
                sKeyField = "Czybm";
            }
        }
    }
}
