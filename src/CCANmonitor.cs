using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Threading;
using Peak.Can.Basic;
using System.Windows.Forms;

namespace CanMonitor
{
    /// <summary>
    /// Represents a CAN Open monitor utility.
    /// </summary>
    public class CCANmonitor
    {
        /// <summary>
        /// Thread Timer to read frames from the PCan Basic DLL into memory.
        /// </summary>
        private System.Threading.Timer CANtimer;
        
        /// <summary>
        /// ComboBox to select baud rate.
        /// </summary>
        private ComboBox cbxCanSpeed;
        
        /// <summary>
        /// ComboBox to select can address to monitor via node guarding.
        /// </summary>
        private ComboBox cbxCanAddr;

        /// <summary>
        /// Lock token to prevent interleaving of CAN Tx
        /// </summary>
        private object thisLock = new object();

        /// <summary>
        /// Lock token to prevent interleaving of SDO exchanges.
        /// </summary>
        private object SDOLock = new object();

        /// <summary>
        /// Currently selected monitoring CAN address.
        /// </summary>
        private byte canAddr;

        /// <summary>
        /// Current SDO being exchanged.
        /// </summary>
        private CanOpenSDO CurrentSDO = null;

        /// <summary>
        /// SDO response accessed from callback function.
        /// </summary>
        private CanOpenSDO ReadSDOobject;

        /// <summary>
        /// Event handle to signal the arrival of an out-of-band SDO response.
        /// </summary>
        private AutoResetEvent SDOEvent;

        /// <summary>
        /// Queue of SDO transactions pending.
        /// </summary>
        private Queue<CanOpenSDO> TxQueue;

        /// <summary>
        /// Node guard time, in ms.
        /// </summary>
        private int nodeGuardTime = 350;

        /// <summary>
        /// Life time factor
        /// </summary>
        private int lifeTimeFactor = 3;

        /// <summary>
        /// Weight mapping read from the instrument.
        /// </summary>
        private int WeightMap = 0x20000220;
        
        /// <summary>
        /// Heartbeat time, in ms.
        /// </summary>
        private int heartbeatTime;

        /// <summary>
        /// Currently selected Index.SubIndex to monitor if PDOs show a succesful write of their Qualifers.
        /// </summary>
        private byte subAddr = 0;
        
        /// <summary>
        /// Periodic interval for node guard monitoring.
        /// </summary>
        private int NmtTime = 0;
        
        /// <summary>
        /// Node Guard metitoring interval, zero to disable.
        /// </summary>
        private int NmtInterval = 0;

        /// <summary>
        /// NMT Counter used to check for comms health.
        /// </summary>
        public int NmtCount;

        /// <summary>
        /// Event source for all 'misc' messages.
        /// </summary>
        public event CanEvent OnMiscdata;

        /// <summary>
        /// Event source for all NMT Error Controller messages.
        /// </summary>
        public event CanNmtEvent OnNmtdata;

        /// <summary>
        /// Event source for all PDO messages.
        /// </summary>
        public event CanPDOEvent OnPDOdata;

        /// <summary>
        /// Event source for all SDOs not triggered as a result of an SDO request.
        /// </summary>
        public event CanSDOEvent OnSDOdata;

        /// <summary>
        /// Constructor to make a live weight CAN monitor class.
        /// </summary>
        /// <param name="cbxCanSpeed">ComboBox to select speed.</param>
        /// <param name="cbxCanAddr">ComboBox to select CAN Addr. (7-bit)</param>
        public CCANmonitor(ComboBox cbxCanSpeed, ComboBox cbxCanAddr)
        {
            int i = 0;
            this.TxQueue = new Queue<CanOpenSDO>();
            this.SDOEvent = new AutoResetEvent(false);
            this.cbxCanSpeed = cbxCanSpeed;
            this.cbxCanSpeed.Items.Clear();
            this.cbxCanSpeed.Items.AddRange(new CANspeedItem[] {
                new CANspeedItem("BAUD_1M", TPCANBaudrate.PCAN_BAUD_1M),
                new CANspeedItem("BAUD_500K", TPCANBaudrate.PCAN_BAUD_500K),
                new CANspeedItem("BAUD_250K", TPCANBaudrate.PCAN_BAUD_250K),
                new CANspeedItem("BAUD_125K", TPCANBaudrate.PCAN_BAUD_125K),
                new CANspeedItem("BAUD_100K", TPCANBaudrate.PCAN_BAUD_100K),
                new CANspeedItem("BAUD_50K", TPCANBaudrate.PCAN_BAUD_50K),
                new CANspeedItem("BAUD_20K", TPCANBaudrate.PCAN_BAUD_20K),
                new CANspeedItem("BAUD_10K", TPCANBaudrate.PCAN_BAUD_10K),
                new CANspeedItem("BAUD_5K", TPCANBaudrate.PCAN_BAUD_5K)}
            );
            this.cbxCanSpeed.SelectedIndex = 1;
            this.cbxCanSpeed.SelectedIndexChanged += new EventHandler(cbxCanSpeed_SelectedIndexChanged);
            this.cbxCanAddr = cbxCanAddr;
            this.cbxCanAddr.Items.Clear();
            for (i = 0; i <= 0x7F; i++)
            {
                this.cbxCanAddr.Items.Add(i);
            };
            this.cbxCanAddr.SelectedIndexChanged += new EventHandler(cbxCanAddr_SelectedIndexChanged);
            this.cbxCanAddr.SelectedIndex= 1;
       }

