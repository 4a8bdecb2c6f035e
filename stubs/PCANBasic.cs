/*
 * Stand-in for the PCAN-Basic API, the PCAN-USB adapter behind it and the CANopen weighing
 * instrument on the bus, for machines that have none of them. It is not PEAK's API: it holds only
 * the members that CCANmonitor calls. At the first Initialize, and again when PCAN_STUB_BUS names
 * another file, it reads the bus file that the variable names (numbers in hex, # starts a comment):
 *   BAUD=PCAN_BAUD_500K   the bus's rate; frames pass only while the channel is initialized at it
 *   NODE=01               the node id of the one simulated instrument
 *   IIII.SS=VVVVVVVV      an object of the node's dictionary: index, subindex, 32-bit value
 *   III,B0,B1,...         a frame that goes onto the bus each time NMT starts the node
 * The node answers NMT start and stop, SDO reads (0x40) and writes (0x23) sent to it on
 * 0x580+node or 0x600+node, and node guard remote requests on 0x700+node. Its answers, and the
 * frames above, wait in the receive queue until Read hands them out.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Peak.Can.Basic
{
    public enum TPCANBaudrate : ushort
    {
        PCAN_BAUD_1M = 1000,
        PCAN_BAUD_500K = 500,
        PCAN_BAUD_250K = 250,
        PCAN_BAUD_125K = 125,
        PCAN_BAUD_100K = 100,
        PCAN_BAUD_50K = 50,
        PCAN_BAUD_20K = 20,
        PCAN_BAUD_10K = 10,
        PCAN_BAUD_5K = 5
    }

    public enum TPCANStatus : uint
    {
        PCAN_ERROR_OK = 0,
        PCAN_ERROR_QUEUE_EMPTY = 1,     // Read: nothing received
        PCAN_ERROR_BUS_SILENT = 2       // Write: the channel is not initialized at the bus's rate
    }

    public static class PCANBasic
    {
        public const ushort PCAN_USBBUS1 = 1;

        private const byte PreOperational = 0x7F, Operational = 0x05, Stopped = 0x04;

        private static readonly object busLock = new object();
        private static readonly Queue<TPCANMsg> received = new Queue<TPCANMsg>();
        private static readonly Dictionary<uint, uint> objects = new Dictionary<uint, uint>();
        private static readonly List<TPCANMsg> startFrames = new List<TPCANMsg>();
        private static string busFile;
        private static TPCANBaudrate? busRate;
        private static TPCANBaudrate? channelRate;
        private static byte node;
        private static byte nodeState;
        private static byte toggle;

        public static TPCANStatus Initialize(ushort Channel, TPCANBaudrate Baudrate)
        {
            lock (busLock)
            {
                string file = Environment.GetEnvironmentVariable("PCAN_STUB_BUS");
                if (file != busFile)
                {
                    LoadBus(file);
                }
                channelRate = Baudrate;
                received.Clear();
                return TPCANStatus.PCAN_ERROR_OK;
            }
        }

        public static TPCANStatus Uninitialize(ushort Channel)
        {
            lock (busLock)
            {
                channelRate = null;
                received.Clear();
                return TPCANStatus.PCAN_ERROR_OK;
            }
        }

        public static TPCANStatus Read(ushort Channel, out TPCANMsg MessageBuffer)
        {
            lock (busLock)
            {
                if (!OnBus() || received.Count == 0)
                {
                    MessageBuffer = Frame(0, new byte[0]);
                    return TPCANStatus.PCAN_ERROR_QUEUE_EMPTY;
                }
                MessageBuffer = received.Dequeue();
                return TPCANStatus.PCAN_ERROR_OK;
            }
        }

        public static TPCANStatus Write(ushort Channel, ref TPCANMsg MessageBuffer)
        {
            lock (busLock)
            {
                if (!OnBus())
                {
                    return TPCANStatus.PCAN_ERROR_BUS_SILENT;
                }
                Answer(MessageBuffer);
                return TPCANStatus.PCAN_ERROR_OK;
            }
        }

        private static bool OnBus()
        {
            return channelRate != null && channelRate == busRate;
        }

        /// <summary>
        /// The simulated node's reply to one frame written to the bus.
        /// </summary>
        private static void Answer(TPCANMsg msg)
        {
            byte[] d = msg.DATA;
            if (msg.ID == 0 && msg.LEN >= 2 && (d[1] == 0 || d[1] == node))
            {
                if (d[0] == 1)
                {
                    nodeState = Operational;
                    foreach (TPCANMsg frame in startFrames)
                    {
                        received.Enqueue(frame);
                    }
                }
                else if (d[0] == 2)
                {
                    nodeState = Stopped;
                }
            }
            else if ((msg.ID == 0x580u + node || msg.ID == 0x600u + node) && msg.LEN == 8)
            {
                uint key = (uint)((d[2] << 16) | (d[1] << 8) | d[3]);
                byte[] reply = { 0, d[1], d[2], d[3], 0, 0, 0, 0 };
                uint value;
                if ((d[0] != 0x40 && d[0] != 0x23) || !objects.TryGetValue(key, out value))
                {
                    reply[0] = 0x80;
                    value = 0x06020000;     // object does not exist
                }
                else if (d[0] == 0x40)
                {
                    reply[0] = 0x43;
                }
                else
                {
                    objects[key] = BitConverter.ToUInt32(d, 4);
                    reply[0] = 0x60;
                    value = 0;
                }
                BitConverter.GetBytes(value).CopyTo(reply, 4);
                received.Enqueue(Frame(0x580u + node, reply));
            }
            else if (msg.ID == 0x700u + node && msg.MSGTYPE == TPCANMessageType.PCAN_MESSAGE_RTR)
            {
                received.Enqueue(Frame(msg.ID, new byte[] { (byte)(nodeState | toggle) }));
                toggle ^= 0x80;
            }
        }

        private static void LoadBus(string file)
        {
            busFile = file;
            busRate = null;
            node = 0;
            nodeState = PreOperational;
            toggle = 0;
            objects.Clear();
            startFrames.Clear();
            if (file == null)
            {
                return;
            }
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Split('#')[0].Trim();
                string[] pair = line.Split('=');
                if (line.Length == 0)
                {
                    continue;
                }
                if (pair[0] == "BAUD")
                {
                    busRate = (TPCANBaudrate)Enum.Parse(typeof(TPCANBaudrate), pair[1].Trim());
                }
                else if (pair[0] == "NODE")
                {
                    node = (byte)Hex(pair[1]);
                }
                else if (pair.Length == 2)
                {
                    string[] address = pair[0].Split('.');
                    objects[(Hex(address[0]) << 8) | Hex(address[1])] = Hex(pair[1]);
                }
                else
                {
                    string[] fields = line.Split(',');
                    byte[] data = new byte[fields.Length - 1];
                    for (int i = 0; i < data.Length; i++)
                    {
                        data[i] = (byte)Hex(fields[i + 1]);
                    }
                    startFrames.Add(Frame(Hex(fields[0]), data));
                }
            }
        }

        private static uint Hex(string text)
        {
            return UInt32.Parse(text.Trim(), NumberStyles.HexNumber);
        }

        private static TPCANMsg Frame(uint id, byte[] data)
        {
            TPCANMsg msg = new TPCANMsg();
            msg.ID = id;
            msg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_STANDARD;
            msg.LEN = (byte)data.Length;
            msg.DATA = new byte[8];
            data.CopyTo(msg.DATA, 0);
            return msg;
        }
    }
}
