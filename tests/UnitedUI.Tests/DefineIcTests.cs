using System;
using Xunit;

namespace UnitedUI.Tests
{
    public class DefineIcTests
    {
        // No other test touches DefineIc, so its map is made under the login set here.
        [Fact]
        public void RegControlIsTheSharedMapMadeUnderTheLoginSetFirst()
        {
            Define.T_LoginID = Define.LOGIN_ID.Admin;
            DefineIc.RegControl.SetVal("4A", "FF");
            Assert.Same(DefineIc.m_regControl, DefineIc.RegControl);
            Assert.Equal("FF", DefineIc.m_regControl.GetData("4A").Value);

            DefineIc.PercentFilter = true;
            Assert.True(DefineIc.m_percentFilter);
            DefineIc.m_percentFilter = false;
            Assert.False(DefineIc.PercentFilter);
        }
    }
}
