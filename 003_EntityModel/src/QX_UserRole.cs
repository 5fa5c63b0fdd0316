/*
 * Holds one user role with an int id, a name and a description, each a plain get/set property over
 * its own field.
 */
namespace EntityModel
{
	/// <summary>
	/// QX_UserRole:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    public class QX_UserRole
    {
        public QX_UserRole()
        { }
        #region Model
        private int _id;
        private string _rolename;
        /// <summary>
        /// The description field and property are spelled RileDes, the same spelling UserInfo uses,
        /// so name-based binding lines up between the two.
        /// </summary>
        private string _rileDes;
        /// <summary>
        /// 编码
        /// </summary>
        public int ID
        {
            set { _id = value; }
            get { return _id; }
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
