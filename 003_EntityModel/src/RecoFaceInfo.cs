/*
 * Holds one face-recognition result: a state code, a face count, the four int edges of a box, and
 * angle and light text. All members are plain get/set properties with no checks, so the code that
 * fills them fixes their units and meaning.
 */
namespace EntityModel
{
	/// <summary>
	/// RecoFaceInfo:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    public class RecoFaceInfo
    {
        public RecoFaceInfo()
		{}

        #region Model
        private int _state;
        /// <summary>
        /// faceCount is an int defaulting to 0, and nothing ties it to the single box held here.
        /// </summary>
        private int _facecount;
        /// <summary>
        /// The four edges are independent ints; nothing ensures opp_left is below opp_right or
        /// opp_top below opp_bottom.
        /// </summary>
        private int _opp_left;
        private int _opp_top;
        private int _opp_right;
        private int _opp_bottom;
        /// <summary>
        /// angle and light are strings, so any numeric value in them must be parsed by the reader.
        /// </summary>
        private string _angle;
        private string _light;
        /// <summary>
        /// state
        /// </summary>
        public int State
        {
            set { _state = value; }
            get { return _state; }
        }
        /// <summary>
        /// faceCount
        /// </summary>
        public int faceCount
        {
            set { _facecount = value; }
            get { return _facecount; }
        }
        /// <summary>
        /// opp_left
        /// </summary>
        public int opp_left
        {
            set { _opp_left = value; }
            get { return _opp_left; }
        }
        /// <summary>
        /// opp_top
        /// </summary>
        public int opp_top
        {
            set { _opp_top = value; }
            get { return _opp_top; }
        }
        /// <summary>
        /// opp_right
        /// </summary>
        public int opp_right
        {
            set { _opp_right = value; }
            get { return _opp_right; }
        }
        /// <summary>
        /// opp_bottom
        /// </summary>
        public int opp_bottom
        {
            set { _opp_bottom = value; }
            get { return _opp_bottom; }
        }
        /// <summary>
        /// angle
        /// </summary>
        public string angle
        {
            set { _angle = value; }
            get { return _angle; }
        }
        /// <summary>
        /// light
        /// </summary>
        public string light
        {
            set { _light = value; }
            get { return _light; }
        }
        #endregion Model

    }
}
