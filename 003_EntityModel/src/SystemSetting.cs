/*
 * Holds one named system setting as a string id, a name, its content text and an int change
 * marker, all plain get/set properties over private fields. Msgs_Systemsetting has these same four
 * members.
 */
namespace EntityModel
{
    /// <summary>
    /// SystemSetting:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class SystemSetting
    {
        public SystemSetting()
        { }
        #region Model
        /// <summary>
        /// Id is a string, not an int, so keys compare as text.
        /// </summary>
        private string _id;
        private string _setname;
        private string _setcontent;
        /// <summary>
        /// IsChanged is 0 in a new instance.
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
