/*
 * Builds a fixed 66-byte frame when the tamper-OK button is clicked and passes it, as a string, to
 * Server.Send_all. Only the second byte changes between clicks; it comes from the number typed or
 * chosen in cmbInputTX, and every other byte is a constant.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Linq;

namespace TcpServerDemo {
    public partial class MainForm : System.Windows.Forms.Form {


        private void btnTXTamperOK_Click(object sender, EventArgs e)
        {
            
            string txindex = cmbInputTX.Text;
            // Convert.ToInt16 throws FormatException for text that is not a whole number and
            // OverflowException outside -32768 to 32767. Either way the handler stops before
            // anything is sent.
            int tx = Convert.ToInt16(txindex);

            byte[] concatresult = Encoding.UTF8.GetBytes("");
            // Bytes are appended one at a time, so the order of these calls is the order in the
            // frame. The eight header bytes are 4, the index, four zeros, 1 and 20; text, zero
            // padding and a closing 22 follow.
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(4) }).ToArray();
            // Convert.ToByte accepts only 0 to 255, so an index such as 300 or -1 passes ToInt16
            // but throws OverflowException here.
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(tx) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(1) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(20) }).ToArray();
            // Each of these characters is below 128, so ToByte keeps its code unchanged; the ten
            // bytes spell "TAMPER OK " with a trailing space.
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(Convert.ToChar("T")) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(Convert.ToChar("A")) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(Convert.ToChar("M")) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(Convert.ToChar("P")) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(Convert.ToChar("E")) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(Convert.ToChar("R")) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(Convert.ToChar("O")) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(Convert.ToChar("K")) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();

            // The loop runs for j = 0 through 22 and adds 23 spaces, which brings the text area to
            // 10 + 23 = 33 bytes.
            for (int j = 0; j <= 22; j++)
            {
                concatresult = concatresult.Concat(new byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            }
            // Twenty-four zero bytes follow the text, taking the frame from 41 to 65 bytes.
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(0) }).ToArray();
            // This closing byte makes 66 bytes in all: 8 header, 33 text, 24 zeros and this one.
            concatresult = concatresult.Concat(new byte[] { Convert.ToByte(22) }).ToArray();

            
            // ISO-8859-1 decodes every byte, 128 to 255 too, to the one character of that value.
            Server.Send_all(Encoding.GetEncoding("ISO-8859-1").GetString(concatresult));
             

        }


    }
}
