/*
 * Holds one controller's values as five plain get/set properties over private fields; nothing is
 * checked, so port may hold any int and the string members may be null.
 */
namespace EntityModel
{
    public class AccessController
    {
        private int _fc;
        public int fc
        {
            get { return _fc; }
            set { _fc = value; }
        }
        private int _uc;
        public int uc
        {
            get { return _uc; }
            set { _uc = value; }
        }
        private string _na;
        public string na
        {
            get { return _na; }
            set { _na = value; }
        }
        private int _port;
        public int port
        {
            get { return _port; }
            set { _port = value; }
        }
        private string _pwd;
        public string pwd
        {
            get { return _pwd; }
            set { _pwd = value; }
        }
    }
}
