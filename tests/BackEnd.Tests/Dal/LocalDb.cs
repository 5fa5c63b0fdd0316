/*
 * Builds a throwaway SQLite file holding the local configuration tables that the helpers read, and
 * returns its path for tests to pass to helper constructors. PROJECT_INFO is filled by copying the
 * five PI length rows and adding a code_community row. ROOM_INFO and DEVICE_LIST share uc values
 * 1001 to 1003, so each room pairs with one address.
 */
using System.Data.SQLite;
using Dapper;

namespace BackEnd.Tests.Dal
{
    /// <summary>
    /// A small local configuration database (SQLite) with the tables and columns that the helpers'
    /// SQL reads: ART, PI, PROJECT_INFO, ROOM_INFO, DEVICE_LIST and NRT.
    /// </summary>
    public static class LocalDb
    {
        public static string Create()
        {
            string file = TestDb.TempFile(".db");
            // The connection is disposed before the path is returned, so helpers open the file on
            // their own.
            using (var conn = new SQLiteConnection("Data Source=" + file))
            {
                conn.Open();
                // The rows carry fc values 155, 154 and, in ROOM_INFO, 157, which the tests use to
                // check which rows each helper keeps.
                conn.Execute(@"
create table ART (fc integer, na text, port integer, pwd text);
create table PI (key text, value text);
create table PROJECT_INFO (key text, value text);
create table ROOM_INFO (uc text, fc text, dd text, bbb text, rr text, ff text, ii text, nn text);
create table DEVICE_LIST (uc text, ip text, gateway text, sub_mask text);
create table NRT (uc text, fc text, dd text, bbb text, rr text, ff text, ii text);
insert into ART values (155, 'gate-1', 8000, 'pw1'), (155, 'gate-2', 8001, 'pw2'), (154, 'screen', 9000, 'pw3');
insert into PI values ('vde_dd_len', '2'), ('vde_bbb_len', '3'), ('vde_rr_len', '2'), ('vde_ff_len', '2'), ('vde_ii_len', '2');
insert into PROJECT_INFO select key, value from PI;
insert into PROJECT_INFO values ('code_community', '0012');
insert into ROOM_INFO values ('1001', '155', '0001', '0002', '0003', '0004', '0005', '1'),
  ('1002', '154', '0011', '0012', '0013', '0014', '0015', '2'), ('1003', '157', '0001', '0002', '0003', '0004', '0007', '3');
insert into DEVICE_LIST values ('1001', '192.0.2.5', '192.0.2.1', '255.255.255.0'),
  ('1002', '192.0.2.6', '192.0.2.1', '255.255.255.0'), ('1003', '192.0.2.7', '192.0.2.1', '255.255.255.0');
insert into NRT values ('2001', '154', '0001', '0002', '0003', '0004', '0005'), ('2002', '155', '0001', '0002', '0003', '0004', '0006');");
            }
            return file;
        }
    }
}
