using System;

namespace UnitedUI
{
    class Define
    {
        public enum LOGIN_ID
        {
            Admin = 0,
            User = 1
        };

        /* Login of this session; CRegData reads it when a map is made and when dumps are loaded */
        public static LOGIN_ID T_LoginID = LOGIN_ID.User;
    }
}
