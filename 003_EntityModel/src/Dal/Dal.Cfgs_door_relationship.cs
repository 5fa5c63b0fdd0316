/*
 * Maps a door relationship row in the Dal namespace, not EntityModel. door_no and index_s are
 * Nullable<int>, so a row can lack them, while uc and remark_s are strings.
 */
using System;
    
namespace Dal
{
    public class Cfgs_door_relationship
    {
        private int _id;
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private Nullable<int> _door_no;
    
        public Nullable<int> door_no
        {
            get { return _door_no; }
            set { _door_no = value; }
        }

        private string _uc;
        public string uc
        {
            get { return _uc; }
            set { _uc = value; }
        }

        /// <summary>
        /// Null means no index is stored; check HasValue before reading Value, which throws when
        /// empty.
        /// </summary>
        private Nullable<int> _index_s;
    
        public Nullable<int> index_s
        {
            get { return _index_s; }
            set { _index_s = value; }
        }

        private string _remark_s;
        public string remark_s
        {
            get { return _remark_s; }
            set { _remark_s = value; }
        }
    }
}
