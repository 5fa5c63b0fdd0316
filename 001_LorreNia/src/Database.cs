using System;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

/// <summary>
/// In-memory fingerprint store backed by two files. One file holds SDB_REG_MAX templates of 570
/// bytes each, and the other holds one validity byte per slot, where nonzero means enrolled.
/// </summary>
public class Database
{
    /// <summary>
    /// Slot N starts at byte N * 570 in both g_pFpDatas and the data file. For example, slot 3
    /// starts at byte 1710.
    /// </summary>
    public const int SDB_TEMPLATE_SIZE = 570;
    public const int SDB_INFO_SIZE = 1;
    public const int SDB_REG_MAX = 100000;
    public const int DB_OK = 0;
    public const int DB_FAIL = 1;
    public const int DB_ERR_FILE_IO = 2;
    public const int DB_ERR_MEMORY = 3;
    public const int DB_NOT_ENROLLED = 4;
    public const int DB_INVALID_POS = 5;
    public const int DB_FULL = 6;

    /// <summary>
    /// Static shared state: every method assumes SDB_InitDB has already returned DB_OK. Nothing
    /// here locks, so concurrent callers must serialise themselves.
    /// </summary>
    public static FileStream g_fsFPDB;
    public static FileStream g_fsFPValid;
    public static BinaryWriter g_bwFPDB;
    public static BinaryWriter g_bwFPValid;
    public static BinaryReader g_brFPDB;
    public static BinaryReader g_brFPValid;
    public static byte[] g_pFpDatas;
    public static byte[] g_pInfos;
    public static byte[] g_pBackup;

