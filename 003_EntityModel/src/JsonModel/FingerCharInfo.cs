/*
 * Payload of FingerChar that pairs an operator number with fingerprint match data.
 */
using System;

namespace EntityModel.JsonModel
{
    public class FingerCharInfo
    {
        private int _Operatoruc;
        public int Operatoruc
        {
            get { return _Operatoruc; }
            set { _Operatoruc = value; }
        }

        /// <summary>
        /// Typed as object rather than the FingerMatch class of the same name. It holds whatever is
        /// assigned and is serialized by its runtime type.
        /// </summary>
        private Object _FingerMatch;
        public Object FingerMatch
        {
            get { return _FingerMatch; }
            set { _FingerMatch = value; }
        }
    }
}
