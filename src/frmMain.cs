/*
 * A Windows Forms front end that speaks Modbus RTU over one shared SerialPort. Connect toggles
 * that port with 8N1 framing and saves the port name to comport.txt, which Load reads back on the
 * next start. Each register button builds a fresh NModbus RTU master over the port and addresses
 * unit 1. Reads list holding registers in the console box, and writes send one or several register
 * values.
 */
using System.IO.Ports;
using NModbus;
using NModbus.Serial;

namespace ModbusSample
{
    public partial class frmMain : Form
    {

        SerialPort _serial = new SerialPort();

        public frmMain()
        {
            InitializeComponent();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // Restores the port name saved by the last successful connect.
            if (File.Exists("comport.txt"))
                txtComPort.Text = File.ReadAllText("comport.txt");
        }

        private void btnReadRegisters_Click(object sender, EventArgs e)
        {
            byte slaveID = 1;
            ushort start = 0;
            // Convert.ToUInt16 throws on text that is not a number or is above 65535.
            ushort numberOfPoints = Convert.ToUInt16(txtCount.Text);
            // Each call builds a new master over the shared port, which Connect must already have
            // opened; before that the box says the port is closed.
            if (!_serial.IsOpen)
            {
                txtConsole.Text = "closed serial port.";
                return;
            }
            var master = GetMaster();

            // Read Holding Registers (Function Code 0x03)
            ushort[] holdingRegisters = master.ReadHoldingRegisters(slaveID, start, numberOfPoints);
            

            string txt = string.Empty;

            for (int i = 0; i < numberOfPoints; i++)
            {
                // Labels use one-based 4xxxx numbering: with start 0 and i = 4 the line reads
                // "40005=value".
                txt += string.Format($"40{start+i+1:D3}={holdingRegisters[i]}") + Environment.NewLine;
            }

            this.txtConsole.Text = txt;

        }

        private IModbusMaster GetMaster()
        {
            var factory = new ModbusFactory();
            return factory.CreateRtuMaster(_serial);
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            byte slaveID = 1;
            // Sends 1, 2 and 3 to protocol addresses 50, 51 and 52 in a single request.
            ushort startAddress = 50;
            ushort[] registerValues = new ushort[] { 1,2,3};

            var master = GetMaster();

            // Write 3 Registers (Function Code 0x10 - FC16)
            master.WriteMultipleRegisters(slaveID, startAddress, registerValues);
        }

        /// <summary>
        /// Yazılacak adres girilir.
        /// Yazılacak değer girilir.
        /// </summary>
        private void btnWriteToRegister_Click(object sender, EventArgs e)
        {
            ushort regNo = Convert.ToUInt16(txtAddress.Text);
            // The box takes one-based register numbers, so entering 1 writes protocol address 0.
            // Zero is refused, since subtracting 1 would wrap to 65535.
            if (regNo > 0)
            {
                ushort reg = (ushort)(regNo - 1);
                var master = GetMaster();
                byte slaveID = 1;
                ushort val = Convert.ToUInt16(txtValue.Text);
                master.WriteSingleRegister(slaveID,reg,val);
            }
            else txtConsole.Text = "Adres>0 olmalı.";

        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Releases the port when the window closes, whether or not Connect was ever pressed.
            this._serial.Close();
            this._serial.Dispose();
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            SetSerialPort();
        }

        private void SetSerialPort()
        {
            // The same button both opens and closes the port, and its caption shows which action
            // comes next.
            if (_serial.IsOpen)
            {
                _serial.Close();
                txtConsole.Text = "closed serial port.";
                btnConnect.Text = "Connect";
            }
            else
            {
                _serial.PortName = txtComPort.Text;
                _serial.BaudRate = Convert.ToInt32(txtBaudRate.Text);
                _serial.DataBits = 8;
                _serial.Parity = Parity.None;
                _serial.StopBits = StopBits.One;
                // A device that does not answer within a second ends the request with a
                // TimeoutException instead of freezing the window.
                _serial.ReadTimeout = 1000;
                _serial.Open();
                txtConsole.Text = "connected...";
                btnConnect.Text = "Disconnect";
                // This runs only after Open returns, so a port name that fails to open is never
                // saved.
                File.WriteAllText("comport.txt", txtComPort.Text);
            }
        }
    }
}
