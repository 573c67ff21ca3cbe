/*
 * Drives frmMain by setting its text boxes and clicking its buttons, then checking the console
 * text box, button captions and comport.txt. The constructor switches the process into a fresh
 * temp directory, so the form reads and writes its own comport.txt there. Dispose closes the form,
 * kills any slave process, restores the directory and deletes it. Tests that need a device call
 * Connect first; ReadRegisters then turns the console text into one line per register.
 */
using System.Diagnostics;
using System.IO.Ports;
using System.Reflection;
using ModbusSample;
using Xunit;

namespace ModbusSample.Tests
{
    // One class, so that xunit never makes forms on two threads at once. Each test has its own
    // working directory (for comport.txt) and, where it needs a device, its own stand-in slave.
    public class FrmMainTests : IDisposable
    {
        private readonly string _directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// Field initializers run before the constructor body, so this records the directory that
        /// was current before the constructor changes it.
        /// </summary>
        private readonly string _previousDirectory = Directory.GetCurrentDirectory();
        private Process _slave;
        private frmMain _form;

        public FrmMainTests()
        {
            Directory.CreateDirectory(_directory);
            Directory.SetCurrentDirectory(_directory);
        }

        public void Dispose()
        {
            // Closing a modelessly shown form disposes it, so this check skips a second Close
            // after a test has already closed the form.
            if (_form != null && !_form.IsDisposed)
                _form.Close();
            if (_slave != null && !_slave.HasExited)
                _slave.Kill();
            Directory.SetCurrentDirectory(_previousDirectory);
            Directory.Delete(_directory, true);
        }

        private void ShowForm()
        {
            _form = new frmMain();
            _form.Show();
        }

        /// <summary>
        /// The string indexer looks only at the form's direct children and gives null for a name it
        /// does not find, so the cast yields null rather than throwing.
        /// </summary>
        private T Get<T>(string name) where T : Control => (T)_form.Controls[name];

        private void Click(string button) => Get<Button>(button).PerformClick();

        // Starts the stand-in slave on a path of this test's own and connects the form to it.
        private string Connect()
        {
            string script = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binary folder until an ancestor holds the script; if none
            // does, GetDirectoryName reaches null at the root and Path.Combine throws.
            while (!File.Exists(Path.Combine(script, "stubs", "modbus_slave.py")))
                script = Path.GetDirectoryName(script);
            string path = Path.Combine(_directory, "modbus-device");
            _slave = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(script, "stubs", "modbus_slave.py")}\" \"{path}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // Blocks until the script writes its first line, which must be the device path it was
            // given, so the form connects only once that line has come.
            Assert.Equal(path, _slave.StandardOutput.ReadLine());
            ShowForm();
            Get<TextBox>("txtComPort").Text = path;
            Click("btnConnect");
            return path;
        }

        private string[] ReadRegisters(int count)
        {
            Get<TextBox>("txtCount").Text = count.ToString();
            Click("btnReadRegisters");
            // Dropping empty entries means a trailing newline adds no element, so the array length
            // equals the number of registers shown.
            return Get<TextBox>("txtConsole").Text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void LoadRestoresTheSavedPort()
        {
            File.WriteAllText("comport.txt", "/dev/ttyUSB3");
            ShowForm();
            Assert.Equal("/dev/ttyUSB3", Get<TextBox>("txtComPort").Text);
        }

        [Fact]
        public void ConnectOpensAndSavesThePortAndPressedAgainCloses()
        {
            string path = Connect();
            Assert.Equal("connected...", Get<TextBox>("txtConsole").Text);
            Assert.Equal("Disconnect", Get<Button>("btnConnect").Text);
            Assert.Equal(path, File.ReadAllText("comport.txt"));

            Click("btnConnect");
            Assert.Equal("closed serial port.", Get<TextBox>("txtConsole").Text);
            Assert.Equal("Connect", Get<Button>("btnConnect").Text);
        }

        [Fact]
        public void WriteGoesToTheOneBasedRegisterThatReadShows()
        {
            Connect();
            Get<TextBox>("txtAddress").Text = "40";
            Get<TextBox>("txtValue").Text = "1234";
            Click("btnWriteToRegister");

            string[] lines = ReadRegisters(45);
            Assert.Equal(45, lines.Length);
            // Line i shows register 40001+i, so writing address 40 lands on index 39 as 40040, and
            // the other 44 of the 45 lines read 0.
            Assert.Equal("40001=0", lines[0]);
            Assert.Equal("40040=1234", lines[39]);
            Assert.Equal("40045=0", lines[44]);
            Assert.Equal(44, lines.Count(line => line.EndsWith("=0")));
        }

        [Fact]
        public void ReadFromADeviceThatDoesNotAnswerTimesOut()
        {
            Connect();
            // The stopped slave answers again after three seconds, so a read without a timeout
            // returns instead of throwing; its late reply must not be taken for the next one.
            Process.Start("kill", $"-STOP {_slave.Id}").WaitForExit();
            // The slave is resumed 3000 ms later, after the read below has already timed out.
            Task resume = Task.Delay(3000).ContinueWith(_ => Process.Start("kill", $"-CONT {_slave.Id}").WaitForExit());
            Assert.Throws<TimeoutException>(() => ReadRegisters(3));
            resume.Wait();
            // Gives the late reply time to arrive and wait in the input buffer, so the next read
            // must still return exactly its own 5 registers.
            Thread.Sleep(500);
            Assert.Equal(5, ReadRegisters(5).Length);
        }

        [Fact]
        public void TestWritesOneTwoThreeToRegistersFiftyToFiftyTwo()
        {
            Connect();
            Click("btnTest");

            string[] lines = ReadRegisters(55);
            // Skip(49) starts at 40050, so the window covers one untouched register on each side
            // of the three written values.
            Assert.Equal(new[] { "40050=0", "40051=1", "40052=2", "40053=3", "40054=0" }, lines.Skip(49).Take(5));
        }

        [Fact]
        public void AddressZeroIsRefusedWithoutWriting()
        {
            // No port is open: a write that was tried would throw.
            ShowForm();
            Get<TextBox>("txtAddress").Text = "0";
            Get<TextBox>("txtValue").Text = "5";
            Click("btnWriteToRegister");
            // With no open port, any attempted write would throw, so seeing exactly this message
            // shows that the address check came first.
            Assert.Equal("Adres>0 olmalı.", Get<TextBox>("txtConsole").Text);
        }

        [Fact]
        public void ClosingTheWindowClosesThePort()
        {
            Connect();
            // Reads the private _serial field by name; if that field is renamed, GetField returns
            // null and this line throws.
            var serial = (SerialPort)typeof(frmMain).GetField("_serial", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_form);
            Assert.True(serial.IsOpen);
            _form.Close();
            Assert.False(serial.IsOpen);
        }
    }
}
