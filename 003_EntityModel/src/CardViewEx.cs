/*
 * Flattened card record combining card, user name, type name, group, door and controller fields.
 * All three date fields are strings, so formatting and parsing happen wherever this is filled or
 * read, not here.
 */
namespace EntityModel
{
    public class CardViewEx
    {
        private int cardId;

        public int CardId
        {
            get { return cardId; }
            set { cardId = value; }
        }
        private string cardUserName;

        public string CardUserName
        {
            get { return cardUserName; }
            set { cardUserName = value; }
        }
        private string typeName;

        public string TypeName
        {
            get { return typeName; }
            set { typeName = value; }
        }
        /// <summary>
        /// An int here, while CardInfo.CardStatus is a byte, so copying from CardInfo widens
        /// implicitly but copying back needs an explicit cast.
        /// </summary>
        private int cardStatus;

        public int CardStatus
        {
            get { return cardStatus; }
            set { cardStatus = value; }
        }
        /// <summary>
        /// Non-nullable int, unlike CardInfo.CardGroupId, which is ushort?; a null group must be
        /// turned into some int before it can be stored here.
        /// </summary>
        private int groupId;

        public int GroupId
        {
            get { return groupId; }
            set { groupId = value; }
        }
        private int id;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        private string doorId;

        public string DoorId
        {
            get { return doorId; }
            set { doorId = value; }
        }
        private int controllerId;

        public int ControllerId
        {
            get { return controllerId; }
            set { controllerId = value; }
        }
        /// <summary>
        /// A string rather than DateTime?, so a missing date can only be shown as a null or empty
        /// string.
        /// </summary>
        private string releaseTime;

        public string ReleaseTime
        {
            get { return releaseTime; }
            set { releaseTime = value; }
        }
        private string validStartTime;

        public string ValidStartTime
        {
            get { return validStartTime; }
            set { validStartTime = value; }
        }
        private string validTime;

        public string ValidTime
        {
            get { return validTime; }
            set { validTime = value; }
        }
    }
}
