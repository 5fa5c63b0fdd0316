/*
 * Maps one card type. Id is marked with [Key], so frameworks that read DataAnnotations treat it as
 * the primary key, while the byte TypeId is a separate code stored alongside TypeName.
 */
using System.ComponentModel.DataAnnotations;

namespace EntityModel
{
    public class CardType
    {
        private int _id;
        [Key]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        private byte _typeId;

        public byte TypeId
        {
            get { return _typeId; }
            set { _typeId = value; }
        }
        private string _typeName;

        public string TypeName
        {
            get { return _typeName; }
            set { _typeName = value; }
        }
    }
}
