/*
 * Holds one card record: identity, type and status codes, time-group and group links, validity
 * window, usage count, door permission and holder details. Each property is a direct get/set over
 * its own field. Times are kept as strings, so their format and any parsing are left to the code
 * that fills and reads them.
 */
namespace EntityModel
{
    /// <summary>
    /// Msgs_Cardinfo:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class Msgs_Cardinfo
    {
        public Msgs_Cardinfo()
		{}
		#region Model
		private int _cardid;
		/// <summary>
		/// _cardtypeid starts at 0, which is none of the type codes listed on CardTypeId, so a new
		/// card has no listed type until one is set. _cardstatus starts at 1, the first code in
		/// CardStatus's list.
		/// </summary>
		private int _cardtypeid=0;
		private int _cardstatus=1;
		private int _timegroupid;
		private string _allowstarttime;
		private string _allowendtime;
		/// <summary>
		/// allowUseTimes is a plain int defaulting to 0; nothing here counts it down or enforces
		/// it.
		/// </summary>
		private int _allowusetimes;
		private string _releasetime;
		private int _carduserid;
		/// <summary>
		/// DoorId is a string, not an int like the other ids, so it holds whatever door text the
		/// caller stores.
		/// </summary>
		private string _doorid;
		private int _cardgroupid;
		private string _carduser;
		private string _usermobile;
		private string _idNumber;
		private string _losstime;
		public string Losstime
		{
			set{_losstime=value;}
			get{return _losstime;}
		}
		/// <summary>
		/// 编码
		/// </summary>
		public int CardId
		{
			set{ _cardid=value;}
			get{return _cardid;}
		}
		/// <summary>
		/// 1授权卡；2临时卡；3普通卡
		/// </summary>
		public int CardTypeId
		{
			set{ _cardtypeid=value;}
			get{return _cardtypeid;}
		}
		/// <summary>
		/// 1可用；2已删除；3挂失
		/// </summary>
		public int CardStatus
		{
			set{ _cardstatus=value;}
			get{return _cardstatus;}
		}
		/// <summary>
		/// 时段组ID
		/// </summary>
		public int TimeGroupId
		{
			set{ _timegroupid=value;}
			get{return _timegroupid;}
		}
		/// <summary>
		/// 生效时间
		/// </summary>
		public string allowStartTime
		{
			set{ _allowstarttime=value;}
			get{return _allowstarttime;}
		}
		/// <summary>
		/// 失效时间
		/// </summary>
		public string allowEndTime
		{
			set{ _allowendtime=value;}
			get{return _allowendtime;}
		}
		/// <summary>
		/// 有效次数（如果常开则他不为0）
		/// </summary>
		public int allowUseTimes
		{
			set{ _allowusetimes=value;}
			get{return _allowusetimes;}
		}
		/// <summary>
		/// 刷卡时间
		/// </summary>
		public string ReleaseTime
		{
			set{ _releasetime=value;}
			get{return _releasetime;}
		}
		/// <summary>
		/// 关联的角色编号
		/// </summary>
		public int CardUserId
		{
			set{ _carduserid=value;}
			get{return _carduserid;}
		}
		/// <summary>
		/// 当前权限
		/// </summary>
		public string DoorId
		{
			set{ _doorid=value;}
			get{return _doorid;}
		}
		/// <summary>
		/// 收集有自己权限的门
		/// </summary>
		public int CardGroupId
		{
			set{ _cardgroupid=value;}
			get{return _cardgroupid;}
		}
		/// <summary>
		/// 持卡人名称
		/// </summary>
		public string CardUser
		{
			set{ _carduser=value;}
			get{return _carduser;}
		}
		/// <summary>
		/// 持卡人手机号码
		/// </summary>
		public string UserMobile
		{
			set{ _usermobile=value;}
			get{return _usermobile;}
		}
		/// <summary>
		/// 持卡人身份证号码
		/// </summary>
		public string IdNumber
		{
			set{ _idNumber=value;}
			get{return _idNumber;}
		}


		#endregion Model

    }
}
