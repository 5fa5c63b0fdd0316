/*
 * Holds one issued card: its ids, status, door codes, group and time fields. Optional values use
 * Nullable types, so a card can be stored with no time group, card group or dates. CardId,
 * CardTypeId, CardStatus and CardUserId always carry a value, which is 0 when unset.
 */
using System;

namespace EntityModel
{
    public class CardInfo
    {
        /// <summary>
        /// Explicit parameterless constructor; it sets nothing, so every field starts at its
        /// default, either 0 or null.
        /// </summary>
        public CardInfo() { }

        /// <summary>
        /// 卡发行编号,唯一
        /// </summary>
        private int cardId;
        public int CardId 
        { 
            get { return this.cardId; }
            set { this.cardId = value; }
        }
        /// <summary>
        /// 卡类别id
        /// </summary>
        private byte cardTypeId;
        public byte CardTypeId
        {
            get { return this.cardTypeId; }
            set { this.cardTypeId = value; }
        }
        /// <summary>
        /// 卡状态
        /// </summary> 
        private byte cardStatus;
        /// <summary>
        /// Stored as a byte, so only 0 to 255 fit; nothing limits it to the states listed beside
        /// the getter.
        /// </summary>
        public byte CardStatus
        {
            get { return this.cardStatus; }//卡状态，1为启用卡，0为禁用，2为挂失，3为过期
            set { this.cardStatus = value; }
        }

        private Nullable<int> timeGroupId;
        public Nullable<int> TimeGroupId
        {
            get { return this.timeGroupId; }
            set { this.timeGroupId = value; }
        }
        /// <summary>
        /// 卡所对应的用户id
        /// </summary>
        private int cardUserId;
        public int CardUserId
        {
            get { return this.cardUserId; }
            set { this.cardUserId = value; }
        }
        /// <summary>
        /// 卡所对应的门磁，0~8，
        /// 1、3、5、7进（左到右）进（进1-进4）
        /// 0、2、4、6出（左到右）出（出1-出4）
        /// 8自动
        /// 门磁号排列方式为：1  3  5  7
        ///                                              0  2  4  6
        ///                                                  8
        /// 该字段是作为权限验证的依据
        /// </summary>
        private string doorId;
        /// <summary>
        /// Kept as a string, not a number; nothing here parses it or checks it against the layout
        /// described above.
        /// </summary>
        public string DoorId
        {
            get { return this.doorId; }
            set { this.doorId = value; }
        }
        /// <summary>
        /// 当卡已经分配权限后，卡组id为0
        /// </summary>
        private Nullable<ushort> cardGroupId;
        public Nullable<ushort> CardGroupId
        {
            get { return this.cardGroupId; }
            set { this.cardGroupId = value; }
        }
        /// <summary>
        /// 当卡已经分配时间组后，有效日期为2099,5,1
        /// </summary>
        private Nullable<DateTime> validTime;
        /// <summary>
        /// Nullable, so null means no end date has been stored; the fixed date in the comment above
        /// is never set by this class itself.
        /// </summary>
        public Nullable<DateTime> ValidTime
        {
            get { return this.validTime; }
            set { this.validTime = value; }
        }
        /// <summary>
        /// 生效日期
        /// </summary>
        private Nullable<DateTime> validStartTime;
        public Nullable<DateTime> ValidStartTime
        {
            get { return this.validStartTime; }
            set { this.validStartTime = value; }
        }
        /// <summary>
        /// 放行时间
        /// </summary>
        private Nullable<DateTime> releaseTime;
        public Nullable<DateTime> ReleaseTime
        {
            get { return this.releaseTime; }
            set { this.releaseTime = value; }
        }
    }
}
