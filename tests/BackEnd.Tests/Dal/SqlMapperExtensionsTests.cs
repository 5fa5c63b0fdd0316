/*
 * Checks how rows are inserted, fetched, updated and deleted, both through Dal helpers on the
 * shared test database and directly on SQLite and PostgreSQL connections. The SQLite and
 * PostgreSQL tests share AssertInsertReturnsAndSetsTheKey, handing it an unopened connection plus
 * that database's create statement, so the same key expectations are checked on each.
 */
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.IO;
using Dal;
using Dapper;
using Dapper.Contrib.Extensions;
using EntityModel;
using Npgsql;
using Xunit;

namespace BackEnd.Tests.Dal
{
    public class SqlMapperExtensionsTests
    {
        private static CardUserInfo Holder(string name) =>
            new CardUserInfo { CardUserName = name, PhoneNumber = "555-0100", RoomNumber = "101", GenderEx = "", Gender = 1, Age = 30, UC = 7 };

        [Fact]
        public void Insert_ThroughMySql_ReturnsTheNewKeyAndSetsIt()
        {
            TestDb.Clear("carduserinfos");
            var holder = Holder("Li Lei");
            int id = new CardUserInfoHelper().Insert(holder);
            // The key comes from the database, so only its sign is fixed; the helper also writes
            // it into Id.
            Assert.True(id > 0);
            Assert.Equal(id, holder.Id);
            Assert.Equal("Li Lei", TestDb.Scalar<string>("select CardUserName from carduserinfos where Id=@id", new { id }));
        }

        /// <summary>Inserts two events into the empty AccessEvents table the connection has just made.</summary>
        private static void AssertInsertReturnsAndSetsTheKey(IDbConnection conn, string createTable)
        {
            conn.Open();
            conn.Execute(createTable);
            conn.Insert(new AccessEvent { CardId = 1 });
            var second = new AccessEvent { CardId = 2, DoorId = 3 };
            // The table is new, so the second row's key is 2; Insert returns that key and writes
            // it into the entity.
            Assert.Equal(2, conn.Insert(second));
            Assert.Equal(2, second.Id);
            Assert.Equal(3, conn.ExecuteScalar<int>("select DoorId from AccessEvents where Id = 2"));
        }

        [Fact]
        public void Insert_ThroughSQLite_ReturnsTheNewKeyAndSetsIt()
        {
            string file = TestDb.TempFile(".db");
            using (var conn = new SQLiteConnection("Data Source=" + file))
                AssertInsertReturnsAndSetsTheKey(conn, "create table AccessEvents (Id integer primary key autoincrement, EventId int, CardId int, OpenTime datetime, DoorId int, EventTypeId int, InOrOutTypeId int)");
            // Pooled SQLite connections can keep the file open, and clearing the pools lets
            // File.Delete remove it.
            SQLiteConnection.ClearAllPools();
            File.Delete(file);
        }

        [Fact]
        public void Insert_ThroughPostgreSQL_ReturnsTheNewKeyAndSetsIt()
        {
            // Dropping the table first restarts the serial key at 1, which the shared assertion of
            // key 2 needs; the connection string comes from the pgConn app setting.
            using (var conn = new NpgsqlConnection(ConfigurationManager.AppSettings["pgConn"]))
                AssertInsertReturnsAndSetsTheKey(conn, "drop table if exists AccessEvents; create table AccessEvents (Id serial primary key, EventId int, CardId int, OpenTime timestamp, DoorId int, EventTypeId int, InOrOutTypeId int)");
        }

        [Fact]
        public void Get_FindsTheRowByItsIdKey_AndNullWhenAbsent()
        {
            TestDb.Clear("controllerinfos");
            // The row goes in by raw SQL with Id 41, so Get is tested against a known key.
            TestDb.Execute("insert into controllerinfos (Id, ControllerName, IPAddress) values (41, 'gate', '127.0.0.1')");
            var helper = new ControllerInfoHelper();
            Assert.Equal("gate", helper.GetModel(41).ControllerName);
            Assert.Null(helper.GetModel(42));
        }

        [Fact]
        public void Update_WritesEveryColumnByKey_AndIsFalseForAMissingRow()
        {
            TestDb.Clear("carduserinfos");
            var helper = new CardUserInfoHelper();
            var holder = Holder("Han Meimei");
            helper.Insert(holder);
            holder.CardUserName = "Han Mei";
            holder.Age = 31;
            Assert.True(helper.Update(holder));
            var stored = helper.GetModel(holder.Id);
            Assert.Equal("Han Mei", stored.CardUserName);
            Assert.Equal(31, stored.Age);
            holder.Id += 1000;
            // Shifting Id by 1000 points at no row, so Update reports false.
            Assert.False(helper.Update(holder));
        }

        [Fact]
        public void Delete_RemovesByTheKeyAttribute()
        {
            TestDb.Clear("acuserinfos");
            var helper = new AcUserInfoHelper();
            var first = new AcUserInfo { CardUserName = "a" };
            var second = new AcUserInfo { CardUserName = "b" };
            helper.Insert(first);
            helper.Insert(second);
            Assert.True(helper.Delete(first));
            Assert.False(helper.Delete(first));
            // group_concat joins the remaining names with commas, so a lone b shows that only the
            // first row was removed.
            Assert.Equal(new[] { "b" }, TestDb.Scalar<string>("select group_concat(CardUserName) from acuserinfos").Split(','));
        }

        [Fact]
        public void DeleteAll_EmptiesTheTable_AndIsFalseWhenAlreadyEmpty()
        {
            // No Clear here: DeleteAll empties the table itself, and a second call on the empty
            // table returns false.
            var helper = new CardUserInfoHelper();
            helper.Insert(Holder("x"));
            Assert.True(helper.DeleteAll());
            Assert.Equal(0, TestDb.Scalar<int>("select count(*) from carduserinfos"));
            Assert.False(helper.DeleteAll());
        }
    }
}