        /// <summary>
        /// Method called from Form_Shown callback to do any startup. 
        /// </summary>
        public void Startup()
        {
            if (CANtimer == null)
            {
                PCANBasic.Initialize(PCANBasic.PCAN_USBBUS1, ((CANspeedItem)this.cbxCanSpeed.SelectedItem).Speed);


                this.CANtimer = new System.Threading.Timer(new TimerCallback(CANopenReader), null, 10, 5); // polling and periodics, bare minimum

                CanOpenSDO sdo = ReadSDO(0x100C, 0);    // Node guard time
                if (!sdo.Error)
                {
                    nodeGuardTime= sdo.iValue;
                    if (nodeGuardTime > 0)
                    {
                        NmtInterval = nodeGuardTime - (nodeGuardTime / 8);  // reduce rate a little bit to avoid momentary missed requests

                        sdo = ReadSDO(0x100D, 0);    // Life time factor
                        if (!sdo.Error)
                        {
                            lifeTimeFactor= sdo.iValue;
                        }
                    }
                    else
                    {
                        sdo = ReadSDO(0x1017, 0);    // producer heartbeat time
                        if (!sdo.Error)
                        {
                            heartbeatTime = sdo.iValue;
                        }
                    }
                }

                sdo = ReadSDO(0x1A00, 1);   // weight mapping
                if (!sdo.Error)
                {
                    WeightMap = sdo.iValue;
                }
            }
        }

        /// <summary>
        /// Method called to free resources. (like CAN drivers and timers).
        /// </summary>
        public void ShutDown()
        {
            try
            {
                PCANBasic.Uninitialize(PCANBasic.PCAN_USBBUS1);
            }
            catch
            {
            }
            try
            {
                CANtimer.Dispose();
                CANtimer = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~CCANmonitor()
        {
            ShutDown();
        }

        /// <summary>
        /// 'Actuator' sub-address to monitor from PDOs. 
        /// </summary>
        public byte SubAddr
        {
            get
            {
                return this.subAddr;
            }
            set
            {
                this.subAddr = value;
            }
        }

        /// <summary>
        /// Node guard time. (in ms, typically 500).
        /// </summary>
        public int NodeGuardTime
        {
            get { return nodeGuardTime; }
        }

        /// <summary>
        /// Life time factor. typically 3.
        /// </summary>
        public int LifeTimeFactor
        {
            get { return lifeTimeFactor; }
        }

        /// <summary>
        /// Producer Heartbeat time. (in ms, typically 2000).
        /// </summary>
        public int HeartbeatTime
        {
            get { return heartbeatTime; }
        }

        /// <summary>
        /// CAN Address property to select instrument to interigate.
        /// </summary>
        public byte CanAddr
        {
            get
            {
                return this.canAddr;
            }
            set
            {
                this.SendNMTStop();
                this.canAddr = value;
                this.SendNMTStart();
            }
        }

        public bool DataModeFloat
        {
            get
            {
                return (this.WeightMap & 0xFFF00000) == 0x20000000;
            }
        }

        public bool DataModeGross
        {
            get
            {
                return (this.WeightMap & 0x0000FF00) == 0x00000100;
            }
        }

        /// <summary>
        /// Changing CAN address.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event</param>
        private void cbxCanAddr_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CanAddr= (byte)this.cbxCanAddr.SelectedIndex;
        }

        /// <summary>
        /// Changing CAN Speed.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event</param>
        private void cbxCanSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            lock (this.thisLock)
            {
                PCANBasic.Uninitialize(PCANBasic.PCAN_USBBUS1);
                PCANBasic.Initialize(PCANBasic.PCAN_USBBUS1, ((CANspeedItem)this.cbxCanSpeed.SelectedItem).Speed);
            }
        }

        /// <summary>
        /// Send NMT Start OD.
        /// </summary>
        public void SendNMTStart()
        {
            TPCANMsg msg;
            byte[] data2= { 1, this.canAddr };
            msg = mkTPCANMsg(0, data2);
            lock (this.thisLock)
            {
                PCANBasic.Write(PCANBasic.PCAN_USBBUS1, ref msg);
            }
        }

        /// <summary>
        /// Send NMT Stop OD.
        /// </summary>
        public void SendNMTStop()
        {
            TPCANMsg msg;
            byte[] data2 = { 2, this.canAddr };
            msg = mkTPCANMsg(0, data2);
            lock (this.thisLock)
            {
                PCANBasic.Write(PCANBasic.PCAN_USBBUS1, ref msg);
            }
        }

