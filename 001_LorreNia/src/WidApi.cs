using System;
using System.Runtime.InteropServices;

/// <summary>
/// 이 클라스는 Windows 용 섬유매체로부터 개인정보들을 읽어들이기 위한 DLL규격을 해설한것입니다.
/// </summary>
internal class WidApi
{
    /// <summary>
    /// 인식기(SAM모듈이 내장된 주변카드처리기)와 련결설정을 수행한다.
    /// </summary>
    /// <param name="port">아무튼 0을 넣는다.</param>
    /// <returns>>=0이면 련결에 성공한것이며 <0이면 bit0:1이면 USB단자에 련결실패, bit1:1이면 COM1단자에 련결실패, bit2:1이면 COM2단자에 런결실패, bit3:1이면 COM3단자에 련결실패임.</returns>
    [DllImport("widapi.dll", EntryPoint = "InitComm", CharSet = CharSet.Ansi)]
    public extern static Int32 InitComm(int port);

    /// <summary>
    /// 인식기(SAM모듈이 내장된 주변카드처리기)와 련결설정을 수행한다. InitComm에 비해 이 함수는 USB단자련결우선, COM1, COM2, COM3의 순차적으로 검사한다.
    /// </summary>
    /// <returns></returns>
    [DllImport("widapi.dll", EntryPoint = "InitCommExt", CharSet = CharSet.Ansi)]
    public extern static Int32 InitCommExt();

    /// <summary>
    /// 인식기와의 련결을 닫는다.
    /// </summary>
    /// <returns></returns>
    [DllImport("widapi.dll", EntryPoint = "CloseComm", CharSet = CharSet.Ansi)]
    public extern static Int32 CloseComm();

    /// <summary>
    /// SAM(카드처리기안에 설치된 보안IC모듈)의 아이디를 읽는다.
    /// </summary>
    /// <param name="samID">SAM아이디를 넣을 기억구역이 잡혀있는 byte형배렬</param>
    /// <returns>=0이면 읽는데 성공한것이다.</returns>
    [DllImport("widapi.dll", EntryPoint = "GetSAMIDToStr", CharSet = CharSet.Ansi)]
    public extern static Int32 GetSAMIDToStr(byte[] samID);

    /// <summary>
    /// IC/ID카드와 SAM모듈사이의 상호인증을 진행한다.
    /// </summary>
    /// <returns>=0이면 인증에 성공한것이다.</returns>
    [DllImport("widapi.dll", EntryPoint = "Authenticate", CharSet = CharSet.Ansi)]
    public extern static Int32 Authenticate();

    /// <summary>
    /// 기본개인정보들을 읽는다.
    /// </summary>
    /// <param name="readNewAddress">1이면 현재주소를 읽으려고, 아니면 등록주소를 읽으려 한다. 아직까지 읽기는 되지 않은 상태이다. 그래서 그 어떠한 값을 넣어두 1로 간주한다.</param>
    /// <param name="directoryPath">사진을 저장할 디렉토리이다.(끝에 ‘\’문자가 포함되여야 한다. 즉 “c:\picture\” )</param>
    /// <param name="personinfo">개인정보구조</param>
    /// <returns></returns>
    [DllImport("widapi.dll", EntryPoint = "ReadBaseMsgData", CharSet = CharSet.Ansi)]
    public extern static Int32 ReadBaseMsgData(int readNewAddress, byte[] directoryPath, ref IDCARDPERSONINFO personinfo);

    /// <summary>
    /// 기본개인정보 및 지문정보들을 읽는다. 대상은 대한민국의 주민신분증에 한해서만이다. (참고 : 다이얼로그윈도우를 내포한다)
    /// </summary>
    /// <param name="readNewAddress">1이면 현재주소를 읽으려고, 아니면 등록주소를 읽으려 한다. 아직까지 읽기는 되지 않은 상태이다. 그래서 그 어떠한 값을 넣어두 1로 간주한다.</param>
    /// <param name="directoryPath">사진을 저장할 디렉토리이다.(끝에 ‘\’문자가 포함되여야 한다. 즉 “c:\picture\” )</param>
    /// <param name="personinfo">개인정보구조</param>
    /// <returns></returns> 
    [DllImport("widapi.dll", EntryPoint = "ReadBaseFPMsgData", CharSet = CharSet.Ansi)]
    public extern static Int32 ReadBaseFPMsgData(int readNewAddress, string directoryPath, ref IDCARDPERSONINFO personinfo);

