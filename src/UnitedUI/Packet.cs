// Stand-in: the USB packet is not part of this code; DefineIc only queues them.
using System;

namespace UnitedUI
{
    class Packet
    {
    }
}
