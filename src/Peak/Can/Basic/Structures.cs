/*
 * Managed copies of PCAN-Basic data types used when calling its native API: message, timestamp,
 * and codes for hardware, device and mode. The structs use sequential layout with one-byte
 * packing, so field order and sizes must match the native definitions exactly. Reordering or
 * resizing a field shifts every later field.
 */
using System;
using System.Runtime.InteropServices;

namespace Peak.Can.Basic
{
    /// <summary>
    /// As a flags enum, types combine, so EXTENDED | RTR = 0x03 marks an extended remote frame.
    /// </summary>
    [Flags]
    public enum TPCANMessageType : byte
    /// <summary>
    /// Represents the type of a PCAN message
    /// </summary>
    {
        PCAN_MESSAGE_STANDARD = 0x00,       // The PCAN message is a CAN Standard Frame (11-bit identifier)
        PCAN_MESSAGE_RTR = 0x01,            // The PCAN message is a CAN Remote-Transfer-Request Frame
        PCAN_MESSAGE_EXTENDED = 0x02,       // The PCAN message is a CAN Extended Frame (29-bit identifier)
        PCAN_MESSAGE_STATUS = 0x80          // The PCAN message represents a PCAN status message
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TPCANMsg
    /// <summary>
    /// Represents a PCAN message
    /// </summary>
    {
        public uint ID;     // 11/29-bit message identifier
        /// <summary>
        /// Marshalled as a single byte, which makes the struct 4 + 1 + 1 + 8 = 14 bytes with Pack =
        /// 1.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        public TPCANMessageType MSGTYPE;     // Type of the message
        public byte LEN;    // Data Length Code of the message (0..8)
        /// <summary>
        /// The marshaller copies a fixed 8 bytes, so DATA should hold 8 entries even when LEN is
        /// smaller. Only the first LEN entries carry data.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public Byte[] DATA;

    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TPCANTimestamp
    /// <summary>
    /// Represents a timestamp of a received PCAN message
    /// Total Microseconds = micros + 1000 * millis + 0x100000000 * 1000 * millis_overflow
    /// </summary>
    {
        /// <summary>
        /// With millis 1500, micros 250 and no overflow, the total is 250 + 1000 * 1500 = 1,500,250
        /// microseconds.
        /// </summary>
        public uint millis;         // Base-value: milliseconds: 0.. 2^32-1
        public ushort millis_overflow;  // Roll-arounds of millis
        public ushort micros;           // Microseconds: 0..999
    }

    /// <summary>
    /// The native API reads the numeric codes, not their order, so any new member needs its
    /// explicit value.
    /// </summary>
    public enum TPCANType : byte
    /// <summary>
    /// Represents the type of PCAN hardware to be initialized
    /// </summary>
    {
        PCAN_TYPE_ISA = 0x01,               // PCAN-ISA 82C200
        PCAN_TYPE_ISA_SJA = 0x09,			// PCAN-ISA SJA1000
        PCAN_TYPE_ISA_PHYTEC = 0x04,		// PHYTEC ISA
        PCAN_TYPE_DNG = 0x02,				// PCAN-Dongle 82C200
        PCAN_TYPE_DNG_EPP = 0x03,			// PCAN-Dongle EPP 82C200
        PCAN_TYPE_DNG_SJA = 0x05,			// PCAN-Dongle SJA1000
        PCAN_TYPE_DNG_SJA_EPP = 0x06		// PCAN-Dongle EPP SJA1000
    }
    public enum TPCANDevice : byte
    /// <summary>
    /// Represents the type of PCAN device
    /// </summary>
    {
        PCAN_NONE = 0x00,                   // Undefined, unknown or not selected PCAN device value
        PCAN_PEAKCAN = 0x01,                // PCAN Non-Plug&Play devices. NOT USED WITHIN PCAN-Basic API
        PCAN_ISA = 0x02,                    // PCAN-ISA, PCAN-PC/104
        PCAN_DNG = 0x03,                    // PCAN-Dongle
        PCAN_PCI = 0x04,                    // PCAN-PCI, PCAN-cPCI, PCAN-miniPCI, etc
        PCAN_USB = 0x05,                    // PCAN-USB
        PCAN_PCC = 0x06                     // PCAN-PC Card
    }
    /// <summary>
    /// These values match the STANDARD and EXTENDED bits of TPCANMessageType: 0x00 and 0x02.
    /// </summary>
    public enum TPCANMode : byte
    {
        PCAN_MODE_STANDARD = 0x00,  // The PCAN controller is to be initialized in Standard Mode (11-bit identifiers )
        PCAN_MODE_EXTENDED = 0x02   // The PCAN controllerm is to be initialized in Extended Mode (29 -bit identifiers)
    }
}
