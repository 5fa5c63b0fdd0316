/*
 * Tests the room, device, setting, time-group and id utility helpers on the shared MariaDB
 * database, emptying their tables before each test. Rooms are built through Room, which defaults
 * RR, FF and II to 03, 04 and 05. The device test reads devices from a LocalDb SQLite file and
 * stores them in the server table. It also maps a CardUserInfoId to its acuserinfos key.
 */
using System.Collections.Generic;
using System.Linq;
using Dal;
using EntityModel;
using Xunit;

namespace BackEnd.Tests.Dal
{
    /// <summary>RoomInfoHelper, DeviceInfoHelper, SystemSettingHelper, TimeGroupHelper and DBUtilsHelper on MariaDB.</summary>
    public class RoomDeviceSettingTests
    {
        public RoomDeviceSettingTests()
        {
            TestDb.Clear("roominfos", "deviceinfos", "acuserinfos", "systemsettings", "timegroups");
        }

        private static RoomInfo Room(int uc, string dd, string bbb, string rr = "03", string ff = "04", string ii = "05") =>
            new RoomInfo { UC = uc, DD = dd, BBB = bbb, RR = rr, FF = ff, II = ii };

        [Fact]
        public void RoomInfoHelper_InsertReadUpdateAndDelete()
        {
            var helper = new RoomInfoHelper();
            // The list insert returns the number of rows written, while ExecuteTransaction reports
            // success as a bool.
            Assert.Equal(2, helper.Insert(new List<RoomInfo> { Room(1001, "01", "002"), Room(1002, "01", "003") }));
            Assert.True(helper.ExecuteTransaction(new List<RoomInfo> { Room(1003, "02", "002") }));
            // UCs come back as strings, although RoomInfo.UC is an int.
            Assert.Equal(new[] { "1001", "1002", "1003" }, helper.GetListRoomInfoUC().OrderBy(u => u));
            var room = helper.GetModelbyUC("1002");
            Assert.Equal("003", room.BBB);
            Assert.Equal(1002, helper.GetModel(room.Id).UC);
            Assert.Null(helper.GetModel(room.Id + 100));

            room.BBB = "009";
            Assert.True(helper.Update(room));
            Assert.Equal("009", helper.GetModelbyUC("1002").BBB);
            Assert.True(helper.Delete(room));
            // One of the three rooms is deleted, leaving two.
            Assert.Equal(2, helper.GetListRoomInfoFromServer().Count());
            helper.DeleteAll();
            Assert.Empty(helper.GetListRoomInfoFromServer());
        }

        [Fact]
        public void RoomInfoHelper_GetRoomList_FiltersByTheCodeParts()
        {
            var helper = new RoomInfoHelper();
            // Room 1 is 01/002/03/04/05, room 2 is 01/003/04/04/05 and room 3 is 02/002/03/05/06.
            helper.Insert(new List<RoomInfo> { Room(1, "01", "002", "03"), Room(2, "01", "003", "04"), Room(3, "02", "002", "03", "05", "06") });
            System.Func<RoomInfo, int[]> query = m => helper.GetRoomList(m).Select(r => r.UC).OrderBy(u => u).ToArray();
            // Empty parts and UC 0 act as no filter, so all three rooms match.
            var none = Room(0, "", "", "", "", "");
            Assert.Equal(new[] { 1, 2, 3 }, query(none));
            Assert.Equal(new[] { 1, 2 }, query(Room(0, "01", "", "", "", "")));
            Assert.Equal(new[] { 2 }, query(Room(0, "01", "003", "", "", "")));
            Assert.Equal(new[] { 1 }, query(Room(0, "01", "", "03", "04", "05")));
            // Filters combine: room 1 fits the parts but not UC 2, and room 2 fits the UC but has
            // BBB 003.
            Assert.Empty(query(Room(2, "01", "002", "", "", "")));
            Assert.Equal(new[] { 1, 3 }, query(Room(0, "", "002", "", "", "")));
            Assert.Equal(new[] { 3 }, query(Room(0, "", "002", "03", "05", "06")));
            Assert.Equal(new[] { 1 }, query(Room(1, "", "002", "", "", "")));
            Assert.Equal(new[] { 2 }, query(Room(2, "", "", "", "", "")));
            // RR 03 alone fits rooms 1 and 3, and II 06 narrows the result to room 3.
            Assert.Equal(new[] { 3 }, query(Room(0, "", "", "03", "", "06")));
            Assert.Equal(new[] { 1 }, query(Room(1, "", "", "03", "04", "")));
        }