        /// <summary>
        /// Send a node guard request.
        /// </summary>
        public void SendNodeGuardRequest()
        {
            byte[] none = new byte[0]; 
            TPCANMsg msg = mkTPCANMsg((ushort)(0x700 + this.canAddr), none);
            msg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_RTR;    // a remote request, which the node answers
            lock (this.thisLock)
            {
                PCANBasic.Write(PCANBasic.PCAN_USBBUS1, ref msg);
            }
        }
        
        /// <summary>
        /// common utility.
        /// </summary>
        /// <param name="ID">CAN ID</param>
        /// <param name="Data">Up to 8 byte frame data</param>
        /// <returns>common data structure</returns>
        internal static TPCANMsg mkTPCANMsg(ushort ID, byte[] Data)
        {
            TPCANMsg msg;
            msg = new TPCANMsg();
            msg.ID = ID;
            msg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_STANDARD;

            msg.DATA = new byte[8];
            if (Data.Length <= 8)
            {
                msg.LEN = (byte)Data.Length;

            }
            else
            {
                msg.LEN = 8;
            }
            if (msg.LEN > 0)
            {
                Array.Copy(Data, msg.DATA, msg.LEN);
            }
            return msg;
        }

        /// <summary>
        /// Send any CAN frame.
        /// </summary>
        /// <param name="frame">Frame to send</param>
        public void SendCANframe(CanOpenMisc frame)
        {
            TPCANMsg msg= frame.CanMsg;
            lock (this.thisLock)
            {
                PCANBasic.Write(PCANBasic.PCAN_USBBUS1, ref msg);
            }
        }

        /// <summary>
        /// Send a PDO frame.
        /// </summary>
        /// <param name="PDO"></param>
        public void SendCANframe(CanOpenPDO PDO)
        {
            TPCANMsg msg = PDO.CanMsg;
            lock (this.thisLock)
            {
                PCANBasic.Write(PCANBasic.PCAN_USBBUS1, ref msg);
            }
        }

        /// <summary>
        /// Send any SDO frame, handle re-entrancy.
        /// accepted as outstanding if we own the SDOLock.
        /// if another SDO is being processessed then queue.
        /// </summary>
        /// <param name="SDO">frame to send</param>
        private void SendCANframe(CanOpenSDO SDO)
        {
            lock (this.thisLock)
            {
                if (this.CurrentSDO == null)
                {
                    // nothing pending
                    this.CurrentSDO = SDO;
                    TPCANMsg msg = SDO.CanMsg;
                    PCANBasic.Write(PCANBasic.PCAN_USBBUS1, ref msg);
                }
                else
                {
                    // queue the frame
                    TxQueue.Enqueue(SDO);
                }
            }
        }

        /// <summary>
        /// Turn on Node guarding for the selected node.
        /// </summary>
        /// <param name="Interval">time (ms) between events</param>
        public void StartNodeGuard(int Interval)
        {
            this.NmtInterval = Interval;
        }

        /// <summary>
        /// Turn Node guarding off.
        /// </summary>
        public void StopNodeGuard()
        {
            this.NmtInterval = 0;
        }

        /// <summary>
        /// Synchronous SDO read from the selected device.
        /// </summary>
        /// <param name="Index">Index</param>
        /// <param name="SubIndex">SubIndex</param>
        /// <returns>Result of transaction</returns>
        public CanOpenSDO ReadSDO(ushort Index, byte SubIndex)
        {
            return ReadSDO(new SDOIndex(Index, SubIndex));
        }

        /// <summary>
        /// Synchronous SDO read from the selected device.
        /// </summary>
        /// <param name="Index">Index wrapper class</param>
        /// <returns>Result of transaction</returns>
        public CanOpenSDO ReadSDO(SDOIndex Index)
        {
            CanOpenSDO result = null;

            CanOpenSDO frame = new CanOpenSDO(this.canAddr, Index);
            frame.CANCallBack = new CCANCallBack(ReturnSDO, 0, null);

            lock (SDOLock)
            {
                // ensure that we are not interleaving SDO responses
                SendCANframe(frame);

                // wait for response
                if (SDOEvent.WaitOne(500))  // allow for slow USB/weight startup
                {
                    result = ReadSDOobject;
                }
                else
                {
                    lock (this.thisLock)
                    {
                        CurrentSDO = null;  // abandon the conversation! Release the queue
                        TxQueue.Clear();
                        SDOEvent.Reset();   // drop a reply that came in after the wait
                    }
                    result = frame;
                    result.SetError();
                }
            }
            return result;
        }

