/*
 * Checks BaseHelper's connection helpers against a live MySQL-compatible database named acs and a
 * temporary SQLite file. SQLiteOpener is a nested subclass that reaches OpenSQLiteConnection as an
 * inherited static member and exposes it through a public wrapper. The tests expect OpenConnection
 * to land in the acs database, OpenSQLiteConnection to open and create a file and give null for an
 * empty path, and CheckDMSConnector to be true while the server answers.
 */
using System;
using System.Data;
using System.IO;
using Dal;
using Dapper;
using Xunit;

namespace BackEnd.Tests.Dal
{
    public class BaseHelperTests
    {
        private class SQLiteOpener : BaseHelper
        {
            public static IDbConnection Open(string file) => OpenSQLiteConnection(file);
        }

        [Fact]
        public void OpenConnection_DecodesTheSettingAndReachesTheServer()
        {
            using (var conn = BaseHelper.OpenConnection())
            {
                Assert.Equal("acs", conn.ExecuteScalar<string>("select database()"));
            }
        }

        [Fact]
        public void OpenSQLiteConnection_OpensTheFile_AndAnEmptyPathGivesNull()
        {
            string file = TestDb.TempFile(".db");
            using (var conn = SQLiteOpener.Open(file))
            {
                Assert.Equal(ConnectionState.Open, conn.State);
                conn.Execute("create table t (x int)");
            }
            Assert.True(File.Exists(file));
            Assert.Null(SQLiteOpener.Open(""));
            File.Delete(file);
        }

        [Fact]
        public void CheckDMSConnector_TrueWhenTheServerAnswers_FalseWhenItRefuses()
        {
            Assert.True(BaseHelper.CheckDMSConnector());
            Assert.Equal(false, TestDb.WithAppSetting("connectionstring", "Server=127.0.0.1;Port=33399;Database=acs;Uid=acs;Pwd=acs_pw_2026;SslMode=Disabled",
                () => AppDomain.CurrentDomain.SetData("result", BaseHelper.CheckDMSConnector())));
        }
    }
}
