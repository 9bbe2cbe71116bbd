// Stand-in: the form itself is not part of this code; DefineIc only declares a field of this type.
using System;
using System.Windows.Forms;

namespace UnitedUI
{
    class FormChangeI2cSpeed : Form
    {
    }
}
