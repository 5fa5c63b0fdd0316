/*
 * Holds one room record as a plain settable object: location codes (uc, fc, dd, bbb, rr, ff),
 * names and owner text, a nullable usage state, a device code and network settings. Every property
 * reads and writes its own backing field directly, with no validation, conversion or shared state.
 * Whatever string or number a caller stores comes back unchanged.
 */
namespace EntityModel
{
    /// <summary>
    /// CfgRoomInfo:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class CfgRoomInfo
    {
        public CfgRoomInfo()
        { }
        #region Model
        /// <summary>
        /// recno is a plain int, so a new instance reports 0 until a caller assigns the real record
        /// number.
        /// </summary>
        private int _recno;
        private string _uc;
        private string _fc;
        private string _dd;
        private string _bbb;
        private string _rr;
        private string _ff;
        private string _ii;
        private string _nn;
        /// <summary>
        /// _aa is nullable, so an unset state (null) stays distinct from 0, which the aa comment
        /// lists as a real state. Code reading aa must check HasValue before using the number.
        /// </summary>
        private int? _aa;
        /// <summary>
        /// owner and description are free text; this class does not link them to any
        /// Msgs_Proprietor record.
        /// </summary>
        private string _owner;
        private string _description;
        private string _id_device;
        /// <summary>
        /// The three network fields are kept as raw strings. Nothing here checks that ip, sub_mask
        /// or gateway hold a valid address, so parsing errors surface only where the values are
        /// used.
        /// </summary>
        private string _ip;
        private string _sub_mask;
        private string _gateway;

        public string ip
        {
            set { _ip = value; }
            get { return _ip; }
        }

        public string sub_mask
        {
            set { _sub_mask = value; }
            get { return _sub_mask; }
        }

        public string gateway
        {
            set { _gateway = value; }
            get { return _gateway; }
        }
        public int recno
        {
            set { _recno = value; }
            get { return _recno; }
        }
        /// <summary>
        /// 单元编码
        /// </summary>
        public string uc
        {
            set { _uc = value; }
            get { return _uc; }
        }
        /// <summary>
        /// 分区编码
        /// </summary>
        public string fc
        {
            set { _fc = value; }
            get { return _fc; }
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
        /// 幢
        /// </summary>
        public string bbb
        {
            set { _bbb = value; }
            get { return _bbb; }
        }
        /// <summary>
        /// 楼层
        /// </summary>
        public string rr
        {
            set { _rr = value; }
            get { return _rr; }
        }
        /// <summary>
        /// 房号
        /// </summary>
        public string ff
        {
            set { _ff = value; }
            get { return _ff; }
        }
        /// <summary>
        /// 特征码
        /// </summary>
        public string ii
        {
            set { _ii = value; }
            get { return _ii; }
        }
        /// <summary>
        /// 房号名称
        /// </summary>
        public string nn
        {
            set { _nn = value; }
            get { return _nn; }
        }
        /// <summary>
        /// 使用状态（0：可用，－1：基建，1：销售，2：已售，3：未售，4：出租，5：空置）
        /// </summary>
        public int? aa
        {
            set { _aa = value; }
            get { return _aa; }
        }
        /// <summary>
        /// 业主
        /// </summary>
        public string owner
        {
            set { _owner = value; }
            get { return _owner; }
        }
        /// <summary>
        /// 资源描述
        /// </summary>
        public string description
        {
            set { _description = value; }
            get { return _description; }
        }
        /// <summary>
        /// 设备识别编码(制造)
        /// </summary>
        public string Id_device
        {
            set { _id_device = value; }
            get { return _id_device; }
        }
        #endregion Model

    }
}
