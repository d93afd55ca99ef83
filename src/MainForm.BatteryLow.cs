/*
 * Builds a 66-byte low-battery message for the number typed in cmbInputTX and sends it through
 * Server.Send_all.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Timers;
using TcpLib;

namespace TcpServerDemo
{
    public partial class MainForm : Form
    {
        private void btnBatteryLow_Click(object sender, EventArgs e)
        {
            String txText;
            int tx;

            txText = cmbInputTX.Text;
            // Non-numeric text throws here; numbers outside 0–255 throw here or at Convert.ToByte.
            tx = Convert.ToInt16(txText);
            byte[] Msg = Encoding.UTF8.GetBytes("");
            Msg = Msg.Concat(new byte[] { Convert.ToByte(4), Convert.ToByte(tx), 0, 0, 0, 0, 1, 17 }).ToArray();
            // 8 header bytes, 33 text bytes, 24 zeros and one trailing byte total 66.
            Msg = Msg.Concat(Encoding.UTF8.GetBytes("LOW BATTERY" + new String(' ', 22))).ToArray();
            Msg = Msg.Concat(new byte[24]).ToArray();
            Msg = Msg.Concat(new byte[] { 22 }).ToArray();
            // ISO-8859-1 maps each byte to one character, so the layout is kept.
            Server.Send_all(Encoding.GetEncoding("ISO-8859-1").GetString(Msg));
        }
    }
}