        /// <summary>
        /// Synchronous SDO write to the selected device. This saves Params to CPROM.
        /// </summary>
        /// <param name="Index">Index</param>
        /// <returns>Result of transaction</returns>
        public CanOpenSDO WriteSDO(SDOIndex Index)
        {
            CanOpenSDO result = null;

            CanOpenSDO frame = new CanOpenSDO(this.canAddr, Index, 0);
            frame.CANCallBack = new CCANCallBack(ReturnSDO, 0, null);

            lock (SDOLock)
            {
                // ensure that we are not interleaving SDO responses
                SendCANframe(frame);

                // wait for response
                if (SDOEvent.WaitOne(5000))
                {
                    result = ReadSDOobject;
                }
                else
                {
                    lock (this.thisLock)
                    {
                        CurrentSDO = null;  // abandon the conversation! Release the queue
                        TxQueue.Clear();
                        SDOEvent.Reset();   // drop a reply that came in after the wait
                    }
                    result = frame;
                    result.SetError();
                }
            }
            return result;
        }

        /// <summary>
        /// Synchronous SDO write to the selected device. This saves Params to CPROM.
        /// </summary>
        /// <param name="Index">Index</param>
        /// <param name="data">value to write</param>
        /// <returns>Result of transaction</returns>
        public CanOpenSDO WriteSDO(SDOIndex Index, int data)
        {
            CanOpenSDO result = null;

            CanOpenSDO frame = new CanOpenSDO(this.canAddr, Index, data);
            frame.CANCallBack = new CCANCallBack(ReturnSDO, 0, null);

            lock (SDOLock)
            {
                // ensure that we are not interleaving SDO responses
                SendCANframe(frame);

                // wait for response
                if (SDOEvent.WaitOne(5000))
                {
                    result = ReadSDOobject;
                }
                else
                {
                    lock (this.thisLock)
                    {
                        CurrentSDO = null;  // abandon the conversation! Release the queue
                        TxQueue.Clear();
                        SDOEvent.Reset();   // drop a reply that came in after the wait
                    }
                    result = frame;
                    result.SetError();
                }
            }
            return result;
        }

        /// <summary>
        /// Synchronous SDO write to the selected device.
        /// </summary>
        /// <param name="Index">Index</param>
        /// <param name="data">value to write</param>
        /// <returns>Result of transaction</returns>
        public CanOpenSDO WriteSDO(SDOIndex Index, float data)
        {
            CanOpenSDO result = null;

            CanOpenSDO frame = new CanOpenSDO(this.canAddr, Index, data);
            frame.CANCallBack = new CCANCallBack(ReturnSDO, 0, null);

            lock (SDOLock)
            {
                // ensure that we are not interleaving SDO responses
                SendCANframe(frame);

                // wait for response
                if (SDOEvent.WaitOne(11000))
                {
                    result = ReadSDOobject;
                }
                else
                {
                    lock (this.thisLock)
                    {
                        CurrentSDO = null;  // abandon the conversation! Release the queue
                        TxQueue.Clear();
                        SDOEvent.Reset();   // drop a reply that came in after the wait
                    }
                    result = frame;
                    result.SetError();
                }
            }
            return result;
        }

        /// <summary>
        /// Synchronous call back handler for synchronous SDO.
        /// </summary>
        /// <param name="sender">b</param>
        /// <param name="CANdata">result</param>
        private void ReturnSDO(object sender, CanOpenFrame CANdata)
        {
            ReadSDOobject = (CanOpenSDO)CANdata;
            SDOEvent.Set();
        }

        public string GetError()
        {
            StringBuilder s = new StringBuilder();
            CanOpenSDO sdo = ReadSDO(0x1002, 0);
            if (!sdo.Error)
            {
                int e = sdo.iValue;
                switch (e)
                {
                    case 0:
                        s.Append("ERR_NONE");
                        break;
                    case 1:
                        s.Append("ERR_NOT_IMPLEMENTED");
                        break;
                    case 2:
                        s.Append("ERR_NOT_READY");
                        break;
                    case 3:
                        s.Append("ERR_BAUD");
                        break;
                    case 4:
                        s.Append("ERR_CAL_NOT_OPEN");
                        break;
                    case 5:
                        s.Append("ERR_CAL_ID");
                        break;
                    case 6:
                        s.Append("ERR_CAL_VALUE");
                        break;
                    case 7:
                        s.Append("ERR_TIMEOUT");
                        break;
                    case 8:
                        s.Append("ERR_NOT_STABLE");
                        break;
                    case 9:
                        s.Append("ERR_FILL_PARAM_ID");
                        break;
                    case 10:
                        s.Append("ERR_FILL_PARAM_VALUE");
                        break;
                    case 11:
                        s.Append("ERR_GEN_VALUE_ID");
                        break;
                    case 12:
                        s.Append("ERR_GEN_PARAM_VALUE");
                        break;
                    case 13:
                        s.Append("ERR_TRIG_PARAM_ID");
                        break;
                    case 14:
                        s.Append("ERR_TRIG_PARAM_VALUE");
                        break;
                    default:
                        s.Append("Error=" + sdo.iValue.ToString());
                        break;
                }
            }
            else
            {
                s.Append("Error");
            }
            return s.ToString();
        }

        public string GetError(CanOpenSDO SDO)
        {
            StringBuilder s = new StringBuilder();
            s.Append(" {" + SDO.CanMsg.ID.ToString("X3") + "," + SDO.SDOIndex.ToString() + "}\n");
            s.Append(GetError());
            return s.ToString();
        }

