/*
 * Holds one operation-menu entry with an int id, a name and a parent id, each a plain get/set
 * property over its own field.
 */
namespace EntityModel
{
	/// <summary>
	/// QX_OprationMenu:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    public class QX_OprationMenu
    {
        public QX_OprationMenu()
        { }
        #region Model
        private int _id;
        private string _name;
        /// <summary>
        /// Nothing checks that Pid names an existing ID, or that it differs from this entry's own
        /// ID.
        /// </summary>
        private int _pid;
        /// <summary>
        /// 编码
        /// </summary>
        public int ID
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 操作项名称
        /// </summary>
        public string Name
        {
            set { _name = value; }
            get { return _name; }
        }
        /// <summary>
        /// 父编码：顶级为0
        /// </summary>
        public int Pid
        {
            set { _pid = value; }
            get { return _pid; }
        }
        #endregion Model

    }
}
