/*
 * Exercises the controller and door helpers against the shared database, clearing controllerinfos
 * and doorinfos before each test. Controller inserts a controller with fixed network and serial
 * settings and reads its generated Id back by SN, while Door inserts a door with an explicit Id,
 * controller and door number. The tests pin updates, LIKE filters in which an empty string or zero
 * means no filter, paging, the join from doors to controllers, deletes that take a controller's
 * doors with it, and GetListFreeDoorId's result and its release of connections.
 */
using System;
using System.Linq;
using Dal;
using EntityModel;
using Xunit;

namespace BackEnd.Tests.Dal
{
    /// <summary>ControllerInfoHelper, ControllerInfoExHelper (MariaDB) and DoorInfoHelper.</summary>
    public class ControllerAndDoorTests
    {
        private readonly ControllerInfoHelper controllers = new ControllerInfoHelper();
        private readonly DoorInfoHelper doors = new DoorInfoHelper();

        public ControllerAndDoorTests()
        {
            TestDb.Clear("controllerinfos", "doorinfos");
        }

        private int Controller(string sn, string ip, string types = "IMX6")
        {
            controllers.Insert(new ControllerInfo { SN = sn, IPAddress = ip, Gateway = "192.0.2.1", SubnetMask = "255.255.255.0", MACAddress = "00:00:00:00:00:01", COMX = "COM1", RS485Address = "1", BaudRate = "9600", ControllerTypes = types });
            // Insert's result is not used; the new Id is read back by SN, so every controller in a
            // test needs its own serial.
            return TestDb.Scalar<int>("select Id from controllerinfos where SN=@sn", new { sn });
        }

        private void Door(int id, int controllerId, short doorId, string place) =>
            doors.Insert(new DoorInfo { Id = id, ControllerId = controllerId, DoorId = doorId, DoorPlace = place, ThreateningCode = "", ReaderPlace = "" });

        [Fact]
        public void ControllerInfoHelper_InsertGetUpdateListCountAndPages()
        {
            int a = Controller("SN-A", "192.0.2.10"), b = Controller("SN-B", "192.0.2.11"), c = Controller("SN-C", "192.0.2.12");
            var first = controllers.GetModel(a);
            Assert.Equal("192.0.2.10", first.IPAddress);
            Assert.Equal("9600", first.BaudRate);

            first.ControllerName = "Front";
            first.ControllerPlace = "Gate";
            // Update is expected to store the name and place and UpdateController the address and
            // SN; the read-back below checks that each call left the other's fields alone.
            Assert.Equal(1, controllers.Update(first));
            first.IPAddress = "192.0.2.20";
            first.SN = "SN-A2";
            Assert.Equal(1, controllers.UpdateController(first));
            var stored = controllers.GetModel(a);
            Assert.Equal(new[] { "Front", "Gate", "192.0.2.20", "SN-A2" }, new[] { stored.ControllerName, stored.ControllerPlace, stored.IPAddress, stored.SN });

            Assert.Equal(new[] { c, b, a }, controllers.GetList("order by Id desc").Select(x => x.Id));
            Assert.Equal(3, controllers.GetControllerInfoAllCount());
            // With page size 2, page 2 of the controllers in ascending Id order holds only c.
            Assert.Equal(new[] { c }, controllers.GetControllerInfoList(new ControllerInfo(), 2, 2).Select(x => x.Id));
        }