        /// <summary>
        /// Timer thread callback. (for the CAN receive thread).
        /// </summary>
        /// <param name="o">unused</param>
        private void CANopenReader(Object o)
        {
            TPCANMsg msg;
            TPCANStatus stsResult;
            bool isSDO = false;

            // loop until the receive queue is empty
            do
            {
                stsResult = Peak.Can.Basic.PCANBasic.Read(Peak.Can.Basic.PCANBasic.PCAN_USBBUS1, out msg);

                if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                {
                    CanOpenFrameType fType = (CanOpenFrameType)((msg.ID & 0x0780) >> 7);
                    switch (fType)
                    {
                        case CanOpenFrameType.TPDO1:
                        case CanOpenFrameType.RPDO1:
                        case CanOpenFrameType.TPDO2:
                        case CanOpenFrameType.RPDO2:
                        case CanOpenFrameType.TPDO3:
                        case CanOpenFrameType.RPDO3:
                        case CanOpenFrameType.TPDO4:
                        case CanOpenFrameType.RPDO4:
                            CANopenReaderPDO(new CanOpenPDO(msg));
                            break;
                        case CanOpenFrameType.TSDO:
                        case CanOpenFrameType.RSDO:
                            CANopenReaderSDO(new CanOpenSDO(msg));
                            isSDO = true;
                            break;
                        case CanOpenFrameType.NMT_ERR_CTRL:
                            NmtCount++;
                            CANopenReaderNmtCtl(new CanOpenNmtCtl(msg));
                            break;
                        default:
                            CANopenReaderMisc(new CanOpenMisc(msg));  // LMT, GFC, TIME, SYNC, EMCY, BOOT, BEAT
                            break;
                    }
                }
            }
            while (stsResult == TPCANStatus.PCAN_ERROR_OK);

            if (isSDO)
            {
                // initiate next transaction
                lock (this.thisLock)
                {
                    this.CurrentSDO = null;
                    if (TxQueue.Count > 0) 
                    {
                        this.CurrentSDO = this.TxQueue.Dequeue();
                        TPCANMsg msg2 = this.CurrentSDO.CanMsg;
                        PCANBasic.Write(PCANBasic.PCAN_USBBUS1, ref msg2);
                    }
                }
            }

            if (NmtInterval > 0)
            {
                // Manage node guarding cycles/timing
                NmtTime += 5;
                if (NmtTime >= NmtInterval)
                {
                    NmtTime -= NmtInterval;
                    SendNodeGuardRequest();
                }
            }
        }

        /// <summary>
        /// Handles other CANopen ID types.
        /// </summary>
        /// <param name="frame">Frame</param>
        private void CANopenReaderMisc(CanOpenMisc frame)
        {
            if (OnMiscdata != null)
            {
                OnMiscdata(this, frame);
            }
        }

        /// <summary>
        /// Event driven call back.
        /// </summary>
        /// <param name="PDO"></param>
        private void CANopenReaderPDO(CanOpenPDO PDO)
        {
            if (OnPDOdata != null)
            {
                OnPDOdata(this, PDO);
            }
        }

        /// <summary>
        /// asynch SDO receive call back, event driven.
        /// </summary>
        /// <param name="SDO">b</param>
        private void CANopenReaderSDO(CanOpenSDO SDO)
        {
            lock (this.thisLock)
            {
                if (CurrentSDO != null)
                {
                    CurrentSDO.CANCallBack.Invoke(SDO);   // invoke the thread event driven send function
                }
                else
                {
                    // not expecting a response - clean this up
                    if (OnSDOdata != null)
                    {
                        OnSDOdata(this, SDO);
                    }
                }
            }
        }

        /// <summary>
        /// Event driven call begin
        /// </summary>
        /// <param name="frame"></param>
        private void CANopenReaderNmtCtl(CanOpenNmtCtl frame)
        {
            if (OnNmtdata != null)
            {
                OnNmtdata(this, frame);
            }
        }
    }

    /// <summary>
    /// Abstract base class for CanOpen frames.
    /// </summary>
    public abstract class CanOpenFrame
    {
        /// <summary>
        /// Raw PCAN frame.
        /// </summary>
        protected TPCANMsg canMsg;

        /// <summary>
        /// Cootent classification.
        /// </summary>
        private CanOpenFrameType canType;

        /// <summary>
        /// Decoded content classification.
        /// </summary>
        public CanOpenFrameType CanOpenFrameType
        {
            get { return canType; }
        }

        /// <summary>
        /// Constructor from CAN frame.
        /// </summary>
        /// <param name="CanMsg"></param>
        public CanOpenFrame(TPCANMsg CanMsg)
        {
            this.canMsg = new TPCANMsg();
            this.canMsg.ID = CanMsg.ID;
            this.canMsg.MSGTYPE = CanMsg.MSGTYPE;
            this.canMsg.LEN = CanMsg.LEN;
            this.canMsg.DATA = new byte[8];
            if (this.canMsg.LEN > 0)
            {
                Array.Copy(CanMsg.DATA, this.canMsg.DATA, this.canMsg.LEN);
            }
            this.canType = (CanOpenFrameType)((this.canMsg.ID & 0x0780) >> 7);
        }

