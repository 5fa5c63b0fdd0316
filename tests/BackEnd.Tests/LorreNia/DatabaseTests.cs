/*
 * Tests the fingerprint template store against a fresh temporary folder for each test. The
 * constructor initialises the store there, and Dispose closes it and deletes the folder. The
 * helpers build predictable templates and read the enrolled count and the first empty slot. The
 * tests cover the file sizes, reloading after ExitDB and InitDB, position bounds, count and
 * empty-slot tracking, deletion, and lookup by template content.
 */
using System;
using System.IO;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>The fingerprint template store, on a temporary folder (its paths need MONO_IOMAP=all).</summary>
    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own GUID folder and
        /// starts with an empty store.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public DatabaseTests()
        {
            Assert.Equal(Database.DB_OK, Database.SDB_InitDB(root));
        }

        public void Dispose()
        {
            Database.SDB_ExitDB();
            Directory.Delete(root, true);
        }

        private static byte[] Template(byte seed)
        {
            var template = new byte[Database.SDB_TEMPLATE_SIZE];
            // Byte i is seed + i, wrapping modulo 256, so seed 7 gives 7, 8, 9 and so on. Two
            // different seeds differ at every byte, so Template(42) and Template(43) never match.
            for (int i = 0; i < template.Length; i++) template[i] = (byte)(seed + i);
            return template;
        }

        private static int Count()
        {
            // The count starts at -1 so that a call which never sets it cannot pass as a count of
            // zero.
            int count = -1;
            Assert.Equal(Database.DB_OK, Database.SDB_GetEnrollCount(ref count));
            return count;
        }

        private static int EmptyPos()
        {
            // The return code is ignored here, and -2 is never a valid slot, so an untouched value
            // fails any comparison with an expected position.
            int pos = -2;
            Database.SDB_GetEmptyPos(ref pos);
            return pos;
        }

        [Fact]
        public void InitDB_MakesBothFilesFullSize_AndReloadsWhatWasWritten()
        {
            // Both files already have their full sizes right after InitDB, before anything is
            // written.
            Assert.Equal(57000000, new FileInfo(Path.Combine(root, "ADST2200_DB.dat")).Length);
            Assert.Equal(100000, new FileInfo(Path.Combine(root, "ADST2200_DB_Infos.dat")).Length);
            // Writing the last slot, then closing and reopening the same folder, checks that the
            // data is read back from disk and not only from memory.
            Database.SDB_Write(99999, Template(7));
            Database.SDB_ExitDB();

            Assert.Equal(Database.DB_OK, Database.SDB_InitDB(root));
            var read = new byte[Database.SDB_TEMPLATE_SIZE];
            Assert.Equal(Database.DB_OK, Database.SDB_Read(99999, read));
            Assert.Equal(Template(7), read);
            Assert.Equal(1, Count());
            Assert.Equal(Database.DB_FAIL, Database.SDB_InitDB(""));
        }

        [Fact]
        public void WriteThenRead_GivesTheTemplateBack_AndChecksThePosition()
        {
            var read = new byte[Database.SDB_TEMPLATE_SIZE];
            Assert.Equal(Database.DB_OK, Database.SDB_Write(3, Template(1)));
            Assert.Equal(Database.DB_OK, Database.SDB_Read(3, read));
            Assert.Equal(Template(1), read);
            // Slot 4 was never written. SDB_REG_MAX and -1 both fall outside the valid positions,
            // for reads, writes and deletes alike.
            Assert.Equal(Database.DB_NOT_ENROLLED, Database.SDB_Read(4, read));
            Assert.Equal(Database.DB_INVALID_POS, Database.SDB_Write(Database.SDB_REG_MAX, Template(1)));
            Assert.Equal(Database.DB_INVALID_POS, Database.SDB_Read(-1, read));
            Assert.Equal(Database.DB_INVALID_POS, Database.SDB_Delete(Database.SDB_REG_MAX));
        }

        [Fact]
        public void EnrollCountAndEmptyPos_FollowWritesAndDeletes()
        {
            Assert.Equal(0, Count());
            Assert.Equal(0, EmptyPos());
            // With slots 0, 1 and 2 filled, the first empty slot is 3. Deleting slot 1 makes it 1,
            // so the lowest free slot is reported.
            for (byte i = 0; i < 3; i++) Database.SDB_Write(i, Template(i));
            Assert.Equal(3, Count());
            Assert.Equal(3, EmptyPos());
            Database.SDB_Delete(1);
            Assert.Equal(2, Count());
            Assert.Equal(1, EmptyPos());
        }

        [Fact]
        public void Delete_FreesOneSlot_AndDeleteAllFreesEvery()
        {
            Database.SDB_Write(5, Template(5));
            Database.SDB_Write(6, Template(6));
            Assert.Equal(Database.DB_OK, Database.SDB_Delete(5));
            // A second delete of the same slot reports it as no longer enrolled, not as success.
            Assert.Equal(Database.DB_NOT_ENROLLED, Database.SDB_Delete(5));
            Assert.True(Database.SDB_IsEnrolled(6));
            Assert.Equal(Database.DB_OK, Database.SDB_DeleteAll());
            Assert.Equal(0, Count());
            // Reopening the store shows that DeleteAll also cleared the files on disk.
            Database.SDB_ExitDB();
            Database.SDB_InitDB(root);
            Assert.False(Database.SDB_IsEnrolled(6));
        }

        [Fact]
        public void IsTemplateExist_FindsAnEnrolledTemplateAndItsSlot_NotOneThatIsAbsentOrDeleted()
        {
            Database.SDB_Write(10, Template(10));
            Database.SDB_Write(42, Template(42));
            int pos = -1, learn = -1;
            // The lookup compares template bytes and returns the matching slot, 42, with learn set
            // to 0.
            Assert.True(Database.SDB_IsTemplateExist(Template(42), ref pos, 3, ref learn));
            Assert.Equal(42, pos);
            Assert.Equal(0, learn);
            Assert.False(Database.SDB_IsTemplateExist(Template(43), ref pos, 3, ref learn));
            Database.SDB_Delete(42);
            // A deleted slot is no longer found even though its template was written earlier.
            Assert.False(Database.SDB_IsTemplateExist(Template(42), ref pos, 3, ref learn));
        }
    }
}
