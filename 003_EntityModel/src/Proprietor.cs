/*
 * Holds one owner record with id, name, sex, phone, location codes and a photo path field, all
 * plain get/set properties over private fields. The DataAnnotations namespace supplies the Key
 * attribute on id, which marks it as the primary key for frameworks that read data annotations.
 */
using System.ComponentModel.DataAnnotations;
namespace EntityModel
{
    /// <summary>
    /// Proprietor:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class Proprietor
    {
        public Proprietor()
        { }

        #region Model

        /// <summary>
        /// These nine fields have the same names and types as members of Msgs_Proprietor, which
        /// adds further details on top of them.
        /// </summary>
        private int _id;
        private string _ownername;
        private string _sex;
        private string _tel;
        private string _dd;
        private string _bbb;
        private string _rr;
        private string _ff;
        private string _ii;
        /// <summary>
        /// 编码
        /// </summary>
        [Key]
        public int id
        {
            // A new instance has id 0 until a caller or the data layer assigns the key.
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 业主姓名
        /// </summary>
        public string ownername
        {
            set { _ownername = value; }
            get { return _ownername; }
        }
        /// <summary>
        /// 性别
        /// </summary>
        public string sex
        {
            set { _sex = value; }
            get { return _sex; }
        }
        /// <summary>
        /// 电话
        /// </summary>
        public string tel
        {
            set { _tel = value; }
            get { return _tel; }
        }
        /// <summary>
        /// 单元
        /// </summary>
        public string dd
        {
            set { _dd = value; }
            get { return _dd; }
        }
        /// <summary>
        /// 栋
        /// </summary>
        public string bbb
        {
            set { _bbb = value; }
            get { return _bbb; }
        }
        /// <summary>
        /// 单元
        /// </summary>
        public string rr
        {
            set { _rr = value; }
            get { return _rr; }
        }
        /// <summary>
        /// 房间号
        /// </summary>
        public string ff
        {
            set { _ff = value; }
            get { return _ff; }
        }
        /// <summary>
        /// 照片路径
        /// </summary>
        public string ii
        {
            set { _ii = value; }
            get { return _ii; }
        }
        #endregion Model

    }
}
