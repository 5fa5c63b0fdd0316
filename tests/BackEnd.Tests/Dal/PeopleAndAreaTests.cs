/*
 * Tests the card-user helper, whose rows carry a key, CardUserInfosId, and a separate
 * CardUserInfoId, together with the area helper keyed by AreaId. The constructor empties both
 * tables first.
 */
using System.Linq;
using Dal;
using EntityModel;
using Xunit;

namespace BackEnd.Tests.Dal
{
    /// <summary>AcUserInfoHelper and AccessAreaHelper.</summary>
    public class PeopleAndAreaTests
    {
        public PeopleAndAreaTests()
        {
            TestDb.Clear("acuserinfos", "accessareas");
        }

        [Fact]
        public void AcUserInfoHelper_InsertListUpdateUpdateExAndDeletes()
        {
            var helper = new AcUserInfoHelper();
            var user = new AcUserInfo { CardUserName = "Li Lei", DeviceInfosId = "D1", CardUserInfoId = 7, Age = 20 };
            int id = helper.Insert(user);
            // Insert returns the new key and also stores it in CardUserInfosId.
            Assert.Equal(id, user.CardUserInfosId);
            helper.Insert(new AcUserInfo { CardUserName = "Han Meimei", CardUserInfoId = 8 });

            user.PhoneNumber = "555-0100";
            Assert.True(helper.Update(user));
            user.CardUserName = "Li";
            user.DeviceInfosId = "D2";
            user.CardUserInfoId = 99;
            // updateEx rewrites the name and DeviceInfosId but leaves CardUserInfoId at 7, and it
            // keeps the phone number that Update wrote.
            Assert.Equal(1, helper.updateEx(user));
            var stored = helper.GetList().Single(u => u.CardUserInfosId == id);
            Assert.Equal(new[] { "Li", "D2", "555-0100" }, new[] { stored.CardUserName, stored.DeviceInfosId, stored.PhoneNumber });
            Assert.Equal(7, stored.CardUserInfoId);

            // This delete matches CardUserInfoId, not the key, and returns 0 once the row is gone.
            Assert.Equal(1, helper.DeleteByCardUserId(8));
            Assert.Equal(0, helper.DeleteByCardUserId(8));
            Assert.Equal(new[] { id }, helper.GetList().Select(u => u.CardUserInfosId));
            Assert.True(helper.DeleteAll());
            Assert.Empty(helper.GetList());
        }

        [Fact]
        public void AccessAreaHelper_InsertGetUpdateListAndDelete()
        {
            var helper = new AccessAreaHelper();
            // Insert returns the affected row count; AreaId is the key that GetModel, Update and
            // Delete match on.
            Assert.Equal(1, helper.Insert(new AccessArea { AreaId = 3, AreaName = "Lobby", Remark = "ground" }));
            helper.Insert(new AccessArea { AreaId = 4, AreaName = "Roof" });
            Assert.Equal("Lobby", helper.GetModel(new AccessArea { AreaId = 3 }).AreaName);
            Assert.Null(helper.GetModel(new AccessArea { AreaId = 5 }));

            Assert.Equal(1, helper.Update(new AccessArea { AreaId = 3, AreaName = "Hall", Remark = "first" }));
            var hall = helper.GetModel(new AccessArea { AreaId = 3 });
            Assert.Equal(new[] { "Hall", "first" }, new[] { hall.AreaName, hall.Remark });

            Assert.Equal(1, helper.Delete(new AccessArea { AreaId = 4 }));
            // AreaId is a nullable ushort, hence the expected array type.
            Assert.Equal(new ushort?[] { 3 }, helper.GetList().Select(a => a.AreaId));
        }
    }
}
