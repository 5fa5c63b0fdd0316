/*
 * Holds one named system setting as a string id, a name, its content text and an int change
 * marker, all plain get/set properties over private fields. It has the same four members as
 * SystemSetting, so a value can be moved between the two by copying each property.
 */
namespace EntityModel
{
    /// <summary>
    /// Msgs_Systemsetting:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class Msgs_Systemsetting
    {
        public Msgs_Systemsetting()
        { }
        #region Model
        private string _id;
        private string _setname;
        private string _setcontent;
        /// <summary>
        /// IsChanged is an int defaulting to 0, so a new setting reads 0 until set.
        /// </summary>
        private int _ischanged;
        /// <summary>
        /// Id
        /// </summary>
        public string Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 系统设置名
        /// </summary>
        public string SetName
        {
            set { _setname = value; }
            get { return _setname; }
        }
        /// <summary>
        /// 系统设置
        /// </summary>
        public string SetContent
        {
            set { _setcontent = value; }
            get { return _setcontent; }
        }
        /// <summary>
        /// 是否改变了
        /// </summary>
        public int IsChanged
        {
            set { _ischanged = value; }
            get { return _ischanged; }
        }
        #endregion Model

    }
}
