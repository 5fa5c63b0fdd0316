/*
 * Holds one user account: id, name, password, login state, and the role's id, name and
 * description, each a plain get/set property over its own field. The role name and description
 * members match QX_UserRole, so one object can carry a user together with its role's details.
 */
namespace EntityModel
{
    /// <summary>
    /// UserInfo:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class UserInfo
    {
        public UserInfo()
        { }
        #region Model
        private int _id;
        private string _username;
        private string _userpassword;
        /// <summary>
        /// LoginState is a string, so the codes in its comment compare as the text "1" or "2", not
        /// as numbers.
        /// </summary>
        private string _loginstate;
        /// <summary>
        /// RoleId is a string while QX_UserRole.ID is an int, so matching them needs a conversion.
        /// </summary>
        private string _roleid;
        private string _rolename;
        private string _rileDes;

        /// <summary>
        /// 编码
        /// </summary>
        public int Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            set { _username = value; }
            get { return _username; }
        }
        /// <summary>
        /// 密码
        /// </summary>
        public string UserPassword
        {
            set { _userpassword = value; }
            get { return _userpassword; }
        }
        /// <summary>
        /// 帐号状态：1停用，2正常
        /// </summary>
        public string LoginState
        {
            set { _loginstate = value; }
            get { return _loginstate; }
        }
        /// <summary>
        /// 角色编码
        /// </summary>
        public string RoleId
        {
            set { _roleid = value; }
            get { return _roleid; }
        }
        /// <summary>
        /// 角色名称
        /// </summary>
        public string RoleName
        {
            set { _rolename = value; }
            get { return _rolename; }
        }
        /// <summary>
        /// 角色描述
        /// </summary>
        public string RileDes
        {
            set { _rileDes = value; }
            get { return _rileDes; }
        }
        #endregion Model

    }
}
