/*
 * Sends and receives XBee API frames over a serial port or a TCP socket, chosen by SetPortType
 * before connect. Outgoing data and AT commands are wrapped by send_command in a 0x7E frame with
 * big-endian length and checksum, then written by writePortBytes. Incoming bytes arrive on the
 * serial DataReceived event or an async socket receive loop and go to read_buffer. read_buffer
 * appends every chunk to a raw buffer and also cuts complete, checksum-valid frames out of
 * gw_buffer for cast_package. cast_package updates shared state (destination, local_dir, dir_ok),
 * raises events and appends payloads from the current destination to xbee_buffer, which callers
 * read and then clear.
 */
using System;
using System.Text;
using SeldeNo;
using System.IO.Ports;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;

public class XbeeComm:IXbeeComm
{
    /// <summary>
    /// comm stores the integer value of this enum, and NULL makes connect throw.
    /// </summary>
    public enum COMM{NULL=0,SERIAL=1,TCP=2};
    /// <summary>
    /// The numeric value of each member is sent unchanged as the single parameter byte of the
    /// remote NB command.
    /// </summary>
    public enum PARIDAD{NONE=0, EVEN=1, ODD=2, MARK=3};

    /// <summary>
    /// Used only when comm is SERIAL.
    /// </summary>
    private SerialPort ports;
    private int comm=0;

    private AsyncConnectionInfo connection;
    private NetworkStream netStream;

    /// <summary>
    /// Holds received bytes that have not yet formed a complete frame; read_buffer consumes it from
    /// the front.
    /// </summary>
    private byte[] gw_buffer=new byte[0];
    /// <summary>
    /// Every received byte is appended here unframed; it only shrinks when ClearDirectBuffer
    /// replaces it.
    /// </summary>
    private byte[] direct_buffer = new byte[0];
    /// <summary>
    /// Payloads of receive frames whose origin matches destination; it grows until ClearBuffer.
    /// </summary>
    public byte[] xbee_buffer=new byte[0];
    private StreamWriter fs;
    /// <summary>
    /// Set while read_buffer is parsing, so a nested call only appends its bytes and the running
    /// loop picks them up on its next pass.
    /// </summary>
    private bool reading=false;
    /// <summary>
    /// Eight-byte address placed in every outgoing data and remote AT frame, and compared with the
    /// origin of every receive frame.
    /// </summary>
    private byte[] destination = new byte[8];
    /// <summary>
    /// Filled in two halves by SH (bytes 0 to 3) and SL (bytes 4 to 7) responses in cast_package.
    /// </summary>
    private byte[] local_dir = new byte[8];
    private string c_id = "";
    private int c_vel = 0;
    private IPAddress i_id;
    private int i_port = 0;
    /// <summary>
    /// Cleared by SetDestination(string) and set again only by a successful DN response.
    /// </summary>
    private bool dir_ok = true;
    /// <summary>
    /// Milliseconds each receive handler sleeps before reading, letting the rest of a frame arrive.
    /// </summary>
    private int delay = 100;
    public bool log = false;