        [Fact]
        public void DeviceInfoHelper_StoresTheLocalDevicesAndLooksThemUp()
        {
            var helper = new DeviceInfoHelper(LocalDb.Create());
            // GetList reads local devices 1001 and 1002, and Insert stores both, returning 2.
            Assert.Equal(2, helper.Insert(helper.GetList()));
            // Only 1002, the fc 154 room, is expected from GetIUList.
            Assert.Equal(new[] { "1002" }, helper.GetIUList().Select(d => d.UC));
            Assert.Equal("12010020304051", helper.GetIdByUC("1001"));
            Assert.Null(helper.GetIdByUC("9999"));

            new AcUserInfoHelper().Insert(new AcUserInfo { CardUserName = "Li", CardUserInfoId = 77 });
            // The lookup maps CardUserInfoId 77 to that row's key, and an unknown id gives 0.
            Assert.Equal(TestDb.Scalar<int>("select CardUserInfosId from acuserinfos"), helper.GetIdByUserId(77));
            Assert.Equal(0, helper.GetIdByUserId(78));

            // DeleteByUC returns the affected rows, so repeating it gives 0; Delete by
            // DeviceInfosId returns a bool, false once the row is gone.
            Assert.Equal(1, helper.DeleteByUC("1001"));
            Assert.Equal(0, helper.DeleteByUC("1001"));
            Assert.True(helper.Delete(new DeviceInfo { DeviceInfosId = "12110121314152" }));
            Assert.False(helper.Delete(new DeviceInfo { DeviceInfosId = "12110121314152" }));
            helper.Insert(helper.GetList());
            helper.DeleteAll();
            Assert.Equal(0, TestDb.Scalar<int>("select count(*) from deviceinfos"));
        }

        [Fact]
        public void SystemSettingHelper_ListsChangedItemsFindsByNameAndUpdates()
        {
            // ServerPort has IsChanged 0 and Language has IsChanged 1.
            TestDb.Execute("insert into systemsettings (Id, SetName, SetContent, IsChanged) values ('1', 'ServerPort', '9951', 0), ('2', 'Language', 'cn', 1)");
            var helper = new SystemSettingHelper();
            Assert.Equal(2, helper.GetList().Count());
            // GetListChangedItem is expected to return the IsChanged 0 row, and
            // GetListNoChangedItem the IsChanged 1 row.
            Assert.Equal(new[] { "ServerPort" }, helper.GetListChangedItem().Select(s => s.SetName));
            Assert.Equal(new[] { "Language" }, helper.GetListNoChangedItem().Select(s => s.SetName));
            // The fragment Port finds ServerPort, so the lookup matches part of SetName.
            var port = helper.GetModel("Port");
            Assert.Equal("9951", port.SetContent);
            Assert.Null(helper.GetModel("Missing"));
            port.SetContent = "9981";
            port.IsChanged = 1;
            Assert.True(helper.Update(port));
            Assert.Equal("9981", helper.GetModel("ServerPort").SetContent);
            // Once IsChanged is set to 1, no row has 0, so this list is empty.
            Assert.Empty(helper.GetListChangedItem());
        }

        [Fact]
        public void TimeGroupHelper_InsertGetUpdateDeleteAndDeleteAll()
        {
            var helper = new TimeGroupHelper();
            helper.Insert(new TimeGroup { GroupId = 2, GroupName = "day", StartTime = "08:00", EndTime = "18:00", Monday = 1, Friday = 1 });
            helper.Insert(new TimeGroup { GroupId = 3, GroupName = "night", StartTime = "18:00", EndTime = "23:00" });
            var day = helper.GetList().Single(g => g.GroupId == 2);
            Assert.Equal(1, day.Friday);
            Assert.Equal("day", helper.GetModel(new TimeGroup { GroupId = 2 }).GroupName);
            Assert.Null(helper.GetModel(new TimeGroup { GroupId = 1 }));

            day.EndTime = "17:00";
            Assert.True(helper.Update(day));
            Assert.Equal("17:00", helper.GetList().Single(g => g.GroupId == 2).EndTime);
            Assert.True(helper.Delete(new TimeGroup { GroupId = 2 }));
            // A second delete of the same GroupId removes nothing and returns false.
            Assert.False(helper.Delete(new TimeGroup { GroupId = 2 }));
            helper.DeleteAll();
            Assert.Empty(helper.GetList());
        }

        [Fact]
        public void DBUtilsHelper_GivesTheNextIdAndTheCount()
        {
            var utils = new DBUtilsHelper();
            // On an empty table, GetMaxId gives 1 and the count gives 0, both as text in Id.
            Assert.Equal("1", utils.GetMaxId("UC", "roominfos").Id);
            Assert.Equal("0", utils.GetAllCount("UC", "roominfos").Id);
            new RoomInfoHelper().Insert(new List<RoomInfo> { Room(41, "01", "002"), Room(7, "01", "003") });
            // With UCs 41 and 7 stored, the result is the maximum plus one, 42, regardless of
            // insert order.
            Assert.Equal("42", utils.GetMaxId("UC", "roominfos").Id);
            Assert.Equal("2", utils.GetAllCount("UC", "roominfos").Id);
        }
    }
}