        /// <summary>
        /// Constructor to build CAN frame prototype.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="CanAddr"></param>
        public CanOpenFrame(CanOpenFrameType type, int CanAddr)
        {
            this.canMsg = new TPCANMsg();
            this.canMsg.ID = (uint)(((int)type << 7) + CanAddr);
            this.canMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_STANDARD;
            this.canMsg.DATA = new byte[8];
            this.canType = type;
        }

        /// <summary>
        /// Raw CAN frame accessor.
        /// </summary>
        public TPCANMsg CanMsg
        {
            get { return canMsg; }
        }

        /// <summary>
        /// Remote weight instrument address.
        /// </summary>
        public int CanAddr
        {
            get { return (int)canMsg.ID & 0x7F; }
        }

        /// <summary>
        /// Factory function to build correct CanOpenFrame objects.
        /// </summary>
        /// <param name="CanMsg">raw can frame</param>
        /// <returns>fully decoded CanOpenFrame object</returns>
        public static CanOpenFrame CreateCanOpenFrame(TPCANMsg CanMsg)
        {
            CanOpenFrameType type = (CanOpenFrameType)((CanMsg.ID & 0x0780) >> 7);
            switch (type)
            {
                case CanOpenFrameType.TPDO1:
                case CanOpenFrameType.RPDO1:
                case CanOpenFrameType.TPDO2:
                case CanOpenFrameType.RPDO2:
                case CanOpenFrameType.TPDO3:
                case CanOpenFrameType.RPDO3:
                case CanOpenFrameType.TPDO4:
                case CanOpenFrameType.RPDO4:
                    return new CanOpenPDO(CanMsg);
                case CanOpenFrameType.TSDO:
                case CanOpenFrameType.RSDO:
                    return new CanOpenSDO(CanMsg);
                default:
                    return new CanOpenMisc(CanMsg);
            }
        }

       /// <summary>
        /// Overriden ToString method.
        /// </summary>
        /// <returns>String derived from CAN frame, for snooper and debug.</returns>
        public override string ToString()
        {
            try
            {
                StringBuilder s = new StringBuilder(canMsg.ID.ToString("X3"));
                for (int i = 0; i < this.canMsg.LEN; i++)
                {
                    s.Append(',');
                    s.Append(canMsg.DATA[i].ToString("X2"));
                }
                return s.ToString();
            }
            catch
            {
                return base.ToString();
            }
        }
    }

    /// <summary>
    /// Concrete class to store miscellaneous frames.
    /// </summary>
    public class CanOpenMisc : CanOpenFrame
    {
        /// <summary>
        /// Construct fom CAN frame.
        /// </summary>
        /// <param name="CanMsg">raw CAN frame</param>
        public CanOpenMisc(TPCANMsg CanMsg) : base(CanMsg) { }

        /// <summary>
        /// Convenient can frame construction for sending.
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="DATA"></param>
        /// <returns>can message</returns>
        public static TPCANMsg CreateCanMsg(uint ID, byte[] DATA)
        {
            return CCANmonitor.mkTPCANMsg((ushort)ID, DATA);
        }
    }

    /// <summary>
    /// concrete class to store Error controller frames.
    /// </summary>
    public class CanOpenNmtCtl : CanOpenFrame
    {
        /// <summary>
        /// Construct fom CAN frame.
        /// </summary>
        /// <param name="CanMsg">raw CAN frame</param>
        public CanOpenNmtCtl(TPCANMsg CanMsg) : base(CanMsg) { }
    }

    /// <summary>
    /// concrete class to store unpacked PDO frames.
    /// </summary>
    public class CanOpenPDO : CanOpenFrame
    {
        private UValue PDOValue;

        /// <summary>
        /// Construct fom CAN frame.
        /// </summary>
        /// <param name="CanMsg">raw CAN frame</param>
        public CanOpenPDO(TPCANMsg CanMsg) : base(CanMsg) 
        {
            this.PDOValue._fval = 0;
            this.PDOValue._ival = this.canMsg.DATA[0] + (this.canMsg.DATA[1] << 8) + (this.canMsg.DATA[2] << 16) + (this.canMsg.DATA[3] << 24); // LITTLE ENDIAN default
        }

        /// <summary>
        /// Construct prototype frame for transmit.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="CanAddr"></param>
        /// <param name="Data"></param>
        public CanOpenPDO(CanOpenFrameType type, int CanAddr, byte[] Data) : base(type, CanAddr)
        {
            this.PDOValue._fval = 0;
            this.PDOValue._ival = 0;

            int len = Data.Length;
            if (len > 8)
            {
                len = 8;
            }
            this.canMsg.LEN = (byte)len;
            for (int i = 0; i < len; i++)
            {
                this.canMsg.DATA[i] = Data[i];
            }
        }

