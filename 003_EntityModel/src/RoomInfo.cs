/*
 * A plain data record with two integer and five string properties, all settable, plus a
 * three-member access type enum.
 */
namespace EntityModel
{
    public class RoomInfo
    {
        public int Id { get; set; }
        public string DD { get; set; }
        public string BBB { get; set; }
        public string RR { get; set; }
        public string FF { get; set; }
        public string II { get; set; }
        public int UC { get; set; }
    }

    /// <summary>
    /// Members take the integer values 0, 1 and 2 in declaration order, so reordering them changes
    /// those values.
    /// </summary>
    public enum AccessType
    {
        IMX6,
        DM365,
        RS485
    }
}
