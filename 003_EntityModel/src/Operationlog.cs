/*
 * Holds one operation-log entry: who acted, when, on what object, by what method, from which
 * computer and with what result. Properties are direct get/set wrappers over private fields with
 * no validation, so the logging code decides every value.
 */
namespace EntityModel
{
	/// <summary>
	/// Operationlog:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    public class Operationlog
    {
        public Operationlog()
        { }

        #region Model

        private int _id;
        private string _username;
        /// <summary>
        /// OperationTime is a string, so the time format is whatever the writer stores, and sorting
        /// by it is textual.
        /// </summary>
        private string _operationtime;
        private string _operationobject;
        private string _operationmethod;
        /// <summary>
        /// This field and its property are spelled Opeartion, unlike the other members; code
        /// binding by name must use that spelling.
        /// </summary>
        private string _opeartioncomputer;
        /// <summary>
        /// OperationResult is an int defaulting to 0. This class does not define which numbers mean
        /// success or failure.
        /// </summary>
        private int _operationresult;

        /// <summary>
        /// ID
        /// </summary>
        public int Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 操作人
        /// </summary>
        public string UserName
        {
            set { _username = value; }
            get { return _username; }
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        public string OperationTime
        {
            set { _operationtime = value; }
            get { return _operationtime; }
        }
        /// <summary>
        /// 操作对象
        /// </summary>
        public string OperationObject
        {
            set { _operationobject = value; }
            get { return _operationobject; }
        }
        /// <summary>
        /// 操作方法
        /// </summary>
        public string OperationMethod
        {
            set { _operationmethod = value; }
            get { return _operationmethod; }
        }
        /// <summary>
        /// 操作计算机
        /// </summary>
        public string OpeartionComputer
        {
            set { _opeartioncomputer = value; }
            get { return _opeartioncomputer; }
        }
        /// <summary>
        /// 操作结果
        /// </summary>
        public int OperationResult
        {
            set { _operationresult = value; }
            get { return _operationresult; }
        }

        #endregion Model

    }
}
