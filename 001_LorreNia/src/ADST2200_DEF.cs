/*
 * Declares the managed bindings for an ADST2200 fingerprint sensor. These are shared constants
 * (detection states, template size, image limits, error codes), a device-info struct, and two
 * parallel sets of native entry points with matching signatures. One set is imported from
 * ADST2200_SDK.dll and the other from ADST2200_SDK_NEW.dll under a New suffix. Buffers cross as
 * ref to a byte, so callers pass the first element of an array already sized for what the native
 * side writes. Results are int codes compared with the ERR_ constants, where zero is ERR_SUCCESS.
 */
using System.Runtime.InteropServices;

public class ADST2200_DEF
{
    // Finger Detection status
    public const int SV_NO_DETECT_FINGER = 0;
    public const int SV_DETECT_FINGER = 1;
    /// <summary>
    /// 100000 slots of 570 bytes give the 57,000,000-byte template block that Database holds in
    /// memory; both numbers equal Database's SDB_REG_MAX and SDB_TEMPLATE_SIZE.
    /// </summary>
    public const int ADST2200_MAX_FP_COUNT = 100000;
    public const int ADST2200_TEMPLATE_SIZE = 570;
    public const int MAX_IMAGE_WIDTH = 640;
    public const int MAX_IMAGE_HEIGHT = 480;
    /// <summary>
    /// Each ByValTStr field is an inline fixed buffer of 16 characters including the terminator, so
    /// a version or serial longer than 15 characters is cut short.
    /// </summary>
    public struct PST_ADST2200_DEVINFO
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string p_szVer;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string p_szSN;
    }

    //API return Value define
    public const int ERR_SUCCESS = 0;
    /// <summary>
    /// Every failure code is negative, so a caller can test the sign or compare against one
    /// specific code.
    /// </summary>
    public const int ERR_NOT_SUPPORT = -1;
    public const int ERR_MEMORY = -2;
    public const int ERR_INVALID_TEMPLATE = -3;
    public const int ERR_NOT_USBDEV = -4;
    public const int ERR_INVALID_PARAMETER = -5;
    public const int ERR_FAIL_INIT_ENGINE = -6;
    public const int ERR_BAD_QUALITY = -7;
    public const int ERR_FAIL_GEN = -8;
    public const int ERR_FAIL_MATCH = -9;
    public const int ERR_ADJUST_FAIL = -10;
    public const int ERR_EXCEPTION = -11;
    /// <summary>
    /// Only this import names Cdecl; the other imports use the platform default calling convention.
    /// </summary>
    [DllImport("ADST2200DevInfoDLL.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int ADST2200DevInfo_GetInfo(ref PST_ADST2200_DEVINFO p_stDevInfo);
    [DllImport("ADST2200_SDK.dll")]
    public static extern int ADST2200_Initialize();

    [DllImport("ADST2200_SDK.dll")]
    public static extern int ADST2200_Uninitialize();

    [DllImport("ADST2200_SDK.dll")]
    public static extern int ADST2200_IsFingerPress(ref int p_pnPressed);

    [DllImport("ADST2200_SDK.dll")]
    public static extern int ADST2200_CaptureImage(int p_pMode, ref byte p_pImageBuf, ref int p_pnImageWidth, ref int p_pnImageHeight);

    [DllImport("ADST2200_SDK.dll")]
    public static extern int ADST2200_CaptureFingerImage(ref byte p_pImageBuf, ref int p_pnImageWidth, ref int p_pnImageHeight, ref int p_pnDetectResult);
    [DllImport("ADST2200_SDK.dll")]
    public static extern int ADST2200_CreateTemplate(ref byte p_pImageBuf, int p_nImageWidth, int p_nImageHeight, ref byte p_pTemplate);
    [DllImport("ADST2200_SDK.dll")]
    public static extern int ADST2200_MergeTemplate(ref byte p_pTemplate1, ref byte p_pTemplate2, ref byte p_pTemplate3, ref byte p_pRegTem);

    [DllImport("ADST2200_SDK.dll")]
    public static extern int ADST2200_ConvertTemplate(ref byte p_pTemplate1, ref byte p_pTemplate2, int p_nMode);
    /// <summary>
    /// Database.SDB_IsTemplateExist passes its whole template block, its per-slot flag bytes and a
    /// count of 100000; the matched slot comes back in p_pnMatchedID, and a nonzero p_pnLearn makes
    /// Database rewrite that slot to its file.
    /// </summary>
    [DllImport("ADST2200_SDK.dll")]
    public static extern int ADST2200_Search(ref byte p_pMatchTemplate, ref byte p_pTemplateDB, int p_nMatchCount, ref byte p_pValidInfo, ref int p_pnMatchedID, ref int p_pnLearn, int p_nSecLevel);
    [DllImport("ADST2200_SDK.dll")]
    public static extern int ADST2200_Match(ref byte p_pTemplate1, ref byte p_pTemplate2, ref int p_pnLearn, int p_nSecLevel);
    [DllImport("ADST2200_SDK.dll")]
    public static extern int ADST2200_CheckTemplate(ref byte p_pTemplate);
    [DllImport("ADST2200_SDK.dll")]
    public static extern int ADST2200_AdjustSensor();
    [DllImport("ADST2200_SDK.dll")]
    public static extern int ADST2200_GetInformation(ref int p_pnFWVersion);
    [DllImport("ADST2200_SDK.dll")]
    public static extern int ADST2200_EnterISP();

    /***********************************新版本采集指纹算法使用*************************************/
    [DllImport("ADST2200_SDK_NEW.dll", EntryPoint = "ADST2200_Initialize")]
    public static extern int ADST2200_InitializeNew(byte p_nDrvLetter = 0xff);

    /// <summary>
    /// The optional byte defaults to 0x00 when a caller omits it.
    /// </summary>
    [DllImport("ADST2200_SDK_NEW.dll", EntryPoint = "ADST2200_Uninitialize")]
    public static extern int ADST2200_UninitializeNew(byte p_bUninitAll = 0x00);

    [DllImport("ADST2200_SDK_NEW.dll", EntryPoint = "ADST2200_IsFingerPress")]
    public static extern int ADST2200_IsFingerPressNew(ref int p_pnPressed);

    [DllImport("ADST2200_SDK_NEW.dll", EntryPoint = "ADST2200_CaptureImage")]
    public static extern int ADST2200_CaptureImageNew(int p_pMode, ref byte p_pImageBuf, ref int p_pnImageWidth, ref int p_pnImageHeight);

    [DllImport("ADST2200_SDK_NEW.dll", EntryPoint = "ADST2200_CaptureFingerImage")]
    public static extern int ADST2200_CaptureFingerImageNew(ref byte p_pImageBuf, ref int p_pnImageWidth, ref int p_pnImageHeight, ref int p_pnDetectResult);
    [DllImport("ADST2200_SDK_NEW.dll", EntryPoint = "ADST2200_CreateTemplate")]
    public static extern int ADST2200_CreateTemplateNew(ref byte p_pImageBuf, int p_nImageWidth, int p_nImageHeight, ref byte p_pTemplate);
    [DllImport("ADST2200_SDK_NEW.dll", EntryPoint = "ADST2200_MergeTemplate")]
    public static extern int ADST2200_MergeTemplateNew(ref byte p_pTemplate1, ref byte p_pTemplate2, ref byte p_pTemplate3, ref byte p_pRegTem);

    [DllImport("ADST2200_SDK_NEW.dll", EntryPoint = "ADST2200_ConvertTemplate")]
    public static extern int ADST2200_ConvertTemplateNew(ref byte p_pTemplate1, ref byte p_pTemplate2, int p_nMode);
    [DllImport("ADST2200_SDK_NEW.dll", EntryPoint = "ADST2200_Search")]
    public static extern int ADST2200_SearchNew(ref byte p_pMatchTemplate, ref byte p_pTemplateDB, int p_nMatchCount, ref byte p_pValidInfo, ref int p_pnMatchedID, ref int p_pnLearn, int p_nSecLevel);
    [DllImport("ADST2200_SDK_NEW.dll", EntryPoint = "ADST2200_Match")]
    public static extern int ADST2200_MatchNew(ref byte p_pTemplate1, ref byte p_pTemplate2, ref int p_pnLearn, int p_nSecLevel);
    [DllImport("ADST2200_SDK_NEW.dll", EntryPoint = "ADST2200_CheckTemplate")]
    public static extern int ADST2200_CheckTemplateNew(ref byte p_pTemplate);
    [DllImport("ADST2200_SDK_NEW.dll", EntryPoint = "ADST2200_AdjustSensor")]
    public static extern int ADST2200_AdjustSensorNew();
    [DllImport("ADST2200_SDK_NEW.dll", EntryPoint = "ADST2200_GetInformation")]
    public static extern int ADST2200_GetInformationNew(ref int p_pnFWVersion);
    [DllImport("ADST2200_SDK_NEW.dll", EntryPoint = "ADST2200_EnterISP")]
    public static extern int ADST2200_EnterISPNew();
}