    /*
    API : SDB_InitDB
    Function : Make framework of DB
    PARAMETER :
               I/O      Name                   Type                    Description
               ____________________________________________________________________
               I        csRoot                  LPSTR         파일이 저장될 폴더 path

    RETURN    DB_ERR_FILE_IO,    DB_ERR_MEMORY,  DB_OK

    */
    public static int SDB_InitDB(string csRoot)
    {
        // An empty root is rejected before it can be combined into a path.
        if (csRoot == "")
        {
            return DB_FAIL;
        }

        if (csRoot[csRoot.Length - 1] == '\\')
            csRoot = csRoot.TrimEnd('\\');

        string sFileNameDB = csRoot + @"\ADST2200_DB.dat";
        string sFileInfoDB = csRoot + @"\ADST2200_DB_Infos.dat";

        // 파일이 폴더에 없을 때 새로 만든다.
        byte[] baTmpBuff;
        if (!Directory.Exists(csRoot))
            Directory.CreateDirectory(csRoot);

        if (!File.Exists(sFileNameDB))
        {
            // A new data file is zero-filled to its full size. 1000 writes of 570 * 100 = 57000
            // bytes give 57,000,000 bytes, which is 100000 slots of 570 bytes.
            baTmpBuff = new byte[57000];

            try
            {
                g_fsFPDB = new FileStream(sFileNameDB, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                for (int i = 0; i < 1000; i++)
                {
                    g_fsFPDB.Write(baTmpBuff, 0, SDB_TEMPLATE_SIZE * 100);
                }
            }
            catch
            {
                g_fsFPDB?.Close();
                return DB_ERR_FILE_IO;
            }
        }
        else
        {
            try
            {
                g_fsFPDB = new FileStream(sFileNameDB, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            }
            catch
            {
                return DB_ERR_FILE_IO;
            }
        }

        // 각 Template의 위치, 길이, 검증 값을 담는 DB 파일
        if (!File.Exists(sFileInfoDB))
        {
            baTmpBuff = new byte[4];
            try
            {
                g_fsFPValid = new FileStream(sFileInfoDB, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                // The info file is zero-filled to 25000 * 4 = 100000 bytes, one byte per slot, so
                // every slot starts out empty.
                for (int i = 0; i < 25000; i++)
                {
                    g_fsFPValid.Write(baTmpBuff, 0, 4);
                }
            }
            catch
            {
                g_fsFPDB.Close();
                g_fsFPValid?.Close();
                return DB_ERR_FILE_IO;
            }
        }
        else
        {
            try
            {
                g_fsFPValid = new FileStream(sFileInfoDB, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            }
            catch
            {
                g_fsFPDB.Close();
                return DB_ERR_FILE_IO;
            }
        }

        // Memory buffer 생성
        g_pFpDatas = new byte[57000000];

        if (g_pFpDatas == null)
            return DB_ERR_MEMORY;

        g_pInfos = new byte[SDB_REG_MAX];
        if (g_pInfos == null)
            return DB_ERR_MEMORY;

        g_pBackup = new byte[SDB_REG_MAX];

        // File -> Memory
        g_fsFPDB.Seek(0, SeekOrigin.Begin);
        g_fsFPValid.Seek(0, SeekOrigin.Begin);

        // A short read of either file, such as a truncated file, is reported as DB_ERR_FILE_IO,
        // leaving the memory image only partly loaded.
        if (g_fsFPDB.Read(g_pFpDatas, 0, 57000000) == 57000000 && g_fsFPValid.Read(g_pInfos, 0, SDB_REG_MAX) == SDB_REG_MAX)
            return DB_OK;
        else
            return DB_ERR_FILE_IO;
    }

    /*
    API : Func_SDB_ExitDB
    Function :  Delink database
    PARAMETER   I/O     Name        Type        Description
                _________________________________________________________________________
            RETURN    DB_OK
    */
    public static int SDB_ExitDB()
    {
        try
        {
            g_fsFPDB.Close();
            g_fsFPValid.Close();
        }
        catch { }
        return DB_OK;
    }
    /*
    API : SDB_GetEmptyPos
    Function :  Get the position that the user can enroll
    PARAMETER   I/O      Name                   Type       Description
                ________________________________________________________________________
          I/O     p_pnPos                 int*       Return the Empty Position ID that the user can enroll (Returns -1 if there is no empty position)
          RETURN  DB_FULL, DB_OK   
    */
    public static int SDB_GetEmptyPos(ref int p_pnPos)
    {
        // Returns the lowest free slot, so deleted slots are reused before higher ones. This is a
        // linear scan over all 100000 flags.
        int nIdx = 0;
        for (nIdx = 0; nIdx < SDB_REG_MAX; nIdx++)
        {
            if (g_pInfos[nIdx] == 0x00)
            {
                p_pnPos = nIdx;
                return DB_OK;
            }
        }
        p_pnPos = -1;
        return DB_FULL;
    }
    /*
    API : SDB_GetEnrollCount
    Function :  Get number of templates that the user enrolled
    PARAMETER   I/O      Name                   Type       Description
                ________________________________________________________________________
          I/O         p_pnCount               int*       Return number of templates that the user enrolleds
          RETURN      DB_OK   
    */
    public static int SDB_GetEnrollCount(ref int p_pnCount)
    {
        int nIdx;
        int nCount = 0;
        // The count is recomputed on each call by scanning every flag, not cached.
        for (nIdx = 0; nIdx < SDB_REG_MAX; nIdx++)
        {
            if (g_pInfos[nIdx] != 0x00)
                nCount++;
        }
        p_pnCount = nCount;
        return DB_OK;
    }

    /*
    API : SDB_SaveData
    Function :  Save the each template('s position ) in the memory database to DB file as file I/O
    PARAMETER   I/O      Name                   Type       Description
                ________________________________________________________________________
           I          p_nPos                   int       Template's position to save

           RETURN    DB_ERR_FILE_IO, DB_OK   
    */
    public static int SDB_SaveData(int p_nPos)
    {
        try
        {
            // Writes only this slot's 570 bytes, at the same offset in the file as in memory.
            g_fsFPDB.Seek(SDB_TEMPLATE_SIZE * p_nPos, SeekOrigin.Begin);
            g_fsFPDB.Write(g_pFpDatas, SDB_TEMPLATE_SIZE * p_nPos, SDB_TEMPLATE_SIZE);
        }
        catch
        {
            return DB_ERR_FILE_IO;
        }
        return DB_OK;
    }
    /*
    API : SDB_SaveInfo
    Function :  Save the each template('s position) in the memory database to DB file as file I/O
    PARAMETER   I/O      Name                   Type       Description
                ________________________________________________________________________
           I          p_nPos                   int       Template's position to save    
           RETURN    DB_ERR_FILE_IO,    DB_OK   
    */
    public static int SDB_SaveInfo(int p_nPos)
    {
        try
        {
            // The info file has one byte per slot, so the file offset equals the slot index.
            g_fsFPValid.Seek(p_nPos, SeekOrigin.Begin);
            g_fsFPValid.Write(g_pInfos, p_nPos, 1);
        }
        catch
        {
            return DB_ERR_FILE_IO;
        }
        return DB_OK;
    }

    /*
    API : SDB_Delete
    Function :  Delete the template that is in the designated position
    PARAMETER   I/O      Name                   Type       Description
                ________________________________________________________________________
      I          p_nPos                         int     Position to delete
      RETURN    DB_INVALID_POS, DB_NOT_ENROLLED , DB_ERR_FILE_IO, DB_OK   
    */
    public static int SDB_Delete(int p_nPos)
    {
        int nRet;
        if (p_nPos < 0 || p_nPos >= SDB_REG_MAX) return DB_INVALID_POS;
        if (!SDB_IsEnrolled(p_nPos))
        {
            return DB_NOT_ENROLLED;
        }
        // Delete clears only the flag. The template bytes stay in memory and on disk, and the slot
        // is treated as free.
        g_pInfos[p_nPos] = 0;
        nRet = SDB_SaveInfo(p_nPos);
        if (nRet != DB_OK)
        {
            // The flag is restored if the write fails, so memory does not claim a deletion the
            // file never received.
            g_pInfos[p_nPos] = 1;
            return nRet;
        }

        return DB_OK;
    }

    /*
    API : SDB_DeleteAll
    Function :  Delete all template that are enrolled
    PARAMETER    I/O      Name                   Type       Description
                ________________________________________________________________________                    
          RETURN   DB_ERR_FILE_IO, DB_OK   
    */
    public static int SDB_DeleteAll()
    {
        // The flags are backed up before clearing, so a failed file write can roll memory back to
        // its previous state.
        Array.Copy(g_pInfos, g_pBackup, SDB_REG_MAX);
        Array.Clear(g_pInfos, 0, SDB_REG_MAX);

        try
        {
            g_fsFPValid.Seek(0, SeekOrigin.Begin);
            g_fsFPValid.Write(g_pInfos, 0, SDB_REG_MAX);
        }
        catch
        {
            Array.Copy(g_pBackup, g_pInfos, SDB_REG_MAX);
            return DB_ERR_FILE_IO;
        }

        return DB_OK;
    }

    /*
    API : SDB_Read
    Function :  Read template that is in the designated position
    PARAMETER   I/O      Name                   Type       Description
                ________________________________________________________________________
          I          p_nPos                   int    Position to read
          O       p_pTemplate               byte[]    Template buffer to Read
          RETURN    DB_INVALID_POS,         DB_NOT_ENROLLED,   DB_OK   
    */
    public static int SDB_Read(int p_nPos, byte[] p_pTemplate)
    {
        // Range and enrolment are checked before copying. p_pTemplate must hold at least 570
        // bytes.
        if (p_nPos < 0 || p_nPos >= SDB_REG_MAX) return DB_INVALID_POS;
        if (!SDB_IsEnrolled(p_nPos))
        {
            return DB_NOT_ENROLLED;
        }
        Array.Copy(g_pFpDatas, p_nPos * SDB_TEMPLATE_SIZE, p_pTemplate, 0, SDB_TEMPLATE_SIZE);
        return DB_OK;
    }

    /*
    API : SDB_Write
    Function :  Write template in the designated position
    PARAMETER   I/O      Name                   Type       Description
                ________________________________________________________________________
        I          p_nPos                          int    Template position to write
        I          p_pTemplate                     byte[]  Template buffer to write
        RETURN    DB_INVALID_POS, DB_ERR_FILE_IO, DB_OK   
    */
    public static int SDB_Write(int p_nPos, byte[] p_pTemplate)
    {
        int nRet;
        // A write overwrites whatever the slot holds, whether or not it is enrolled. p_pTemplate
        // must hold at least 570 bytes.
        if (p_nPos < 0 || p_nPos >= SDB_REG_MAX) return DB_INVALID_POS;

        Array.Copy(p_pTemplate, 0, g_pFpDatas, p_nPos * SDB_TEMPLATE_SIZE, SDB_TEMPLATE_SIZE);

        // The flag is set in memory before either file write. The data is saved before the flag,
        // so the file never flags a slot whose template has not been written; a failed write
        // restores the flag, so memory does not claim an enrolment the file never received.
        byte bOldInfo = g_pInfos[p_nPos];
        g_pInfos[p_nPos] = 0x01;
        nRet = SDB_SaveData(p_nPos);
        if (nRet != DB_OK)
        {
            g_pInfos[p_nPos] = bOldInfo;
            return nRet;
        }
        nRet = SDB_SaveInfo(p_nPos);

        if (nRet != DB_OK)
        {
            g_pInfos[p_nPos] = bOldInfo;
            return nRet;
        }
        return DB_OK;
    }
    /*
    API : SDB_IsEnrolled
    Function :  To identify whether a template exist in designated position
    PARAMETER   I/O      Name                   Type       Description
                -------------------------------------------------------------------------
            I          p_nPos                   int      To designate a position to identify whether exist or not
            RETURN                               bool     Existence
    */
    public static bool SDB_IsEnrolled(int p_nPos)
    {
        if (g_pInfos[p_nPos] != 0)
            return true;
        else
            return false;
    }

    /*
    API : SDB_IsTemplateExist
    Function : To check whether a matching template exist in database
    PARAMETER   I/O      Name                   Type       Description
              ________________________________________________________________________
         I          p_pTemplate                  byte[]     Buffer to compare
              O          p_pnMatchedPos             int     Position of the matched template that exist in database( Returned)
        I              p_nSecLevel                  int            
        O              p_pnLearn                 int*        0〜3 : learned times, 4   : stable templete

        RETURN                                     bool        Existence
    */
    public static bool SDB_IsTemplateExist(byte[] p_pTemplate, ref int p_pnMatchedPos, int p_nSecLevel, ref int p_pnLearn)
    {
        int ret;
        int nMatchedPos = 0;

        // Search DB
        ret = ADST2200_DEF.ADST2200_Search(ref p_pTemplate[0], ref g_pFpDatas[0], SDB_REG_MAX, ref g_pInfos[0], ref nMatchedPos, ref p_pnLearn, p_nSecLevel);
        if (ret != ADST2200_DEF.ERR_SUCCESS)
        {
            return false;
        }
        p_pnMatchedPos = nMatchedPos;
        // A nonzero learn value means Search has updated the stored template in memory, so that
        // slot is written back to the file to persist it.
        if (p_pnLearn != 0)
        {
            SDB_SaveData(nMatchedPos);
        }
        return true;
    }
}
