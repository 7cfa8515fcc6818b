/*
 * Declares the contract a caller uses to drive an XBee link: open and close a serial or TCP port,
 * send raw, hex, string or AT data, and read the received payload buffer. Configure the port type
 * before connecting.
 */
namespace SeldeNo
{
    public interface IXbeeComm
    {
        bool connect();
        void disconnect();
        void SetRxDelay(int delay);
        void EnableLog(bool log);
        void NodeDiscovery();
        string ReadHexBuffer();
        byte[] ReadBuffer();
        void ClearBuffer();
        bool BytesInBuffer();
        void SendHexString(string str);
        void SendString(string str);
        void SendBytes(byte[] str);
        void SendATcommand(string str);
        void SendRemoteATcommand(string str);
        void SetIdentifier(string str);
        bool SetDestination(string str);
        bool SetDestination(byte[] dir);
        bool SetRemoteDestinationToThis();
        bool SetRemoteIdentifier(string str);
        bool SetRemoteSerialDataRate(int rate);
        bool SetRemoteSerialParity(XbeeComm.PARIDAD parity);
        bool SetRemoteSerialStopBits(int bits);

        /// <summary>
        /// Both parameters are strings parsed by the implementation, so a non-numeric second value
        /// fails there.
        /// </summary>
        void SetPortType(XbeeComm.COMM comm,string param1,string param2);
    }
}
