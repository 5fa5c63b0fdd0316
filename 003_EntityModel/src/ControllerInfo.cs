/*
 * Holds one controller's identity, network and serial settings. Every value, including IPAddress,
 * SubnetMask, Gateway, MACAddress, COMX, RS485Address and BaudRate, is kept as a string with no
 * format check, so parsing and validation fall to the code that fills or uses it.
 */
namespace EntityModel
{
    public class ControllerInfo
    {
        private int id;
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        private string controllerName;

        public string ControllerName
        {
            get { return controllerName; }
            set { controllerName = value; }
        }
        /// <summary>
        /// Plural name but a single string; nothing here splits or interprets its contents.
        /// </summary>
        private string controllerTypes;

        public string ControllerTypes
        {
            get { return controllerTypes; }
            set { controllerTypes = value; }
        }
        private string controllerPlace;

        public string ControllerPlace
        {
            get { return controllerPlace; }
            set { controllerPlace = value; }
        }
        private string sn;

        public string SN
        {
            get { return sn; }
            set { sn = value; }
        }
        private string ipAdress;

        public string IPAddress
        {
            get { return ipAdress; }
            set { ipAdress = value; }
        }
        private string subnetMask;

        public string SubnetMask
        {
            get { return subnetMask; }
            set { subnetMask = value; }
        }
        private string gateway;

        public string Gateway
        {
            get { return gateway; }
            set { gateway = value; }
        }
        private string macAdress;

        public string MACAddress
        {
            get { return macAdress; }
            set { macAdress = value; }
        }
        private string cOMX;

        public string COMX
        {
            get { return cOMX; }
            set { cOMX = value; }
        }
        /// <summary>
        /// A string, so the address is stored as text, and any numeric range check belongs to
        /// callers.
        /// </summary>
        private string rS485Address;

        public string RS485Address
        {
            get { return rS485Address; }
            set { rS485Address = value; }
        }
        /// <summary>
        /// A string, so a value such as "9600" must be parsed to a number before it can be used as
        /// a numeric rate.
        /// </summary>
        private string baudRate;

        public string BaudRate
        {
            get { return baudRate; }
            set { baudRate = value; }
        }
    }
}
