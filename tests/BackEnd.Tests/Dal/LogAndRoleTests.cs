/*
 * Covers operation logs, the QX_ menu, role-operation and role helpers, and user accounts on the
 * shared test database, whose five tables the constructor empties before each test. Logs are
 * seeded through Log with a fixed method, computer and result. The user test links the role and
 * user helpers: a role is inserted first, its ID is stored as text in the user's RoleId, and
 * GetList later resolves it back to the role name.
 */
using System;
using System.Linq;
using Dal;
using EntityModel;
using Xunit;

namespace BackEnd.Tests.Dal
{
    /// <summary>OperationlogHelper, the QX_ helpers and UserInfoHelper.</summary>
    public class LogAndRoleTests
    {
        private readonly OperationlogHelper logs = new OperationlogHelper();

        public LogAndRoleTests()
        {
            TestDb.Clear("operationlogs", "qx_oprationmenu", "qx_roleoprations", "qx_userroles", "userinfos");
        }

        private void Log(string user, string time, string target) =>
            logs.Insert(new Operationlog { UserName = user, OperationTime = time, OperationObject = target, OperationMethod = "edit", OpeartionComputer = "pc", OperationResult = 1 });

        [Fact]
        public void OperationlogHelper_InsertCountListPagesObjectsAndDeleteAll()
        {
            // Insert here returns the affected row count, 1, not a key.
            Assert.Equal(1, logs.Insert(new Operationlog { UserName = "admin", OperationTime = "2026-12-01 08:00:00", OperationObject = "door", OpeartionComputer = "pc", OperationResult = 1 }));
            Log("admin", "2026-12-03 08:00:00", "card");
            Log("guard", "2026-12-02 08:00:00", "door");
            Assert.Equal(3, logs.GetOperationlogAllCount());
            Assert.Equal("pc", logs.GetOperationLogListAll().First().OpeartionComputer);
            // The full list is expected newest first by OperationTime.
            Assert.Equal(new[] { "2026-12-03 08:00:00", "2026-12-02 08:00:00", "2026-12-01 08:00:00" }, logs.GetOperationLogListAll().Select(l => l.OperationTime));
            // Page 2 at two rows per page is expected to hold only the oldest log.
            Assert.Equal(new[] { "2026-12-01 08:00:00" }, logs.GetOperationLogList(new Operationlog(), 2, 2).Select(l => l.OperationTime));
            // The two door rows collapse into one entry per distinct object.
            Assert.Equal(new[] { "card", "door" }, logs.GetOperationObject().Select(l => l.OperationObject));
            // DeleteAll reports the number of rows removed, not a bool.
            Assert.Equal(3, logs.DeleteAll());
            Assert.Equal(0, logs.GetOperationlogAllCount());
        }

        [Fact]
        public void OperationlogHelper_FiltersByUserObjectAndTime()
        {
            Log("admin", "2026-12-01 08:00:00", "door");
            Log("admin", "2026-12-02 08:00:00", "card");
            Log("guard", "2026-12-03 08:00:00", "door");
            // Characters 8 and 9 of the stored text are the two-digit day of the month.
            Func<System.Collections.Generic.IEnumerable<Operationlog>, string[]> times = l => l.Select(x => x.OperationTime.Substring(8, 2)).ToArray();

            // An object filter on its own narrows nothing, and the three logs come back in
            // ascending time order.
            Assert.Equal(new[] { "01", "02", "03" }, times(logs.CheckOperationlogList(new Operationlog { OperationObject = "card" }, 10, 1)));
            // The user name is matched as a pattern, so adm% finds both admin logs.
            Assert.Equal(new[] { "01", "02" }, times(logs.CheckOperationlogList(new Operationlog { UserName = "adm%" }, 10, 1)));
            // Combined with a user name, the object filter does apply, leaving admin's card log.
            Assert.Equal(new[] { "02" }, times(logs.CheckOperationlogList(new Operationlog { UserName = "admin", OperationObject = "card" }, 10, 1)));
            Assert.Equal(new[] { "02" }, times(logs.CheckOperationlogList(new Operationlog(), 1, 2)));

            // The 2 variant filters by object alone and picks the two door logs.
            Assert.Equal(new[] { "01", "03" }, times(logs.CheckOperationlogList2(new Operationlog { OperationObject = "door" }, 10, 1)));
            Assert.Equal(new[] { "01", "02", "03" }, times(logs.CheckOperationlogList2(new Operationlog(), 10, 1)));

            string from = "2026-12-02 00:00:00", to = "2026-12-03 23:59:59";
            // The window spans the second and third days, so the first log falls outside it.
            Assert.Equal(new[] { "02", "03" }, times(logs.CheckOperationlogListAddTime(new Operationlog(), 10, 1, from, to)));
            Assert.Equal(new[] { "03" }, times(logs.CheckOperationlogListAddTime(new Operationlog { UserName = "guard" }, 10, 1, from, to)));
            Assert.Empty(logs.CheckOperationlogListAddTime(new Operationlog { UserName = "guard", OperationObject = "card" }, 10, 1, from, to));
        }