    /// <summary>
    /// 현재거주지 정보만을 읽는다.
    /// </summary>
    /// <param name="newAddress">현재거주지정보가 쓰여진다.(72짜리 ANSI문자렬)</param>
    /// <returns></returns>
    [DllImport("widapi.dll", EntryPoint = "ReadNewAddress", CharSet = CharSet.Ansi)]
    public extern static Int32 ReadNewAddress(byte[] newAddress);

    /// <summary>
    /// 신분증카드로부터 읽어지는 사진정보(wzData)를 비트맵형식(wzData)으로 변환하던가 바이트단위의 png, jpeg형식으로 변환한다.
    /// </summary>
    /// <param name="wltData">입력되는 사진정보이다. </param>
    /// <param name="destDataType">0 : 비트맵형식, 1: png, 2: jpeg</param>
    /// <param name="destFilePath">변환된 파일을 저장할 경로명이 있는 ANSI문자렬(null이면 보통파일로는 보관되지 않음)</param>
    /// <param name="destBuf">변환된 바이트단위의 png, jpeg정보를 쓸 버퍼(null이면 버퍼에 보관되지 않음)</param>
    /// <param name="destBufLen">destBuf의 byte수</param>
    /// <returns></returns>
    [DllImport("widapi.dll", EntryPoint = "DecodeWltData", CharSet = CharSet.Ansi)]
    public extern static Int32 DecodeWltData(byte[] wltData, int destDataType, string destFilePath, byte[] destBuf, ref int destBufLen);


    /// <summary>
    /// 개인신상들이 정의된 구조체이다.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]//4바이트경계 정렬
    public struct IDCARDPERSONINFO
    {
        /// <summary>
        /// ByValTStr fields are inline fixed-width character arrays, not pointers. The marshaller
        /// truncates a value at its size, so 32 bytes holds at most 31 characters plus a
        /// terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string name;  //이름(ANSI 문자렬포인터)

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
        public string sex;    //성별(ANSI 문자렬포인터)

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string nation;  //민족(ANSI 문자렬포인터)

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
        public string birthdate;  //생일(ANSI 문자렬포인터)

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 72)]
        public string address;  //주소(ANSI 문자렬포인터)

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string idCode;   //주민등록번호(ANSI 문자렬포인터)

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string agency;   //발급기관(ANSI 문자렬포인터)

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
        public string validBegin;   //유효기간시작(ANSI 문자렬포인터)

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
        public string validEnd;   //유효기간자(ANSI 문자렬포인터)

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 72)]
        public string newAddress;  //현재거주지주소(ANSI 문자렬포인터)

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
        public string sexCode;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
        public string nationCode;

        /// <summary>
        /// ByValArray buffers are always 1024 bytes. Only the first wzDataLen bytes are meaningful.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
        public byte[] wzData; //DecodeWltData함수로 비트맵형식이나 png, jpeg형식이나 이진압축형식으로 변환해줄수 있는 원시사진 이진(binary)정보이다.

        public int wzDataLen;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
        public byte[] fpData; //지문사진정보(섬유매체로 된 신분증만 읽혀짐 이진(binary) 정보이다.(바이트형식, 즉 unsigned char형식으로 1024바이트정도)

        /// <summary>
        /// As with wzDataLen, only the first fpDataLen bytes of fpData carry data.
        /// </summary>
        public int fpDataLen;



        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
        public byte[] wltData; // 이진 압축화 형신의 바이트렬이다. 즉 JPEG바이트수치기록방식이 변화된 파일보관방식이다. (바이트형식, 즉 unsigned char형식으로 약 1024바이트정도).

        /// <summary>
        /// wltDataLen gives the valid length of wltData, which is the buffer to pass to
        /// DecodeWltData.
        /// </summary>
        public int wltDataLen;
    }


};
