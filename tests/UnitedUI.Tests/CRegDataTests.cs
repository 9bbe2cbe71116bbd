/*
 * Checks the register map through its public members: counts and bit locks by login, loading hex
 * dumps into values, the write, read and save strings built from them, and the error-log entries
 * left by bad dumps. Each test sets the static login and then makes its own map.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// Define.T_LoginID is static and read by every map, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UnitedUI.Tests
{
    public class CRegDataTests
    {
        private static CRegData NewMap(Define.LOGIN_ID login)
        {
            Define.T_LoginID = login;
            return new CRegData();
        }

        /// <summary>
        /// Runs the action and returns what it appended to the error log beside the program.
        /// </summary>
        private static string ErrorLogAdded(Action action)
        {
            string sFile = Path.Combine(Application.StartupPath, "Log", "ErrorLog.txt");
            // The file's length before the action is the offset to read from, and a missing file
            // counts as zero. The file is opened only after the action, so the action must have
            // written to it.
            long lStart = File.Exists(sFile) ? new FileInfo(sFile).Length : 0;
            action();
            using (FileStream fs = new FileStream(sFile, FileMode.Open, FileAccess.Read))
            {
                fs.Seek(lStart, SeekOrigin.Begin);
                return new StreamReader(fs).ReadToEnd();
            }
        }

        [Fact]
        public void NewMapHoldsEveryRegisterAndLocksUnnamedBitsOutsideAdmin()
        {
            CRegData user = NewMap(Define.LOGIN_ID.User);
            Assert.Equal(89, user.RegCnt);
            Assert.Equal(89, user.GetDisRegCnt());
            Assert.All(user.Datas.Values, r => Assert.Equal("00", r.Value));
            Assert.True(user.CheckContainsKey("4A"));
            Assert.False(user.CheckContainsKey("2A"));
            // BitEn runs from bit 7 down to bit 0, so under User bits 7, 3 and 2 of register 59
            // are locked; under Admin none are.
            Assert.Equal(new[] { false, true, true, true, false, false, true, true }, user.GetData("59").BitEn);
            Assert.DoesNotContain(true, user.GetData("61").BitEn);
            Assert.DoesNotContain(false, NewMap(Define.LOGIN_ID.Admin).GetData("59").BitEn);
        }

        [Fact]
        public void GetDataTellsNullPlaceholderAndStoredRegisterApart()
        {
            CRegData map = NewMap(Define.LOGIN_ID.User);
            Assert.Null(map.GetData(null));
            Assert.Null(map.GetData(""));
            // An address not in the map gives a placeholder register with Addr "" rather than
            // null, and it is not added; only null or empty input gives null.
            Assert.Equal("", map.GetData("2A").Addr);
            Assert.False(map.CheckContainsKey("2A"));
            Assert.Same(map.Datas["05"], map.GetData("05"));
        }

        [Fact]
        public void DumpGoesIntoWriteReadAndSaveStrings()
        {
            CRegData map = NewMap(Define.LOGIN_ID.User);
            map.SetVals(2, "0112053C");
            Assert.Equal("12", map.GetData("01").Value);
            Assert.Equal("3C", map.GetData("05").Value);

            string sWrite = map.GetWriteStr(false);
            Assert.StartsWith("56", sWrite);
            string sPairs = sWrite.Substring(2);
            // The write string is a count byte followed by four hex characters per register. Here
            // 56 hex is 86: the 89 registers minus 00, 61 and 7F, which are left out. The rest
            // appear in the map's key order.
            Assert.Equal(map.Datas.Keys.Except(new[] { "00", "61", "7F" }),
                Enumerable.Range(0, sPairs.Length / 4).Select(i => sPairs.Substring(i * 4, 2)));
            Assert.Contains("053C", sPairs);
            // Writing all registers starts with 59 hex, which is 89, followed by exactly the save
            // string, so the save string is address-value pairs with no count.
            Assert.Equal("59" + map.GetFileSaveStr(), map.GetWriteStr(true));

            string sRead = map.GetReadStr();
            Assert.StartsWith("5900010506", sRead);
            // The read string holds addresses only: two characters for the count and two for each
            // of the 89 registers.
            Assert.Equal(2 + 89 * 2, sRead.Length);

            CRegData copy = NewMap(Define.LOGIN_ID.User);
            copy.SetVals(89, map.GetFileSaveStr());
            Assert.Equal("3C", copy.GetData("05").Value);
            Assert.Equal(map.GetFileSaveStr(), copy.GetFileSaveStr());
        }

        [Fact]
        public void AdminDumpAddsAndCountsUnknownRegister()
        {
            CRegData map = NewMap(Define.LOGIN_ID.Admin);
            map.SetVals(3, "0112053C2A44");
            Assert.Equal("44", map.GetData("2A").Value);
            Assert.Equal(90, map.RegCnt);
            // Under Admin an unknown address in a dump is added, so the count becomes 90, which is
            // 5A hex, and the new address comes last.
            Assert.StartsWith("5A", map.GetReadStr());
            Assert.EndsWith("2A", map.GetReadStr());
        }

        [Fact]
        public void ShortDumpKeepsWhatItHoldsAndIsLogged()
        {
            CRegData map = NewMap(Define.LOGIN_ID.User);
            // Two pairs are claimed but only one is given. The first pair is kept, and the overrun
            // is logged rather than thrown, with a timestamp and the call's arguments.
            string sLog = ErrorLogAdded(() => map.SetVals(2, "0112"));
            Assert.Equal("12", map.GetData("01").Value);
            Assert.Matches(@"(?m)^\[\d{2}:\d{2}:\d{2}:\d{3}\] .*\[SetVals\(2,0112\)\]", sLog);
            Assert.Contains("ArgumentOutOfRangeException", sLog);
        }

        [Fact]
        public void UserDumpWithUnknownAddressStopsAndIsLogged()
        {
            CRegData map = NewMap(Define.LOGIN_ID.User);
            // Under User the unknown first pair stops the load, so 01 is never set.
            string sLog = ErrorLogAdded(() => map.SetVals(2, "2A440112"));
            Assert.Contains("KeyNotFoundException", sLog);
            Assert.False(map.CheckContainsKey("2A"));
            Assert.Equal("00", map.GetData("01").Value);
            Assert.Equal(89, map.RegCnt);
        }

        [Fact]
        public void SetValKeepsLockedBitsOutsideAdmin()
        {
            CRegData user = NewMap(Define.LOGIN_ID.User);
            user.SetVal("4A", "FF");
            // Under User, writing FF to 4A gives 0F, so its upper four bits are locked. On 4B the
            // bits set in 88 are locked, so writing 00 leaves 88.
            Assert.Equal("0F", user.GetData("4A").Value);
            user.SetVals(1, "4B88");
            user.SetVal("4B", "00");
            Assert.Equal("88", user.GetData("4B").Value);
            user.SetVal("61", "FF");
            Assert.Equal("00", user.GetData("61").Value);
            user.SetVal("2A", "11");
            Assert.False(user.CheckContainsKey("2A"));

            CRegData admin = NewMap(Define.LOGIN_ID.Admin);
            admin.SetVal("4A", "FF");
            Assert.Equal("FF", admin.GetData("4A").Value);
        }

        [Fact]
        public void AddRegThenClear()
        {
            CRegData map = NewMap(Define.LOGIN_ID.User);
            Assert.True(map.AddReg("2A"));
            Assert.False(map.AddReg("2A"));
            Assert.False(map.AddReg("05"));
            Assert.Equal(90, map.RegCnt);
            map.SetVals(1, "053C");
            map.SetFailDatas(1, "053C");
            // Clear resets every value to 00 and empties the failed list, but the added register
            // stays.
            map.Clear();
            Assert.All(map.Datas.Values, r => Assert.Equal("00", r.Value));
            Assert.Empty(map.FailDatas);
            Assert.Equal(90, map.RegCnt);
        }

        [Fact]
        public void FailedListKeepsLastValuePerAddress()
        {
            CRegData map = NewMap(Define.LOGIN_ID.User);
            // Both pairs are for address 05, so only the last value, FF, is kept.
            map.SetFailDatas(2, "053C05FF");
            Assert.Equal("[05 : FF]", map.GetFailDataStr());
            Assert.Single(map.FailDatas);
            map.ClearFailDatas();
            Assert.Equal("", map.GetFailDataStr());
        }
    }
}
