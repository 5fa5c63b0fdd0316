/*
 * Holds one time group: a row id, a group number, a name, a start and end time, and one int per
 * weekday. Properties are plain get/set wrappers over private fields with no validation, so rules
 * such as the group-number limit noted on GroupId are left to callers.
 */
namespace EntityModel
{
	/// <summary>
	/// TimeGroup:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    public class TimeGroup
    {
        public TimeGroup()
        { }
        #region Model
        private int _id;
        /// <summary>
        /// The GroupId setter accepts any int, including 1 or less, so the limit in its comment
        /// must be checked where groups are created.
        /// </summary>
        private int _groupid;
        private string _groupname;
        /// <summary>
        /// StartTime and EndTime are strings, so neither their format nor whether start precedes
        /// end is checked here.
        /// </summary>
        private string _starttime;
        private string _endtime;
        /// <summary>
        /// Each weekday is a separate int defaulting to 0, so a new group has every day at 0 until
        /// set.
        /// </summary>
        private int _monday;
        private int _tuesday;
        private int _wednesday;
        private int _thursday;
        private int _friday;
        private int _saturday;
        private int _sunday;
        /// <summary>
        /// ID
        /// </summary>
        public int Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 时段组编号，比如2，条码是从2开始的，所以这个值必须大于1
        /// </summary>
        public int GroupId
        {
            set { _groupid = value; }
            get { return _groupid; }
        }
        /// <summary>
        /// 时段组名称
        /// </summary>
        public string GroupName
        {
            set { _groupname = value; }
            get { return _groupname; }
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string StartTime
        {
            set { _starttime = value; }
            get { return _starttime; }
        }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string EndTime
        {
            set { _endtime = value; }
            get { return _endtime; }
        }
        public int Monday
        {
            set { _monday = value; }
            get { return _monday; }
        }
        public int Tuesday
        {
            set { _tuesday = value; }
            get { return _tuesday; }
        }
        public int Wednesday
        {
            set { _wednesday = value; }
            get { return _wednesday; }
        }
        public int Thursday
        {
            set { _thursday = value; }
            get { return _thursday; }
        }
        public int Friday
        {
            set { _friday = value; }
            get { return _friday; }
        }
        public int Saturday
        {
            set { _saturday = value; }
            get { return _saturday; }
        }
        public int Sunday
        {
            set { _sunday = value; }
            get { return _sunday; }
        }
        #endregion Model

    }
}
