/*
 * Holds one owner record: personal details, meter and vehicle fields, card fields, a nullable
 * photo id, location codes and create/update audit fields. Every property reads and writes its own
 * field with no checks. Proprietor declares members with the same names and types (id, ownername,
 * sex, tel, dd, bbb, rr, ff, ii), so data can be copied between the two by matching names.
 */
namespace EntityModel
{
    /// <summary>
    /// Msgs_Proprietor:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class Msgs_Proprietor
    {
        public Msgs_Proprietor()
        { }
        #region Model
        private int _id;
        private string _ownername;
        private string _sex;
        private string _tel;
        /// <summary>
        /// birthday and the other date-like fields, such as stayinday, create_time and update_time,
        /// are strings. No date format is enforced, and comparing them compares text unless the
        /// caller parses them first.
        /// </summary>
        private string _birthday;
        private string _watermeter;
        private string _thenative;
        private string _stayinday;
        private string _electricity;
        private string _idcard;
        private string _pho;
        private string _fuelmeter;
        /// <summary>
        /// car, onecard and iCcar are free strings; none is tied to a card or vehicle type here.
        /// </summary>
        private string _car;
        private string _onecard;
        private string _iccar;
        /// <summary>
        /// _picid is nullable: null means no photo id was stored, while 0 is a stored value.
        /// Readers must test HasValue before using it.
        /// </summary>
        private int? _picid;
        private string _dd;
        private string _bbb;
        private string _rr;
        private string _ff;
        private string _ii;
        /// <summary>
        /// The four audit fields are only stored here. Nothing sets create_time or update_time
        /// automatically, so the code that saves a record must fill them.
        /// </summary>
        private string _create_time;
        private string _create_by;
        private string _update_time;
        private string _update_by;
        /// <summary>
        /// The names uc, dd, bbb, rr, ff and ii also appear on CfgRoomInfo as strings, so values
        /// can be compared across the two without conversion.
        /// </summary>
        private string _uc;
        /// <summary>
        /// id is a non-nullable int, so a new record reports 0 until the stored key is assigned.
        /// </summary>
        public int id
        {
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
        /// 电话号码
        /// </summary>
        public string tel
        {
            set { _tel = value; }
            get { return _tel; }
        }
        /// <summary>
        /// 出生日期
        /// </summary>
        public string birthday
        {
            set { _birthday = value; }
            get { return _birthday; }
        }
        /// <summary>
        /// 水表
        /// </summary>
        public string watermeter
        {
            set { _watermeter = value; }
            get { return _watermeter; }
        }
        /// <summary>
        /// 地址
        /// </summary>
        public string thenative
        {
            set { _thenative = value; }
            get { return _thenative; }
        }
        public string stayinday
        {
            set { _stayinday = value; }
            get { return _stayinday; }
        }
        public string electricity
        {
            set { _electricity = value; }
            get { return _electricity; }
        }
        public string idcard
        {
            set { _idcard = value; }
            get { return _idcard; }
        }
        public string pho
        {
            set { _pho = value; }
            get { return _pho; }
        }
        /// <summary>
        /// 燃气表
        /// </summary>
        public string fuelmeter
        {
            set { _fuelmeter = value; }
            get { return _fuelmeter; }
        }
        /// <summary>
        /// 车库号
        /// </summary>
        public string car
        {
            set { _car = value; }
            get { return _car; }
        }
        public string onecard
        {
            set { _onecard = value; }
            get { return _onecard; }
        }
        public string iCcar
        {
            set { _iccar = value; }
            get { return _iccar; }
        }
        /// <summary>
        /// 下载过来的照片下载位置
        /// </summary>
        public int? picid
        {
            set { _picid = value; }
            get { return _picid; }
        }
        public string dd
        {
            set { _dd = value; }
            get { return _dd; }
        }
        public string bbb
        {
            set { _bbb = value; }
            get { return _bbb; }
        }
        public string rr
        {
            set { _rr = value; }
            get { return _rr; }
        }
        public string ff
        {
            set { _ff = value; }
            get { return _ff; }
        }
        public string ii
        {
            set { _ii = value; }
            get { return _ii; }
        }
        public string create_time
        {
            set { _create_time = value; }
            get { return _create_time; }
        }
        public string create_by
        {
            set { _create_by = value; }
            get { return _create_by; }
        }
        public string update_time
        {
            set { _update_time = value; }
            get { return _update_time; }
        }
        public string update_by
        {
            set { _update_by = value; }
            get { return _update_by; }
        }
        /// <summary>
        /// 单元号
        /// </summary>
        public string uc
        {
            set { _uc = value; }
            get { return _uc; }
        }
        #endregion Model

    }
}
