/*
 * Holds one blacklist entry as two plain ints, Flag and CardNo; both default to 0 and accept any
 * value.
 */
namespace EntityModel
{
    public class AccessCardBlackList
    {
        private int flag;
        public int Flag
        {
            get { return flag; }
            set { flag = value; }
        }
        private int cardNo;
        public int CardNo
        {
            get { return cardNo; }
            set { cardNo = value; }
        }
    }
}
