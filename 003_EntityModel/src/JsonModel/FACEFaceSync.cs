/*
 * Info payload shared by FaceSync, FaceSyncCheck and RequestFaceSync, made up of an operator
 * number and a version string.
 */
namespace EntityModel.JsonModel
{
    public class FACEFaceSync
    {
        private int _Operatoruc;
        public int Operatoruc
        {
            get { return _Operatoruc; }
            set { _Operatoruc = value; }
        }

        /// <summary>
        /// VersionInfo is a string here but a DateTime in SendedMsgModel, so copying between the
        /// two needs a conversion.
        /// </summary>
        private string _VersionInfo;
        public string VersionInfo
        {
            get { return _VersionInfo; }
            set { _VersionInfo = value; }
        }
    }
}
