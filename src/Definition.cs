/*
 * Shared enumerations for the monitor's run state and CANopen frame kinds, plus a struct that
 * reinterprets four bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace CanMonitor
{
    public enum CanMonitorState
    {
        Idle,
        Initializing,
        Running,
        Stopped
    }

    public enum CanOpenFrameType
    {
        NMT,
        SYNC,
        TIME_STAMP,
        TPDO1,
        RPDO1,
        TPDO2,
        RPDO2,
        TPDO3,
        RPDO3,
        TPDO4,
        RPDO4,
        TSDO,
        RSDO,
        RESV_D,
        NMT_ERR_CTRL,
        RESV_F
    }

    /// <summary>
    /// Both fields sit at offset 0, so writing _ival and reading _fval reads the same four bytes as
    /// a float, with no numeric conversion.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    struct UValue
    {
        [FieldOffset(0)]
        public Int32 _ival;
        [FieldOffset(0)]
        public float _fval;
    }

    internal delegate void StartEvent();
}
