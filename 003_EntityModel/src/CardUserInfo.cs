/*
 * Holds one card user's personal details as plain properties over private fields, with no
 * validation, so the getters return exactly what was last set, or the type default.
 */
namespace EntityModel
{
    public  class CardUserInfo
    {
        /// <summary>
        /// 卡用户信息ID
        /// </summary>
        private int id;
        public int Id {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// 卡用户姓名
        /// </summary>
        private string cardUserName;
        public string CardUserName 
        { 
            get { return cardUserName; }
            set { cardUserName = value; } 
        }

        /// <summary>
        /// 房间号
        /// </summary>
        private string roomNumber;
        public string RoomNumber
        {
            get { return roomNumber; }
            set { roomNumber = value; }
        }
        /// <summary>
        /// 性别1男2女
        /// </summary>
        private byte gender;
        /// <summary>
        /// A byte with no range check; an unset instance reports 0, which is neither of the values
        /// listed above.
        /// </summary>
        public byte Gender {
            get { return gender; }
            set { gender = value; }
        }
        /// <summary>
        /// 性别扩展
        /// </summary>
        private string genderEx;
        public string GenderEx { 
            get { return genderEx; }
            set { genderEx = value; }
        }
        /// <summary>
        /// 电话号码
        /// </summary>
        private string phoneNumber;
        public string PhoneNumber
        {
            get { return phoneNumber; }
            set { phoneNumber = value; }
        }
        /// <summary>
        /// 年龄
        /// </summary>
        private int age;
        /// <summary>
        /// Plain int; negative or implausible ages are stored unchanged.
        /// </summary>
        public int Age
        {
            get { return age; }
            set { age = value; }
        }

        /// <summary>
        /// UC is an int here, whereas Cfgs_door_relationship.uc is a string, so moving values
        /// between them needs a conversion.
        /// </summary>
        private int uc;
        public int UC
        {
            get { return uc; }
            set { uc = value; }
        }
    }
}