        [Fact]
        public void ControllerInfoHelper_GetControllerInfoQuery_FiltersByNameTypeAndAddress()
        {
            int a = Controller("A", "192.0.2.10", "IMX6"), b = Controller("B", "192.0.2.11", "RS485"), c = Controller("C", "198.51.100.1", "IMX6");
            // These updates pass only Id, name and types, yet the address filters below still find
            // a and b, so Update is expected to leave IPAddress untouched.
            controllers.Update(new ControllerInfo { Id = a, ControllerName = "North", ControllerTypes = "IMX6" });
            controllers.Update(new ControllerInfo { Id = b, ControllerName = "North annex", ControllerTypes = "RS485" });
            Func<string, string, string, int[]> query = (name, types, ip) =>
                controllers.GetControllerInfoQuery(new ControllerInfo { ControllerName = name, ControllerTypes = types, IPAddress = ip }).Select(x => x.Id).OrderBy(i => i).ToArray();
            Assert.Equal(new[] { a, b, c }, query("", "", ""));
            Assert.Equal(new[] { a, b }, query("North%", "", ""));
            Assert.Equal(new[] { a }, query("North%", "IMX%", ""));
            Assert.Equal(new[] { b }, query("North%", "", "%.11"));
            // Types are LIKE patterns too: "IMX6" matches exactly and "IMX%" by prefix, just as
            // "%.11" picks b by the end of its address.
            Assert.Equal(new[] { a, c }, query("", "IMX6", ""));
            Assert.Equal(new[] { c }, query("", "IMX6", "198.%"));
            Assert.Equal(new[] { a, b }, query("", "", "192.0.2.%"));
        }

        [Fact]
        public void ControllerInfoHelper_GetIPAddress_GivesTheControllersOfTheDoors()
        {
            int a = Controller("A", "192.0.2.10"), b = Controller("B", "192.0.2.11");
            Door(1, a, 1, "in");
            Door(2, a, 2, "out");
            Door(3, b, 1, "in");
            // GetIPAddress takes a comma-separated list of door Ids and gives one row per
            // controller behind them: doors 1 and 2 both sit on a, so one address comes back.
            Assert.Equal(new[] { "192.0.2.10" }, controllers.GetIPAddress("1,2").Select(x => x.IPAddress));
            Assert.Equal(new[] { "192.0.2.10", "192.0.2.11" }, controllers.GetIPAddress("2,3").Select(x => x.IPAddress).OrderBy(x => x));
            // The rows carry the controller's other columns too, such as COMX.
            Assert.Equal("COM1", controllers.GetIPAddress("3").Single().COMX);
        }

        [Fact]
        public void ControllerInfoHelper_DeletesControllersWithTheirDoors()
        {
            int a = Controller("A", "192.0.2.10"), b = Controller("B", "192.0.2.11"), c = Controller("C", "192.0.2.12"), d = Controller("D", "192.0.2.13");
            Door(1, a, 1, "in");
            Door(2, b, 1, "in");
            Door(3, c, 1, "in");
            Door(4, d, 1, "in");
            Assert.True(controllers.Delete(new ControllerInfo { Id = a }));
            // DeleteMutil accepts any objects with an Id property, here anonymous ones, and
            // returns the number of controllers removed; their doors go as well, leaving only door
            // 3 of controller c.
            Assert.Equal(2, controllers.DeleteMutil(new[] { new { Id = b }, new { Id = d } }));
            Assert.Equal(new[] { c }, controllers.GetList("").Select(x => x.Id));
            Assert.Equal(new[] { 3 }, doors.GetList().Select(door => door.Id));
            Assert.True(controllers.DeleteAll());
            Assert.Empty(controllers.GetList(""));
        }

        [Fact]
        public void ControllerInfoExHelper_GetList_GivesEachDoorWithItsController()
        {
            int a = Controller("A", "192.0.2.10");
            controllers.Update(new ControllerInfo { Id = a, ControllerName = "Front", ControllerPlace = "Gate" });
            Door(1, a, 1, "in");
            // Controller 999 does not exist, yet the door still comes back with null controller
            // fields, so GetList is expected to outer-join doors to controllers.
            Door(2, 999, 2, "orphan");
            var rows = new ControllerInfoExHelper().GetList().OrderBy(r => r.DoorPlace).ToList();
            Assert.Equal(new[] { "in", "orphan" }, rows.Select(r => r.DoorPlace));
            Assert.Equal("Front", rows[0].ControllerName);
            Assert.Equal("192.0.2.10", rows[0].IPAddress);
            Assert.Null(rows[1].IPAddress);
        }