    /// <summary>
    /// Only records the parameters; nothing is opened until connect. SERIAL takes a port name and
    /// baud rate, TCP an IP address and port, and int.Parse or IPAddress.Parse throws on bad text.
    /// </summary>
    public void SetPortType(
        COMM comm,
        string param1,
        string param2)
    {
        if (log)
        {
            fs.WriteLine(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Iniciando Puerto [" + param1 + ":" + param2 + "]");
        }

        this.comm = (int)comm;
        if (this.comm == (int)COMM.SERIAL)
        {
            c_id = param1;
            c_vel = int.Parse(param2);
        }
        if (this.comm == (int)COMM.TCP)
        {
            i_id = IPAddress.Parse(param1);
            i_port = int.Parse(param2);
        }
    }

    public void SetRxDelay(int delay)
    {
        this.delay = delay;
    }

    /// <summary>
    /// Turning logging on always creates a new timestamped file with AutoFlush, so each line
    /// reaches disk at once; turning it off closes and drops the writer, ignoring close errors.
    /// </summary>
    public void EnableLog(bool log)
    {
        this.log = log;

        if (log)
        {
            fs = File.CreateText("comm_" + DateTime.Now.ToString("yyMMddHHmmss") + ".log");
            fs.AutoFlush = true;
        }
        else
        {
            try
            {
                fs.Close();
            }
            catch { }
            fs = null;
        }
    }

    /// <summary>
    /// Requires SetPortType first. Any failure to open is logged and rethrown as a plain Exception
    /// carrying only a short message, so the inner exception text exists only in the log.
    /// </summary>
    public bool connect()
    {
        // Brings the writer in line with the flag: a true flag with no file creates one, and a
        // false flag closes any leftover writer.
        if (!log || fs == null) EnableLog(log);

        if (log) fs.WriteLine(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Abriendo Puerto");

        bool connection = false;

        if (comm == (int)COMM.NULL)
        {
            if (log) fs.WriteLine(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Error:Dispositivo de salida nulo");
            throw new Exception("Dispositivo de salida nulo");
        }

        if (comm == (int)COMM.SERIAL)
        {
            try
            {
                ports = new SerialPort(c_id, c_vel);

                ports.ReadTimeout = 10000;

                // The handler is attached before Open so no data event is missed.
                ports.DataReceived += new SerialDataReceivedEventHandler(ports_DataReceived);

                ports.Open();

                connection = ports.IsOpen;
            }
            catch (Exception e)
            {
                if (log) fs.WriteLine(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Error:Error al abrir el puerto");
                if (log) fs.WriteLine(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Connect Exception:" + e.Message);
                throw new Exception("Error al abrir el puerto");
            }
        }

        if (comm == (int)COMM.TCP)
        {
            try
            {
                IPAddress ip_local = null;
                // The first local IPv4 address only chooses the socket's address family; EPlocal
                // is never bound.
                IPAddress[] direcs = Dns.GetHostAddresses(Dns.GetHostName());
                foreach (IPAddress ip in direcs)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                    {
                        ip_local = ip;
                        break;
                    }
                }

                IPEndPoint EPlocal = new IPEndPoint(ip_local, 0);
                IPEndPoint EPremoto = new IPEndPoint(i_id, i_port);

                this.connection = new AsyncConnectionInfo();
                this.connection.socket = new Socket(EPlocal.Address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                this.connection.socket.Connect(EPremoto);

                // The stream is used only for writes in writePortBytes, and reads come from the
                // async receive.
                netStream = new NetworkStream(this.connection.socket); 

                netStream.ReadTimeout = 10000;

                //Asincrono
                this.connection.socket.BeginReceive(
                    this.connection.buffer, 
                    0, 
                    255, 
                    SocketFlags.None, 
                    new AsyncCallback(tcp_DataReceived), 
                    this.connection.buffer);
                 
                connection = true;
            }
            catch (Exception e)
            {
                if (log) fs.WriteLine(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Error:Error al establecer la conexion ip");
                if (log) fs.WriteLine(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Connect Exception:" + e.Message);
                throw new Exception("Error al establecer la conexion ip");
            }
        }

        return connection;
    }

    /// <summary>
    /// Must follow a successful connect, since ports or connection is null otherwise.
    /// </summary>
    public void disconnect()
    {
        if (log) fs.WriteLine(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Cerrando Puerto");

        if (comm == (int)COMM.SERIAL)
        {
            ports.Close();
        }
        if (comm == (int)COMM.TCP)
        {
            this.connection.socket.Shutdown(SocketShutdown.Both);
            this.connection.socket.Close();
        }
    }

    /// <summary>
    /// Reads whatever is buffered after the delay, so one event may deliver part of a frame, one
    /// frame or several; read_buffer reassembles them. Exceptions are logged and swallowed.
    /// </summary>
    private void ports_DataReceived(object sender, SerialDataReceivedEventArgs e)
    {
        //Asincrono

        int bytes_count = 0;
        byte[] in_buffer = new byte[255];

        try
        {
            System.Threading.Thread.Sleep(delay);

            bytes_count = ports.BytesToRead;
            if (bytes_count > 0)
            {
                in_buffer = new byte[bytes_count];

                ports.Read(in_buffer, 0, bytes_count);

                read_buffer(in_buffer);
            }
        }
        catch (Exception e1)
        {
            if (log) fs.WriteLine(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Ports_DataReceived Exception:" + e1.Message);
        }
    }

    /// <summary>
    /// One step of the receive loop. EndReceive returning 0 (peer closed) or an exception ends the
    /// loop, because BeginReceive is issued again only after data was read.
    /// </summary>
    private void tcp_DataReceived(IAsyncResult result)
    {
        //Asincrono

        byte[] in_buffer = (byte[])result.AsyncState;
        int bytes_count = 0;
        byte[] out_buffer = new byte[255];

        try
        {
            System.Threading.Thread.Sleep(delay);

            bytes_count = connection.socket.EndReceive(result);

            //Por si se satura el buffer
            if (bytes_count > 0)
            {
                bytes_count = bytes_count > 255 ? 255 : bytes_count;

                out_buffer = new byte[bytes_count];
                Array.ConstrainedCopy(in_buffer, 0, out_buffer, 0, bytes_count);

                read_buffer(out_buffer);

                // A fresh array is handed to each receive, so out_buffer already copied here is
                // never overwritten by the next one.
                in_buffer = new byte[255];
                this.connection.socket.BeginReceive(
                    in_buffer, 
                    0, 
                    255, 
                    SocketFlags.None, 
                    new AsyncCallback(tcp_DataReceived), 
                    in_buffer);
            }
        }
        catch (Exception e)
        {
            if (log) fs.WriteLine(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> TCP_DataReceived Exception:" + e.Message);
        }
    }

    /// <summary>
    /// Raised after every receive frame, whether or not its payload was added to xbee_buffer.
    /// </summary>
    public event EventHandler<EventArgs> DataRecived;
    /// <summary>
    /// Raised for every raw chunk, before any framing.
    /// </summary>
    public event EventHandler<EventArgs> DirectDataRecived;
    /// <summary>
    /// Appends the chunk to both buffers, then repeatedly takes one frame off the front of
    /// gw_buffer: a 0x7E byte, a two-byte big-endian length, that many data bytes and one checksum
    /// byte. Valid frames go to cast_package; bad starts or checksums resync on the next 0x7E; an
    /// incomplete frame stops the loop until more bytes arrive.
    /// </summary>
    private void read_buffer(byte[] in_buffer)
    {
        if (log)
        {
            fs.Write(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Recibido:");
            for (int i = 0; i < in_buffer.Length; i++)
            {
                fs.Write(" " + in_buffer[i].ToString("X"));
            }
            fs.WriteLine(" (" + in_buffer.Length.ToString() + ")");
        }

        byte[] package = new byte[0];
        int size = 0;
        int tam_gw = 0;

        try
        {
            //Buffer directo
            tam_gw = direct_buffer.Length;

            Array.Resize(ref direct_buffer, tam_gw + in_buffer.Length);

            Array.ConstrainedCopy(in_buffer, 0, direct_buffer, tam_gw, in_buffer.Length);

            EventHandler<EventArgs> data = DirectDataRecived;
            if (data != null) data(this, new EventArgs()); 

            //Otros Buffers
            tam_gw = gw_buffer.Length;

            Array.Resize(ref gw_buffer, tam_gw + in_buffer.Length);

            Array.ConstrainedCopy(in_buffer, 0, gw_buffer, tam_gw, in_buffer.Length);

            if (!reading)
            {
                reading = true;

                //Mientras quede al menos un paquete
                bool fin_paquete = false;
                tam_gw = gw_buffer.Length;
                // At least three bytes are needed to read a header, so the copy below always takes
                // exactly three.
                while (tam_gw > 2 && !fin_paquete)
                {
                    if (log) fs.WriteLine(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Leyendo (" + tam_gw.ToString() + ") bytes");

                    //Cabecera
                    package = new byte[3]{0xFF,0xFF,0xFF};
                    Array.ConstrainedCopy(gw_buffer, 0, package, 0, tam_gw>=3?3:tam_gw);

                    //Checar inicio de paquete
                    if (package[0] == 0x7E)
                    {
                        //Tamaño (+1 de checksum)
                        size = (int)BitConverter.ToUInt16(new byte[2] { package[2], package[1] }, 0); ;
                        size++;

                        //Tamaño de datos (-3 de la cabecera)
                        int tam_datos = tam_gw - 3;

                        //Checar Tamaño Correcto y que tenga al menos 3 bytes ademas de la cabecera
                        if (tam_gw > 3 && size <= tam_datos)
                        {
                            int safe_size = size > (gw_buffer.Length - 3) ?
                                (gw_buffer.Length - 3) :
                                size;

                            //Ajusta el paquete con el tamaño (sin cabecera)
                            package = new byte[safe_size];
                            Array.ConstrainedCopy(gw_buffer, 3, package, 0, safe_size);

                            //Checksum
                            byte chk = 0;
                            // Sums every data byte except the last; the frame is valid when 0xFF
                            // minus that sum modulo 256 equals the last byte. Example: data 08 01
                            // 4E 44 sums to 0x9B, so the checksum byte must be 0x64.
                            for (int i = 0; i < safe_size - 1; i++)
                            {
                                chk += package[i];
                            }
                            chk = (byte)(0xFF - chk);

                            //Checar Checksum
                            if (chk == package[safe_size - 1])
                            {
                                //Manda a analizar el contenido de paquete
                                this.cast_package(package);

                                //Desechar el paquete procesado del buffer
                                byte[] gw_buffer_temp = gw_buffer;
                                // Shifts the remaining bytes left within the same array
                                // (gw_buffer_temp is the same reference), then trims the tail to
                                // drop the frame just handled.
                                Array.ConstrainedCopy(gw_buffer_temp, size + 3, gw_buffer, 0, tam_datos - size);
                                Array.Resize(ref gw_buffer, tam_datos - size);
                            }
                            else
                            {
                                if (log) fs.WriteLine(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Error de Checksum (" + chk.ToString("X") + ")");

                                //Error de Checkum - desecha y sigue buscando paquetes
                                int index_d = Array.IndexOf(gw_buffer, (byte)0x7E, 1);
                                if (index_d > 0)
                                {
                                    //Buscar siguiente paquete
                                    byte[] gw_buffer_temp = gw_buffer;
                                    Array.ConstrainedCopy(gw_buffer_temp, index_d, gw_buffer, 0, gw_buffer_temp.Length - index_d);
                                    Array.Resize(ref gw_buffer, gw_buffer_temp.Length - index_d);
                                }
                                else
                                {
                                    //Limpiar buffer
                                    gw_buffer = new byte[0];
                                }
                            }
                        }
                        else
                        {
                            if (log) fs.WriteLine(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Error de Tamaño (" + tam_datos.ToString() + ")");

                            // An incomplete frame whose header claims more than 256 bytes discards
                            // the whole buffer instead of waiting for it.
                            if (size > 256)
                            {
                                gw_buffer = new byte[0];
                            }

                            //No hay paquetes Completos
                            fin_paquete = true; // Se sale del while
                        }
                    }
                    else
                    {
                        if (log) fs.WriteLine(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Error de Cabecera");

                        //Buscar Inicio de paquete
                        int index_d = Array.IndexOf(gw_buffer, (byte)0x7E, 1);
                        if (index_d > 0)
                        {
                            //Hay un inicio de paquete en algun momento
                            byte[] gw_buffer_temp = gw_buffer;
                            Array.ConstrainedCopy(gw_buffer_temp, index_d, gw_buffer, 0, gw_buffer_temp.Length - index_d);
                            Array.Resize(ref gw_buffer, gw_buffer_temp.Length - index_d);
                        }
                        else
                        {
                            //No hay ningun inicio en el buffer se va el buffer
                            gw_buffer = new byte[0];
                        }
                    }

                    tam_gw = gw_buffer.Length;
                }

                reading = false;
            }
        }
        catch (Exception e)
        {
            if (log) fs.WriteLine(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Read_Buffer Exception:" + e.Message);
        }
    }

    /// <summary>
    /// Gets one frame's data without the header, whose last byte is the checksum, and dispatches on
    /// its first byte. Index errors from short frames are caught and logged, so a malformed frame
    /// is simply dropped.
    /// </summary>
    private void cast_package(byte[] buffer)
    {
        try
        {
            int bytes_count = buffer.Length;

            //Tipo de paquete XBEE
            if (buffer[0] == 0x88) //Local AT Command Response
            {
                // In these responses bytes 2 and 3 hold the two command letters and byte 4 the
                // status; only status 0 changes any state.
                switch (buffer[4])
                {
                    case 0x00:
                        // 68 and 78 are the characters D and N, matching the comment.
                        if (buffer[2] == 68 && buffer[3] == 78) //DN Command Response
                        {
                            for (int i = 0; i < 8; i++)
                            {
                                // Bytes 7 to 14 become the destination that SetDestination(string)
                                // waits for.
                                this.destination[i] = buffer[i+7]; //Leer direccion recibida
                            }
                            this.dir_ok = true;
                        }

                        if (buffer[2] == 78 && buffer[3] == 68) //ND Command Response
                        {
                            byte[] net_dir = new byte[2] { buffer[5], buffer[6] };
                            byte[] xbee_dir = new byte[8] { buffer[7], buffer[8], buffer[9], buffer[10], buffer[11], buffer[12], buffer[13], buffer[14] };
                            string xbee_id = "";
                            // The node identifier runs from byte 15 up to the first zero byte.
                            for (int i = 15; buffer[i] != 0x00; i++)
                            {
                                xbee_id += (char)buffer[i];
                            }

                            EventHandler<NDEventArgs> nd = NodeDiscovered;
                            if (nd != null) nd(this, new NDEventArgs(xbee_dir,net_dir,xbee_id)); 
                        }

                        if (buffer[2] == 83 && buffer[3] == 76) //SL Command Response
                        {
                            // Copies everything from byte 5 up to, but not including, the
                            // checksum; SetRemoteDestinationToThis reads the resulting local_dir.
                            for (int i = 5; i < bytes_count - 1; i++)
                            {
                                this.local_dir[i - 5 + 4] = buffer[i];
                            }
                        }

                        if (buffer[2] == 83 && buffer[3] == 72) //SH Command Response
                        {
                            for (int i = 5; i < bytes_count - 1; i++)
                            {
                                this.local_dir[i - 5] = buffer[i];
                            }
                        }
                        break;

                    case 0x01:
                        break;

                    case 0x02:
                        break;

                    case 0x03:
                        break;
                }
            }

            if (buffer[0] == 0x97) //Remote AT Command Response
            {
                switch (buffer[14])
                {
                    case 0x00:
                        break;

                    case 0x01:
                        break;

                    case 0x02:
                        break;

                    case 0x03:
                        break;
                }
            }

            if (buffer[0] == 0x90) //Receive Packet - Paquetes funcionales por AP
            {
                //Extraer direccion origen de los datos
                byte[] origin = new byte[8];
                // Bytes 1 to 8 of a receive frame hold the sender's eight-byte address.
                Array.ConstrainedCopy(buffer, 1, origin, 0, 8);

                //Comparar si es desde el destino
                bool equal_dir = true;
                for (int i = 0; i < 8; i++)
                {
                    equal_dir = equal_dir && (this.destination[i] == origin[i]);
                }
                
                //Recortar la cabecera
                byte[] new_buffer = new byte[bytes_count - 13];
                Array.ConstrainedCopy(buffer, 12, new_buffer, 0, bytes_count - 13);

                if (log)
                {
                    fs.Write(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Desempaquetado:");
                    for (int i = 0; i < new_buffer.Length; i++)
                    {
                        fs.Write(" " + new_buffer[i].ToString("X"));
                    }
                    fs.WriteLine();
                }

                //Poner el paquete recortado en el buffer principal
                if (equal_dir)
                {
                    int tam = xbee_buffer.Length;

                    Array.Resize(ref xbee_buffer, tam + new_buffer.Length);

                    Array.ConstrainedCopy(new_buffer, 0, xbee_buffer, tam, new_buffer.Length);

                    if (log) fs.WriteLine(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Buffer Expandido (" + xbee_buffer.Length.ToString() + ") bytes");
                }
                else
                {
                    if (log) fs.WriteLine(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Datos recibidos de otro destino");
                }

                EventHandler<EventArgs> data = DataRecived;
                if (data != null) data(this, new EventArgs()); 
            }

            if (buffer[0] == 0x95) //Node Identification Indicator 
            {
            }

            if (buffer[0] == 0x8B) //Transmit Status 
            {
                string str_chk="";
                    // The status at byte 5 is only turned into text for the log; nothing else
                    // reacts to it.
                    switch (buffer[5])
                    {
                        case 0:
                            str_chk += "OK";
                            break;

                        case 2:
                            str_chk += "CCA Failture";
                            break;

                        case 21:
                            str_chk += "Invalid destination endpoint";
                            break;

                        case 33:
                            str_chk += "Network ACK Failure";
                            break;

                        case 34:
                            str_chk += "Not Joined to Network";
                            break;

                        case 35:
                            str_chk += "Self-addressed";
                            break;

                        case 36:
                            str_chk += "Address Not Found";
                            break;

                        case 37:
                            str_chk += "Route Not Found";
                            break;

                        case 1:
                            //No ACK Recived
                            break;
                    }

                if (log) fs.WriteLine(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Resultado de Transmision:" + str_chk);
            }
        }
        catch (Exception e)
        {
            if (log) fs.WriteLine(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Cast_Package Exception:" + e.Message);
        }
    }

    public event EventHandler<NDEventArgs> NodeDiscovered;

    /// <summary>
    /// Carries one node discovery reply: xbee_dir is the eight-byte address, xbee_my the two bytes
    /// that precede it, xbee_id the name text.
    /// </summary>
    public class NDEventArgs : EventArgs
    {
        public byte[] xbee_dir;
        public byte[] xbee_my;
        public string xbee_id;

        public NDEventArgs(byte[] xbee_dir, byte[] xbee_my, string xbee_id)
        {
            this.xbee_dir = xbee_dir;
            this.xbee_my = xbee_my;
            this.xbee_id = xbee_id;
        }
    }

    /// <summary>
    /// Returns the live array, not a copy, and leaves it in place; call ClearDirectBuffer to start
    /// over.
    /// </summary>
    public byte[] ReadDirectBuffer()
    {
        byte[] buffer = direct_buffer;

        if (log)
        {
            fs.Write(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Leido Directo:");
            for (int i = 0; i < buffer.Length; i++)
            {
                fs.Write(" " + buffer[i].ToString("X"));
            }
            fs.WriteLine();
        }

        return buffer;
    }

    public void ClearDirectBuffer()
    {
        int tam = direct_buffer.Length;
        direct_buffer = new byte[0];

        if (log) fs.WriteLine(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Buffer Directo Descartado (" + tam.ToString() + " bytes)");
    }

    /// <summary>
    /// Returns the live array and does not consume it; callers use ClearBuffer afterwards,
    /// otherwise later payloads keep being appended after the old ones.
    /// </summary>
    public byte[] ReadBuffer()
    {
        byte[] buffer = xbee_buffer;

        if (log)
        {
            fs.Write(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Leido:");
            for (int i = 0; i < buffer.Length; i++)
            {
                fs.Write(" " + buffer[i].ToString("X"));
            }
            fs.WriteLine();
        }

        return buffer;
    }

    public string ReadHexBuffer()
    {
        byte[] buffer = xbee_buffer; 

        string salida = "";

        for (int i = 0; i < buffer.Length; i++)
        {
            string cs=buffer[i].ToString("X");
            // Pads single-digit values, so bytes 0A FF become "0AFF".
            if (cs.Length == 1) cs = "0" + cs;

            salida += cs;
        }

        if (log) fs.WriteLine(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Leido: " + salida);

        return salida;
    }

    public void ClearBuffer()
    {
        int tam = xbee_buffer.Length;
        xbee_buffer = new byte[0];

        if (log) fs.WriteLine(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Buffer Descartado (" + tam.ToString() + " bytes)");
    }

    public bool BytesInBuffer()
    {
        return xbee_buffer.Length > 0;
    }

    /// <summary>
    /// Replies arrive asynchronously, each raising NodeDiscovered through cast_package.
    /// </summary>
    public void NodeDiscovery()
    {
        SendATcommand("ND");
    }

    public void SetIdentifier(string str)
    {
        // Two leading bytes, the letters N and I, then a fixed 20-byte name: longer names are cut
        // at 20, shorter ones padded with spaces, for example "AB" plus 18 spaces.
        byte[] comando = new byte[24];
        comando[0] = (byte)0x08;
        comando[1] = (byte)0x01;
        comando[2] = (byte)'N';
        comando[3] = (byte)'I';
        int i2 = 0;
        for (i2 = 0; i2 < 20 && i2 < str.Length; i2++)
        {
            comando[4 + i2] = (byte)str[i2];
        }
        for (int i = i2; i < 20; i++)
        {
            comando[4 + i] = (byte)' ';
        }

        send_command(comando);
    }

    /// <summary>
    /// Sends DN and blocks for one second; the result is true only if cast_package handled a
    /// successful DN response in that time, which also replaces destination.
    /// </summary>
    public bool SetDestination(string str)
    {
        byte[] comando = new byte[4 + str.Length];
        comando[0] = (byte)0x08;
        comando[1] = (byte)0x01;
        comando[2] = (byte)'D';
        comando[3] = (byte)'N';
        int i = 0;
        for (i = 0; i < 20 && i < str.Length; i++)
        {
            comando[4 + i] = (byte)str[i];
        }

        send_command(comando);

        dir_ok = false;

        System.Threading.Thread.Sleep(1000);

        return dir_ok;
    }
 
    /// <summary>
    /// Keeps the caller's array itself; it needs at least eight bytes because outgoing frames read
    /// indexes 0 to 7.
    /// </summary>
    public bool SetDestination(byte[] dir)
    {
        destination = dir;

        return true;
    }

    /// <summary>
    /// Each address byte is cast to a char and SendRemoteATcommand casts it back with (byte), so
    /// all values 0 to 255 survive. DH takes bytes 0 to 3, DL bytes 4 to 7, then WR, each followed
    /// by a one-second pause. Any other length sends nothing and returns false.
    /// </summary>
    public bool SetRemoteDestination(byte[] dir)
    {
        if (dir.Length == 8)
        {
            SendRemoteATcommand(
                "DH" + (char)dir[0] + (char)dir[1] + 
                        (char)dir[2] + (char)dir[3]
                );

            System.Threading.Thread.Sleep(1000);

            SendRemoteATcommand(
                "DL" + (char)dir[4] + (char)dir[5] + 
                        (char)dir[6] + (char)dir[7]
                );

            System.Threading.Thread.Sleep(1000);

            SendRemoteATcommand("WR");

            System.Threading.Thread.Sleep(1000);
        }

        return dir.Length == 8;
    }

    /// <summary>
    /// Relies on the SL and SH responses reaching cast_package within the one-second pauses;
    /// otherwise local_dir keeps its earlier contents, which starts as all zeros, and is still
    /// sent.
    /// </summary>
    public bool SetRemoteDestinationToThis()
    {
        bool salida = false;
        try
        {
            //Leer Direccion este
            SendATcommand("SL");
            
            System.Threading.Thread.Sleep(1000);
            
            SendATcommand("SH");

            System.Threading.Thread.Sleep(1000);
            
            //De este paquete se obtiene la direccion de este

            salida = SetRemoteDestination(local_dir);
        }
        catch
        {
        }

        return salida;
    }

    public bool SetRemoteIdentifier(string str)
    {
        bool salida = false;
        try
        {
            SendRemoteATcommand("NI" + str);

            System.Threading.Thread.Sleep(1000);

            SendRemoteATcommand("WR");

            System.Threading.Thread.Sleep(1000);

            salida = true;
        }
        catch
        {
        }

        return salida;
    }

    /// <summary>
    /// The range is checked before mapping, so the eight standard rates turn into codes 0 to 7; any
    /// other rate in range is sent as its own value.
    /// </summary>
    public bool SetRemoteSerialDataRate(int rate)
    {
        bool salida = false;
        if (rate >= 128 && rate <= 921600)
        {
            if(rate==1200)rate=0x00;
            if (rate == 2400) rate = 0x01;
            if (rate == 4800) rate = 0x02;
            if (rate == 9600) rate = 0x03;
            if (rate == 19200) rate = 0x04;
            if (rate == 38400) rate = 0x05;
            if (rate == 57600) rate = 0x06;
            if (rate == 115200) rate = 0x07;

            try
            {
                byte[] num=new byte[0];
                
                // Picks the smallest width and reverses the BitConverter bytes into big-endian
                // order on a little-endian host. Example: 9600 becomes one byte 03; 230400 becomes
                // 00 03 84 00.
                if(rate <= 0xff)
                    num = new byte[1]{ (byte)rate };
                else if(rate <= 0xffff)
                    num = BitConverter.GetBytes((short)rate);
                else if(rate <= 921600)
                    num = BitConverter.GetBytes(rate);

                string str = "BD";

                for (int i = 0; i < num.Length; i++ )
                {
                    str += (char)num[num.Length -1 -i]; 
                }
                
                SendRemoteATcommand(str);

                System.Threading.Thread.Sleep(1000);

                SendRemoteATcommand("WR");

                System.Threading.Thread.Sleep(1000);

                salida = true;
            }
            catch
            {
            }
        }
        else
        {
            throw new Exception("Velocidad no soportada");
        }

        return salida;
    }

    /// <summary>
    /// For example EVEN sends NB followed by byte 1, then WR.
    /// </summary>
    public bool SetRemoteSerialParity(PARIDAD parity)
    {
        bool salida = false;
        byte c = (byte)((int)parity);
        try
        {
            SendRemoteATcommand("NB"+(char)c);

            System.Threading.Thread.Sleep(1000);

            SendRemoteATcommand("WR");

            System.Threading.Thread.Sleep(1000);

            salida = true;
        }
        catch
        {
        }

        return salida;
    }

    public bool SetRemoteSerialStopBits(int bits)
    {
        bool salida = false;

        // One stop bit is sent as 0 and two as 1; any other count throws before anything is sent.
        if(bits >= 1 && bits <= 2)
        {
            if (bits == 1) bits = 0;
            if (bits == 2) bits = 1;
            
            try
            {
                SendRemoteATcommand("SB" + (char)bits);

                System.Threading.Thread.Sleep(1000);

                SendRemoteATcommand("WR");

                System.Threading.Thread.Sleep(1000);

                salida = true;
            }
            catch
            {
            }
        }
        else
        {
            throw new Exception("Bits de parada no soportado");
        }

        return salida;
    }

    /// <summary>
    /// One byte per character by plain cast; no text encoding is applied.
    /// </summary>
    public void SendString(string str)
    {
        byte[] sendBytes = new byte[str.Length];

        for (int i = 0; i < str.Length; i++)
        {
            sendBytes[i] = (byte)str[i];
        }

        SendBytes(sendBytes);
    }

    public void SendHexString(string str)
    {
        // An odd final character is ignored: "0A1" sends only 0A. Non-hex pairs make byte.Parse
        // throw before anything is sent.
        int len = (int)Math.Floor((double)(str.Length / 2.0));
        byte[] hex = new byte[len];

        for (int i = 0; i < len; i++)
        {
            hex[i] = byte.Parse(str[2*i] + "" + str[2*i+1], System.Globalization.NumberStyles.HexNumber);
        }

        SendBytes(hex);
    }

    /// <summary>
    /// Builds a 14-byte header in front of the payload: two leading bytes, destination at 2 to 9,
    /// FF FE at 10 and 11, two zero bytes, then the data; send_command adds the frame wrapper.
    /// </summary>
    public void SendBytes(byte[] str)
    {
        if (log)
        {
            fs.Write(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Empaquetando:");
            for (int i = 0; i < str.Length; i++)
            {
                fs.Write(" " + str[i].ToString("X"));
            }
            fs.WriteLine();
        }

        byte[] data = new byte[14 + str.Length];

        data[0] = (byte)0x10;
        data[1] = (byte)0x01;

        //Direccion Destino
        for (int i = 0; i < 8; i++)
        {
            data[i + 2] = this.destination[i];
        }

        data[10] = (byte)0xFF;
        data[11] = (byte)0xFE;

        data[12] = (byte)0x00;
        data[13] = (byte)0x00;

        for (int i = 0; i < str.Length; i++)
        {
            data[i + 14] = str[i];
        }

        send_command(data);
    }

    /// <summary>
    /// Writes the bytes as given, with no frame header or checksum.
    /// </summary>
    public void DirectSendBytes(byte[] str)
    {
        if (log)
        {
            fs.Write(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Enviando:");
            for (int i = 0; i < str.Length; i++)
            {
                fs.Write(" " + str[i].ToString("X"));
            }
            fs.WriteLine();
        }

        writePortBytes(str);
    }

    /// <summary>
    /// The frame data is two leading bytes followed by the command letters and any parameter
    /// characters, each char cast to one byte.
    /// </summary>
    public void SendATcommand(string str)
    {
        byte[] command=new byte[2+str.Length];

        command[0] = (byte)0x08;
        command[1] = (byte)0x01;

        for (int i = 0; i < str.Length; i++)
        {
            command[i+2] = (byte)str[i];
        }

        send_command(command);
    }

    /// <summary>
    /// Same header layout as SendBytes up to byte 11, then one byte 0x02 and the command text; the
    /// target is always the current destination.
    /// </summary>
    public void SendRemoteATcommand(string str)
    {
        byte[] command = new byte[13 + str.Length];

        command[0] = (byte)0x17;
        command[1] = (byte)0x01;

        //Direccion Destino
        for (int i = 0; i < 8; i++)
        {
            command[i + 2] = this.destination[i];
        }

        command[10] = (byte)0xFF;
        command[11] = (byte)0xFE;

        command[12] = (byte)0x02;

        for (int i = 0; i < str.Length; i++)
        {
            command[i + 13] = (byte)str[i];
        }

        send_command(command);
    }

    /// <summary>
    /// Wraps command as 7E, length high byte, length low byte, the data, and 0xFF minus the byte
    /// sum. Example: 08 01 4E 44 becomes 7E 00 04 08 01 4E 44 64.
    /// </summary>
    private void send_command(byte[] command)
    {
        byte[] data = new byte[command.Length + 4 ];

        data[0] = 0x7E;

        // GetBytes returns the int least significant byte first on a little-endian host, so index
        // 1 is the high byte.
        data[1] = BitConverter.GetBytes(command.Length)[1];
        data[2] = BitConverter.GetBytes(command.Length)[0];

        byte chk = 0;

        for (int i = 0; i < command.Length; i++)
        {
            data[i + 3] = command[i];
            chk+=command[i];
        }

        data[data.Length - 1] = (byte)(0xFF - chk);
        
        if (log)
        {
            fs.Write(DateTime.Now.ToString("dd/MM/yy HH:mm:ss.fff") + " -> Enviando:");
            for(int i=0;i<data.Length;i++)
            {
                fs.Write(" " + data[i].ToString("X"));
            }
            fs.WriteLine();
        }
        
        writePortBytes(data);
    }

    /// <summary>
    /// With comm NULL nothing is written and no error is raised.
    /// </summary>
    private void writePortBytes(byte[] s)
    {
        if (comm == (int)COMM.SERIAL)
        {
            ports.Write(s, 0, s.Length);
        }
        if (comm == (int)COMM.TCP)
        {
            netStream.Write(s, 0, s.Length);
        }
    }

    /// <summary>
    /// Its buffer serves only the first receive; tcp_DataReceived gets each later buffer through
    /// AsyncState.
    /// </summary>
    private class AsyncConnectionInfo
    {
        public Socket socket;
        public byte[] buffer = new byte[255];
    }
}
