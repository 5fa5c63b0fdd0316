/*
 * Links a role to an operation with an int row id, the role's int id and the operation code kept
 * as a string. Each is a plain get/set property.
 */
namespace EntityModel
{
	/// <summary>
	/// QX_RoleOpration:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    public class QX_RoleOpration
    {
        public QX_RoleOpration()
        { }
        #region Model
        private int _id;
        private int _roleid;
        /// <summary>
        /// Opration is a string while QX_OprationMenu.ID is an int, so a lookup must convert one
        /// side.
        /// </summary>
        private string _opration;
        public int ID
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 角色编码
        /// </summary>
        public int RoleId
        {
            set { _roleid = value; }
            get { return _roleid; }
        }
        /// <summary>
        /// 操作项编码
        /// </summary>
        public string Opration
        {
            set { _opration = value; }
            get { return _opration; }
        }
        #endregion Model

    }
}