        /// <summary>
        /// 'Movement' frame value as an int
        /// </summary>
        public int iValue
        {
            get { return this.PDOValue._ival; }
        }

        /// <summary>
        /// 'Movement' frame value as a float
        /// </summary>
        public float fValue
        {
            get { return this.PDOValue._fval; }
        }

        /// <summary>
        /// 'Qualifier' frame value as a little-endian int (for CIA messages, which use BIG ENDIAN layout!)
        /// </summary>
        public ushort Qualifier
        {
            get { return (ushort)(this.canMsg.DATA[4] + (this.canMsg.DATA[5] << 8)); }
        }

        /// <summary>
        /// 'Qualifier' frame value as a big-endian int. (for TEDS messages, which use LITTLE ENDIAN layout!)
        /// </summary>
        public ushort QualifierR
        {
            get { return (ushort)(this.canMsg.DATA[5] + (this.canMsg.DATA[4] << 8)); }
        }

        /// <summary>
        /// 'Source' frame value
        /// </summary>
        public byte Source
        {
            get { return this.canMsg.DATA[6]; }
        }

        /// <summary>
        /// Overriden ToString method.
        /// </summary>
        /// <returns>String derived from CAN frame, for snooper and debug.</returns>
        public override string ToString()
        {
            try
            {
                return this.canMsg.ID.ToString("X3") + "," +
                    this.PDOValue._ival.ToString("X8") + "," +
                    this.Qualifier.ToString("X4") + "," +
                    this.Source.ToString("X2");
            }
            catch
            {
                return base.ToString();
            }
        }
    }

    /// <summary>
    /// concrete class to store unpacked SDO frames.
    /// </summary>
    public class CanOpenSDO : CanOpenFrame
    {
        private CanMonitor.SDOIndex SDOindex;

        private CanMonitor.UValue SDOValue;

        public CCANCallBack CANCallBack;

        /// <summary>
        /// Construct fom CAN frame.
        /// </summary>
        /// <param name="CanMsg">raw CAN frame</param>
        public CanOpenSDO(TPCANMsg CanMsg)
            : base(CanMsg)
        {
            if (CanMsg.LEN < 8)
            {
                // may not be needed, but assume that for some instruments, CanMsg.Len will not be 8??
                for (int i = CanMsg.LEN; i < 8; i++)
                {
                    CanMsg.DATA[i] = 0;
                }
            }
            this.SDOValue._fval = 0;
            this.SDOValue._ival = this.canMsg.DATA[4] + (this.canMsg.DATA[5] << 8) + (this.canMsg.DATA[6] << 16) + (this.canMsg.DATA[7] << 24); // LITTLE ENDIAN default
            this.SDOindex = new CanMonitor.SDOIndex((ushort)(this.canMsg.DATA[1] + (this.canMsg.DATA[2] << 8)), this.canMsg.DATA[3]);
        }

        /// <summary>
        /// Construct prototype frame for transmit.
        /// </summary>
        /// <param name="CanAddr">CAN address of destinaion</param>
        /// <param name="index">SDO index</param>
        public CanOpenSDO(int CanAddr, SDOIndex index)
            : base(CanOpenFrameType.TSDO, CanAddr)
        {
            this.SDOValue._fval = 0;
            this.SDOValue._ival = 0;
            makeSDO(0x40, index);
        }

        /// <summary>
        /// Construct prototype frame for transmit.
        /// </summary>
        /// <param name="CanAddr">CAN address of destinaion</param>
        /// <param name="index">SDO index</param>
        /// <param name="Data">Data (float)</param>
        public CanOpenSDO(int CanAddr, SDOIndex index, float Data)
            : base(CanOpenFrameType.TSDO, CanAddr)
        {
            this.SDOValue._ival = 0;
            this.SDOValue._fval = Data;
            makeSDO(0x23, index);
        }

        /// <summary>
        /// Construct prototype frame for transmit.
        /// </summary>
        /// <param name="CanAddr">CAN address of destinaion</param>
        /// <param name="index">SDO index</param>
        /// <param name="Data">Data (int)</param>
        public CanOpenSDO(int CanAddr, SDOIndex index, int Data)
            : base(CanOpenFrameType.TSDO, CanAddr)
        {
            this.SDOValue._fval = 0;
            this.SDOValue._ival = Data;
            makeSDO(0x23, index);
        }
        /// <summary>
        /// helper fro constructors
        /// </summary>
        /// <param name="cs">command specifier</param>
        /// <param name="index">Index</param>
        private void makeSDO(byte cs, SDOIndex index)
        {
            this.SDOindex = index;
            this.canMsg.LEN = 8;
            this.canMsg.DATA[0] = cs;
            this.canMsg.DATA[1] = (byte)(index.Index & 0xFF);
            this.canMsg.DATA[2] = (byte)((index.Index >> 8) & 0xFF);
            this.canMsg.DATA[3] = index.SubIndex;
            this.canMsg.DATA[4] = (byte)(this.SDOValue._ival & 0xFF);
            this.canMsg.DATA[5] = (byte)((this.SDOValue._ival >> 8) & 0xFF);
            this.canMsg.DATA[6] = (byte)((this.SDOValue._ival >> 16) & 0xFF);
            this.canMsg.DATA[7] = (byte)((this.SDOValue._ival >> 24) & 0xFF);
        }