        [Fact]
        public void QX_OprationMenuHelper_ReadsTopItemsChildrenAndAll()
        {
            // Rows 1 and 3 have ID equal to Pid and are the top items; rows 2 and 5 sit under 1,
            // and row 4 sits under 3.
            TestDb.Execute("insert into qx_oprationmenu (ID, Name, Pid) values (1, 'cards', 1), (2, 'issue', 1), (3, 'doors', 3), (4, 'open', 3), (5, 'lost', 1)");
            var menu = new QX_OprationMenuHelper();
            Assert.Equal(new[] { "cards", "doors" }, menu.GetList().Select(m => m.Name));
            // The children of 1 leave out row 1 itself, even though its Pid is also 1.
            Assert.Equal(new[] { 2, 5 }, menu.GetListByPId(new QX_OprationMenu { ID = 1, Pid = 1 }).Select(m => m.ID).OrderBy(i => i));
            Assert.Equal(5, menu.GetListWithoutWhere().Count());
            Assert.Equal(new[] { 1, 1, 1, 3, 3 }, menu.GetListOrderByPid().Select(m => m.Pid));
        }

        [Fact]
        public void QX_RoleOprationHelper_InsertReadUpdateAndDelete()
        {
            var helper = new QX_RoleOprationHelper();
            Assert.Equal(1, helper.Insert(new QX_RoleOpration { RoleId = 2, Opration = "1,2" }));
            var stored = helper.GetListByRoleId(2);
            Assert.Equal("1,2", stored.Opration);
            // The int overload returns one entity or null, whereas the entity overload returns a
            // sequence, which is empty after the delete.
            Assert.Null(helper.GetListByRoleId(3));
            stored.Opration = "1,2,5";
            Assert.True(helper.Update(stored));
            Assert.Equal("1,2,5", helper.GetListByRoleId(new QX_RoleOpration { RoleId = 2 }).Single().Opration);
            Assert.True(helper.Delete(stored));
            Assert.Empty(helper.GetListByRoleId(new QX_RoleOpration { RoleId = 2 }));
        }

        [Fact]
        public void QX_UserRolesHelper_InsertReadUpdateAndDelete()
        {
            var helper = new QX_UserRolesHelper();
            Assert.Equal(1, helper.Insert(new QX_UserRole { RoleName = "guard", RileDes = "door staff" }));
            helper.Insert(new QX_UserRole { RoleName = "admin", RileDes = "all" });
            var guard = helper.GetModelByName(new QX_UserRole { RoleName = "guard", RileDes = "door staff" });
            Assert.Equal("guard", helper.GetModelById(guard.ID).RoleName);
            guard.RileDes = "night";
            Assert.True(helper.Update(guard));
            // Only RileDes changed, yet the old name-and-description pair no longer matches, so
            // the lookup uses the description too.
            Assert.Null(helper.GetModelByName(new QX_UserRole { RoleName = "guard", RileDes = "door staff" }));
            Assert.True(helper.Delete(guard));
            Assert.Equal(new[] { "admin" }, helper.GetList().Select(r => r.RoleName));
        }

        [Fact]
        public void UserInfoHelper_InsertLoginUpdatesRolesAndDelete()
        {
            var roles = new QX_UserRolesHelper();
            roles.Insert(new QX_UserRole { RoleName = "admin", RileDes = "all" });
            int role = roles.GetList().Single().ID;
            var helper = new UserInfoHelper();
            // Eleven users are inserted; only user0 has the admin role, and the rest have RoleId
            // 0.
            for (int i = 0; i < 11; i++)
                Assert.Equal(1, helper.Insert(new UserInfo { UserName = "user" + i, UserPassword = "pw", LoginState = "2", RoleId = i == 0 ? role.ToString() : "0" }));
            // GetListUser is expected to yield ten of the eleven rows.
            Assert.Equal(10, helper.GetListUser().Count());
            var user = helper.Login(new UserInfo { UserName = "user0", UserPassword = "pw" }).Single();
            Assert.Empty(helper.Login(new UserInfo { UserName = "user0", UserPassword = "bad" }));
            Assert.Equal("user0", helper.GetModel(user.Id).UserName);
            Assert.Equal(user.Id, helper.GetModelByRoleId(role).Id);
            // Any of the ten role-0 users satisfies this lookup, so only RoleId is checked.
            Assert.Equal("0", helper.GetModelByRoleId(0).RoleId);
            Assert.Equal("admin", helper.GetList().Single(u => u.Id == user.Id).RoleName);

            user.UserPassword = "new";
            // UpdatePassword, Update and UpdatebyLogin each write their own fields and return 1
            // for the single changed row.
            Assert.Equal(1, helper.UpdatePassword(user));
            Assert.Single(helper.Login(new UserInfo { UserName = "user0", UserPassword = "new" }));
            user.UserName = "root";
            user.RoleId = "0";
            Assert.Equal(1, helper.Update(user));
            user.LoginState = "1";
            Assert.Equal(1, helper.UpdatebyLogin(user));
            var stored = helper.GetModel(user.Id);
            Assert.Equal(new[] { "root", "0", "1" }, new[] { stored.UserName, stored.RoleId, stored.LoginState });
            Assert.Equal(1, helper.Delete(user));
            Assert.Null(helper.GetModel(user.Id));
        }
    }
}
