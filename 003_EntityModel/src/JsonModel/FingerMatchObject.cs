/*
 * Pairs a card user id with fingerprint data of any type, the same two members FingerInfo uses for
 * the owner and the data.
 */
namespace EntityModel.JsonModel
{
    public class FingerMatchObject
    {
        private int _CardUserInfosId;
        public int CardUserInfosId
        {
            get { return _CardUserInfosId; }
            set { _CardUserInfosId = value; }
        }

        /// <summary>
        /// object-typed, so the stored value keeps its runtime type and must be cast when read
        /// back.
        /// </summary>
        private object _FingerObject;
        public object FingerObject
        {
            get { return _FingerObject; }
            set { _FingerObject = value; }
        }
    }
}
