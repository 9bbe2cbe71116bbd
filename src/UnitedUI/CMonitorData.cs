// Stand-in: the monitoring data is not part of this code; DefineIc only creates one.
using System;

namespace UnitedUI
{
    class CMonitorData
    {
    }
}
