/*
 * Pairs a controller's id, IP address, name and place with one door's id and place, so each
 * instance describes a single door on a controller.
 */
namespace EntityModel
{
    public class ControllerInfoEx
    {
        private int id;
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        private string ipAddress;

        public string IPAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }
        private string controllerName;

        public string ControllerName
        {
            get { return controllerName; }
            set { controllerName = value; }
        }
        private string controllerPlace;

        public string ControllerPlace
        {
            get { return controllerPlace; }
            set { controllerPlace = value; }
        }
        /// <summary>
        /// An int here, while CardInfo.DoorId is a string, so matching the two needs a conversion.
        /// </summary>
        private int doorId;

        public int DoorId
        {
            get { return doorId; }
            set { doorId = value; }
        }
        private string doorPlace;

        public string DoorPlace
        {
            get { return doorPlace; }
            set { doorPlace = value; }
        }

    }
}
