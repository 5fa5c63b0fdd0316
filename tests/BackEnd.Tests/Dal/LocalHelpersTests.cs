/*
 * Checks the helpers that read the SQLite file from LocalDb.Create, which each test gets fresh
 * through the field initializer; the expected values are traced from the rows LocalDb inserts.
 */
using System.Linq;
using Dal;
using Xunit;

namespace BackEnd.Tests.Dal
{
    /// <summary>The helpers' reads of the local configuration database.</summary>
    public class LocalHelpersTests
    {
        private readonly string file = LocalDb.Create();

        [Fact]
        public void AccessControllerHelper_GetList_ReadsTheArtRowsOfTheDeviceType()
        {
            // Of the three ART rows, only the two with fc 155 are expected, in insert order.
            var controllers = new AccessControllerHelper(file).GetList(155).ToList();
            Assert.Equal(new[] { "gate-1", "gate-2" }, controllers.Select(c => c.na));
            Assert.Equal(new[] { 8000, 8001 }, controllers.Select(c => c.port));
            Assert.Equal("pw2", controllers[1].pwd);
        }

        [Fact]
        public void ControllerInfoExHelper_ReadsNamesPiRowsAndRoomAddresses()
        {
            var helper = new ControllerInfoExHelper(file);
            // The names are the fc 155 ART rows without the fc 154 screen row, and the PI read
            // returns its five length rows.
            Assert.Equal(new[] { "gate-1", "gate-2" }, helper.GetListControllerInfoFromLocal());
            var pi = helper.GetListIPFromLocal().ToList();
            Assert.Equal(5, pi.Count);
            Assert.Equal("3", pi.Single(p => p.key == "vde_bbb_len").value);
            // Only the address paired with room uc 1001 is expected, although DEVICE_LIST has
            // three rows.
            var room = Assert.Single(helper.GetListIMX6IPFromLocal());
            Assert.Equal("192.0.2.5", room.IP);
            Assert.Equal("192.0.2.1", room.Gateway);
            Assert.Equal("255.255.255.0", room.Sub_mask);
        }

        [Fact]
        public void DeviceInfoHelper_GetList_TrimsTheCodePartsAndBuildsTheIds()
        {
            var devices = new DeviceInfoHelper(file).GetList().OrderBy(d => d.UC).ToList();
            Assert.Equal(new[] { "1001", "1002" }, devices.Select(d => d.UC));
            var first = devices[0];
            // The id joins community 12 from 0012, then DD 01, BBB 002, RR 03, FF 04 and II 05,
            // each cut to its PI width (2, 3, 2, 2, 2), then nn 1; room 1003, fc 157, is left out.
            Assert.Equal("12010020304051", first.DeviceInfosId);
            Assert.Equal("12", first.communityId);
            Assert.Equal(new[] { "01", "002", "03", "04", "05" }, new[] { first.DD, first.BBB, first.RR, first.FF, first.II });
            Assert.Equal("192.0.2.5", first.IPAddress);
            Assert.Equal("155", first.FC);
            Assert.Equal(1, first.IsUse);
            Assert.Equal("", first.MAC);
            Assert.Equal("12110121314152", devices[1].DeviceInfosId);
        }

        [Fact]
        public void RoomInfoHelper_GetListRoomInfoFromLocal_ReadsNrtRoomsOfFc154WithPiLengths()
        {
            // Only NRT row 2001, the fc 154 one, is expected, with its parts cut to the PI widths.
            var room = Assert.Single(new RoomInfoHelper(file).GetListRoomInfoFromLocal());
            Assert.Equal(2001, room.UC);
            Assert.Equal(new[] { "01", "002", "03", "04", "05" }, new[] { room.DD, room.BBB, room.RR, room.FF, room.II });
        }
    }
}
