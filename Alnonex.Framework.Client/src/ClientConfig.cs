using Alnonex.Framework.Communication;

namespace Alnonex.Framework.Client
{
    /// <summary>
    /// 角色
    /// </summary>
    public class RoleInfo
    {
        /// <summary>
        /// 角色id
        /// </summary>
        public int role_id
        { get; set; }
        /// <summary>
        /// 角色名称
        /// </summary>
        public string role_name
        { get; set; }
        /// <summary>
        /// 公司id
        /// </summary>
        public int cmp_id
        { get; set; }
        /// <summary>
        /// 角色描述
        /// </summary>
        public string remark
        { get; set; }
        /// <summary>
        /// 授权有效标志
        /// </summary>
        public int auth_flag
        { get; set; }
        /// <summary>
        /// 授权开始日期
        /// </summary>
        public int auth_begin_date
        { get; set; }
        /// <summary>
        /// 授权开始时间
        /// </summary>
        public int auth_begin_time
        { get; set; }
        /// <summary>
        /// 授权截止日期
        /// </summary>
        public int auth_end_date
        { get; set; }
        /// <summary>
        /// 授权截止时间
        /// </summary>
        public int auth_end_time
        { get; set; }
    }
    /// <summary>
    /// 功能
    /// </summary>
    public class FuncInfo
    {
        /// <summary>
        /// 功能id
        /// </summary>
        public int func_id
        { get; set; }
        /// <summary>
        /// 功能名称
        /// </summary>
        public string func_name
        { get; set; }
    }
    /// <summary>
    /// 身份
    /// </summary>
    public class HsIdentity : GenericIdentity, IIdentity
    {
        /// <summary>
        /// 特定属性1
        /// </summary>
        public string SpecialProperty1
        {
            // These extra fields are plain auto-properties with no checks; the strings stay null
            // until a caller assigns them.
            get;
            set;
        }
        /// <summary>
        /// 特定属性2
        /// </summary>
        public string SpecialProperty2
        {
            get;
            set;
        }
        /// <summary>
        /// 所属公司
        /// </summary>
        public int CmpId
        {
            // Company, department and subsystem ids default to 0 when never set, so 0 cannot be
            // told apart from a real id of 0.
            get;
            set;
        }

        /// <summary>
        /// 所属部门
        /// </summary>
        public int DeptID
        {
            get;
            set;
        }

        /// <summary>
        /// 子系统ID
        /// </summary>
        public int SubSystemID
        {
            get;
            set;
        }
    }
}
