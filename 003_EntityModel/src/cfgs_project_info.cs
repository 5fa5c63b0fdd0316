/*
 * Holds one key/value string pair with an int record number; [Serializable] allows runtime
 * serialization.
 */
using System;
    
namespace EntityModel
{

    [Serializable]
    public class cfgs_project_info
    {
        private int _recno;
        public int recno
        {
            get { return _recno; }
            set { _recno = value; }
        }

        private string _key;
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }
        private string _value;
        public string value
        {
            get { return _value; }
            // Inside this setter, value names the implicit parameter, not the property, so the
            // line stores the incoming string.
            set { _value = value; }
        }
    }
}
