/*
 * Holds one access area record; every property simply reads and writes its own private field, with
 * no validation.
 */
namespace EntityModel
{
    public class AccessArea
    {
        private int id;
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// Nullable, so an area can be stored without an AreaId; when set, it ranges from 0 to
        /// 65535 and is separate from the int Id.
        /// </summary>
        private ushort? areaId;
        public ushort? AreaId
        {
            get { return areaId; }
            set { areaId = value; }
        }

        private string areaName;
        public string AreaName
        {
            get { return areaName; }
            set { areaName = value; }
        }
        private string remark;
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }
    }
}
