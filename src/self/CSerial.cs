using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Threading;

namespace self
{
    /// <summary>
    /// Values a timed-out read fills its buffer with.
    /// </summary>
    public static class RT
    {
        public const byte NONE = 0;
    }

    /// <summary>
    /// The display's serial link, over System.IO.Ports.SerialPort. Every read takes a timeout in
    /// milliseconds and never throws for want of data.
    /// </summary>
    public class CSerial
    {
        SerialPort port = new SerialPort();

        public bool IsOpen { get { return port.IsOpen; } }

        public bool DsrHolding { get { return port.IsOpen && port.DsrHolding; } }

        public int BytesToRead { get { return port.IsOpen ? port.BytesToRead : 0; } }

        public bool Open(string portName, int baudRate)
        {
            Close();
            port.PortName = portName;
            port.BaudRate = baudRate;
            return Open();
        }

        /// <summary>
        /// Reopens the port with the last name and baud rate.
        /// </summary>
        public bool Open()
        {
            try
            {
                if (!port.IsOpen)
                {
                    port.DtrEnable = true;
                    port.RtsEnable = true;
                    port.Open();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void Close()
        {
            try
            {
                if (port.IsOpen) port.Close();
            }
            catch { }
        }

        /// <summary>
        /// Drops what has come in and not been read, so the next read gets only the answer to
        /// what is sent next. What was written is still sent.
        /// </summary>
        public void ClearComPortBuff()
        {
            if (port.IsOpen) port.DiscardInBuffer();
        }

        /// <summary>
        /// Writes the bytes; with bClear the unread input is dropped first.
        /// </summary>
        public void SendData(byte[] data, bool bClear = true)
        {
            if (bClear) ClearComPortBuff();
            ComPortWrite(data, 0, data.Length);
        }

        public void Send(byte[] data, bool bClear = true)
        {
            SendData(data, bClear);
        }

        public void ComPortWrite(byte[] data, int offset, int count)
        {
            if (port.IsOpen) port.Write(data, offset, count);
        }

        /// <summary>
        /// Waits up to timeout ms until at least size bytes are waiting.
        /// </summary>
        public bool CheckComPortBuffSize(int size, int timeout)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (BytesToRead < size)
            {
                if (!port.IsOpen || sw.ElapsedMilliseconds >= timeout) return false;
                Thread.Sleep(1);
            }
            return true;
        }

        /// <summary>
        /// Reads until the stop byte (kept) with nothing more waiting, or until nothing comes for
        /// timeout ms. A block already received whole (the HP220 and LD settings) is read past the
        /// stop bytes inside it.
        /// </summary>
        public byte[] TransferComplete(byte stop, int timeout)
        {
            List<byte> data = new List<byte>();
            while (CheckComPortBuffSize(1, timeout))
            {
                byte b = (byte)port.ReadByte();
                data.Add(b);
                if (b == stop && BytesToRead == 0) break;
            }
            return data.ToArray();
        }

        /// <summary>
        /// Reads count bytes; what does not come within timeout ms stays fill.
        /// </summary>
        public byte[] ReadByte(int count, int timeout, byte fill = 0)
        {
            byte[] data = new byte[count];
            for (int i = 0; i < count; i++) data[i] = fill;
            ReadData(ref data, count, 0, timeout);
            return data;
        }

        public int ReadData(ref byte[] buffer, int count, int timeout)
        {
            return ReadData(ref buffer, count, 0, timeout);
        }

        /// <summary>
        /// Reads up to count bytes into buffer from offset within timeout ms; returns how many came.
        /// </summary>
        public int ReadData(ref byte[] buffer, int count, int offset, int timeout)
        {
            int got = 0;
            Stopwatch sw = Stopwatch.StartNew();
            while (got < count && port.IsOpen && sw.ElapsedMilliseconds < timeout)
            {
                int n = port.BytesToRead;
                if (n > 0) got += port.Read(buffer, offset + got, Math.Min(n, count - got));
                else Thread.Sleep(1);
            }
            return got;
        }

        public int Read(ref byte[] buffer, int count, int timeout)
        {
            return ReadData(ref buffer, count, 0, timeout);
        }

        /// <summary>
        /// Sends the command and tells whether it is answered by count bytes of the expected value.
        /// </summary>
        public bool Check_return(byte[] command, byte expected = 0xAA, int count = 1)
        {
            SendData(command);
            byte[] reply = ReadByte(count, 1000, (byte)~expected);
            foreach (byte b in reply)
                if (b != expected) return false;
            return true;
        }
    }
}