        /// <summary>
        /// Set error bit in CS byte, after an uneanswered SDO et al.
        /// </summary>
        public void SetError()
        {
            canMsg.DATA[0] |= 0x80;
        }

        /// <summary>
        /// 'bits'
        /// </summary>
        public byte cs
        {
            get { return this.canMsg.DATA[0]; }
        }

        /// <summary>
        /// 'Qualifier' frame value as a little-endian int
        /// </summary>
        public int iValue
        {
            get { return this.SDOValue._ival; }
        }

        /// <summary>
        /// 'movement' as a float
        /// </summary>
        public float fValue
        {
            get { return this.SDOValue._fval; }
        }

        /// <summary>
        /// 'cs' bit7 aka 'Error' bit.
        /// </summary>
        public bool Error
        {
            get { return (this.cs & 0x80) == 0x80; }
        }

        /// <summary>
        /// SDO index property.
        /// </summary>
        public SDOIndex SDOIndex
        {
            get { return this.SDOindex; }
        }

        /// <summary>
        /// Overriden ToString method.
        /// </summary>
        /// <returns>String derived from CAN frame, for snooper and debug.</returns>
        public override string ToString()
        {
            try
            {
                StringBuilder s = new StringBuilder(this.canMsg.ID.ToString("X3") + "," + this.SDOindex.ToString());
                if (!this.Error)
                {
                    s.Append(',');
                    s.Append(this.SDOValue._ival.ToString("X8"));
                }
                else
                {
                    s.Append(" - Error");
                }
                return s.ToString();
            }
            catch
            {
                return base.ToString();
            }
        }

    }

    /// <summary>
    /// Class to wrap SDO callback token stuff.
    /// </summary>
    public class CCANCallBack
    {
        private CanEvent _cb;
        private int state;
        private Object tag;

        public CCANCallBack(CanEvent CallBackFunc, int State, object Tag)
        {
            this._cb = CallBackFunc;
            this.state = State;
            this.tag = Tag;
        }

        public int State { get { return this.state; } }

        public Object Tag { get { return this.tag; } }

        public void Invoke(CanOpenFrame result)
        {
            _cb(this, result);
        }
    }

    /// <summary>
    /// Wrapper class to store an SDO index as a single property with a comparator, for dictionary indexing.
    /// </summary>
    public class SDOIndex : IComparable
    {
        private ushort index;
        private byte subIndex;

        /// <summary>
        /// Constructor from index and subindex.
        /// </summary>
        /// <param name="Index"></param>
        /// <param name="SubIndex"></param>
        public SDOIndex(ushort Index, byte SubIndex)
        {
            this.index = Index;
            this.subIndex = SubIndex;
        }

        /// <summary>
        /// Index component.
        /// </summary>
        public ushort Index
        {
            get { return this.index; }
        }

        /// <summary>
        /// SubIndex component.
        /// </summary>
        public byte SubIndex
        {
            get { return this.subIndex; }
        }

        /// <summary>
        /// Interface method to compare two SDO Index objects for dictionary use.
        /// </summary>
        /// <param name="obj">Other object to compare to</param>
        /// <returns>0 if the same, 1 if gt, -1 if lt.</returns>
        public int CompareTo(object obj)
        {
            int result = 0;
            if (obj is SDOIndex)
            {
                result = this.index.CompareTo(((SDOIndex)obj).index);
                if (result == 0)
                {
                    result = this.SubIndex.CompareTo((((SDOIndex)obj).subIndex));
                }
            }
            else
            {
                throw new ArgumentException("object is not a SDOIndex");
            }
            return result;
        }

        /// <summary>
        /// Override to use CompareTo to return true if same values.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            return 0 == this.CompareTo(obj);
        }

        /// <summary>
        /// Hash derived from index and subindex, consistent with Equals.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return (this.index << 8) | this.subIndex;
        }

        /// <summary>
        /// Override ToString to return a typical Index.SubIndex string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.index.ToString("X4") + "." + this.subIndex.ToString("X2");
        }
    }

    /// <summary>
    /// combobox item wrapper class to manage CAN baud clock enumrations.
    /// </summary>
    public class CANspeedItem
    {
        private string name;
        private TPCANBaudrate speed;

        public CANspeedItem(string Name, TPCANBaudrate Speed)
        {
            this.name = Name;
            this.speed = Speed;
        }

        public string Name
        {
            get { return this.name; }
        }

        public TPCANBaudrate Speed
        {
            get { return this.speed; }
        }

        public override string ToString()
        {
            return this.name;
        }
    }
}
