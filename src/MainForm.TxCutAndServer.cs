/*
 * Builds a fixed-length binary event frame from the alarm, zone and sensor combo boxes and
 * broadcasts it through the server's Send_all, and starts and stops the TCP server that the send
 * relies on. Start creates the provider and server and enables the three panels; Close stops the
 * server and disables them again. Because the panels stay disabled until Start has run, the Server
 * field is expected to be set before the cut button can be pressed. A key filter keeps the port
 * box to digits.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using TcpLib;
using System.Linq;

namespace TcpServerDemo
{
    public partial class MainForm : Form
    {
        #region TX Event

        /// <summary>
        /// Builds a cut event frame from the selected alarm, zone and sensor
        /// and sends it to all connected clients
        /// </summary>
        private void btnTxCut_Click(object sender, EventArgs e)
        {
            // The combo texts are read once here; the zone needs at least two UTF-8 bytes and the
            // sensor at least three, or the indexing below throws IndexOutOfRangeException.
            string strAlarm = cmbTxAlarm.Text;
            string strZone = cmbZone.Text;
            string strSensor = cmbSensor.Text;

            // Non-numeric text throws FormatException here; a value outside 0 to 255 passes this
            // Int16 parse but throws OverflowException when it is converted to a byte below.
            int AlarmCode = Convert.ToInt16(strAlarm);

            //-------------+
            // Header
            //-------------+
            byte[] Zone = Encoding.UTF8.GetBytes(strZone);
            byte[] Sensor = Encoding.UTF8.GetBytes(strSensor);
            // The frame starts as an empty array and grows one byte per step, because each Concat
            // plus ToArray makes a new array.
            byte[] Cmd = Encoding.UTF8.GetBytes("");

            // Eight fixed leading bytes: 4, the alarm code, four zeros, 1 and 22. For example,
            // alarm "3" gives 4, 3, 0, 0, 0, 0, 1, 22.
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(4) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(AlarmCode) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(1) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(22) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar("Z")) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar("O")) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar("N")) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar("E")) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            // Only the first two bytes of the zone text are copied, so "07" stays "07" and "123"
            // is cut to "12".
            Cmd = Cmd.Concat(new byte[] { Zone[0] }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Zone[1] }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar("S")) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar("E")) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar("N")) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar("S")) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar("O")) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar("R")) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            // Only the first three sensor bytes are copied. Zone "07" and sensor "123" give the
            // text "ZONE 07 SENSOR 123 CUT", which is 22 bytes.
            Cmd = Cmd.Concat(new byte[] { Sensor[0] }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Sensor[1] }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Sensor[2] }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar("C")) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar("U")) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar("T")) }).ToArray();
            // Eleven spaces pad the text field to 33 bytes whatever the inputs are, so the frame
            // always has the same length.
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            // Twenty-four zero bytes follow the text, and a closing 22 makes the frame 8 + 33 + 24
            // + 1 = 66 bytes.
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            Cmd = Cmd.Concat(new byte[] { Convert.ToByte(22) }).ToArray();

            // The frame goes out as an ISO-8859-1 string, which maps every byte, 0-255, one-to-one.
            Server.Send_all(Encoding.GetEncoding("ISO-8859-1").GetString(Cmd));
        }

        #endregion

        /// <summary>
        /// Validator Input only integer
        /// </summary>
        private void txtPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true drops the key. Control characters are let through so that
            // Backspace still edits the box.
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        #region Start Button Tcp Server

        /// <summary>
        /// Description of Start Button Tcp Server
        /// </summary>
        void btnStart_Click(object sender, EventArgs e)
        {
            // A new provider and server are created on every Start, so a later Start after Close
            // does not reuse the stopped instance.
            Provider = new EchoServiceProvider();
            // The port is parsed as Int16. Empty text throws FormatException, and a port above
            // 32767 throws OverflowException before any server exists.
            Server = new TcpServer(Provider, Convert.ToInt16(txtPort.Text));
            Server.Start();
            // The buttons toggle so that only one of Start and Close can be pressed at a time; the
            // port is locked while the server is listening.
            txtPort.Enabled = false;
            btnClose.Enabled = true;
            btnStart.Enabled = false;
            panel1.Enabled = true;
            panel2.Enabled = true;
            panel3.Enabled = true;
        }

        /// <summary>
        /// Stops the server, closing every client, and puts the window back as before Start
        /// </summary>
        void btnClose_Click(object sender, EventArgs e)
        {
            // Close is enabled only after a successful Start, so Server has been assigned by the
            // time Stop is called here.
            Server.Stop();
            // Each control state set in Start is reversed here, so Start can be pressed again with
            // a new port.
            txtPort.Enabled = true;
            btnClose.Enabled = false;
            btnStart.Enabled = true;
            panel1.Enabled = false;
            panel2.Enabled = false;
            panel3.Enabled = false;
        }

        #endregion

        #region On Resize Main form
        void MainForm_ResizeBegin(object sender, EventArgs e)
        {
        }

        #endregion
    }
}
