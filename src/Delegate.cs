/*
 * Handler signatures for CAN traffic. Each passes the sender and one frame, NMT, SDO or PDO
 * object.
 */
namespace CanMonitor
{
    public delegate void CanEvent(object sender, CanOpenFrame CANdata);
    public delegate void CanNmtEvent(object sender, CanOpenNmtCtl CANdata);
    public delegate void CanSDOEvent(object sender, CanOpenSDO SDOdata);
    public delegate void CanPDOEvent(object sender, CanOpenPDO PDOdata);
}
