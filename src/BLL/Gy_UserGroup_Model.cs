/*
 * Holds one user group record in public fields that callers assign one by one after construction.
 */
namespace BLL
{
   public class ClsGy_UserGroup_Model
    {
        public long GroupID;
        public string GroupName;
        public string HName;
        public int HLevel;
        public long HParentID;
        public bool HStopflag;
        public bool HEndflag;
        public string HShortNumber;
        public string HHelpCode;
        public string HRemark;
        public string HEngName;
        public string HCIQNo;
        /// <summary>
        /// Sets nothing, so strings stay null, numbers zero and flags false until assigned.
        /// </summary>
        public ClsGy_UserGroup_Model()
        {
        }
    }
}
