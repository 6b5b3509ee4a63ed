using System.IO.Ports;

namespace self
{
    /// <summary>
    /// The machine's serial ports.
    /// </summary>
    public static class OPOSReg
    {
        /// <summary>
        /// One entry a port: "PV#SERIALNO@PORT description". A port with no USB identity has PV
        /// "Default" and the serial number 00000000.
        /// </summary>
        public static string[] GetPortInf()
        {
            string[] ports = SerialPort.GetPortNames();
            string[] info = new string[ports.Length];
            for (int i = 0; i < ports.Length; i++)
                info[i] = "Default#00000000@" + ports[i] + " Serial Port";
            return info;
        }
    }
}