        [Fact]
        public void DoorInfoHelper_InsertGetUpdateListPagesAndDeletes()
        {
            Door(1, 5, 1, "East");
            Door(2, 5, 2, "West");
            Door(4, 6, 1, "North");
            var east = doors.GetModel(new DoorInfo { Id = 1 });
            Assert.Equal("East", east.DoorPlace);
            Assert.Equal((short)1, east.DoorId);

            east.DelayTime = 9;
            east.OpenPassword = "1234";
            Assert.True(doors.Update(east));
            Assert.Equal("1234", doors.GetModel(east).OpenPassword);
            // UpdateDoorPlaceByID matches on DoorId, the door's number on its controller, not on
            // Id, so it renames doors 1 and 4, both number 1, and returns 2.
            Assert.Equal(2, doors.UpdateDoorPlaceByID(new { DoorPlace = "Any", DoorId = 1 }));
            Assert.Equal(new[] { "Any", "West", "Any" }, doors.GetList().OrderBy(d => d.Id).Select(d => d.DoorPlace));

            // GetListByCid and GetModelByCid both return every door of the given controller: 5 has
            // doors 1 and 2, and 6 has door 4.
            Assert.Equal(new[] { 1, 2 }, doors.GetListByCid(new DoorInfo { ControllerId = 5 }).Select(d => d.Id));
            Assert.Equal(new[] { 4 }, doors.GetModelByCid(new DoorInfo { ControllerId = 6 }).Select(d => d.Id));
            // Page size 2, page 2 holds the third door by Id, which is 4.
            Assert.Equal(new[] { 4 }, doors.GetDoorList(new DoorInfo(), 2, 2).Select(d => d.Id));
            const string connections = "select count(*) from information_schema.processlist";
            long open = TestDb.Scalar<long>(connections);
            // Twenty calls must leave the server with no more connections than before, so
            // GetListFreeDoorId is expected to close each connection it opens.
            for (int i = 0; i < 20; i++) doors.GetListFreeDoorId();
            Assert.InRange(TestDb.Scalar<long>(connections), 0, open);
            // With doors 1, 2 and 4 stored, the only free Id is the gap 3, returned as a long.
            Assert.Equal(new long[] { 3 }, doors.GetListFreeDoorId());

            Assert.True(doors.Delete(new DoorInfo { Id = 4 }));
            // DeleteByControllerId returns the number of doors removed, 2 for controller 5.
            Assert.Equal(2, doors.DeleteByControllerId(new DoorInfo { ControllerId = 5 }));
            Door(7, 8, 1, "South");
            doors.DeleteAll();
            Assert.Empty(doors.GetList());
            // An empty table has no gaps, so no free Id comes back either.
            Assert.Empty(doors.GetListFreeDoorId());
        }

        [Fact]
        public void DoorInfoHelper_GetDoorListForQuery_FiltersByIdControllerAndPlace()
        {
            Door(1, 5, 1, "East gate");
            Door(2, 5, 2, "West gate");
            Door(3, 6, 1, "East hall");
            // The results are not re-sorted here, so GetDoorListForQuery is expected to return
            // doors in ascending Id.
            Func<int, int, string, int[]> query = (id, controllerId, place) =>
                doors.GetDoorListForQuery(new DoorInfo { Id = id, ControllerId = controllerId, DoorPlace = place }).Select(d => d.Id).ToArray();
            Assert.Equal(new[] { 1, 2, 3 }, query(0, 0, ""));
            Assert.Equal(new[] { 2 }, query(2, 0, ""));
            // Door 2 belongs to controller 5, so asking for it under controller 6 gives nothing:
            // the filters combine with AND.
            Assert.Empty(query(2, 6, ""));
            Assert.Equal(new[] { 1 }, query(1, 5, "East%"));
            Assert.Equal(new[] { 1, 2 }, query(0, 5, ""));
            Assert.Equal(new[] { 2 }, query(0, 5, "West%"));
            Assert.Equal(new[] { 1, 3 }, query(0, 0, "East%"));
        }
    }
}
