/*
 * Builds a fixed 66-byte message for the channel typed or picked in cmbInputTX and passes it, as a
 * string, to Server.Send_all from a button click handler. The handler parses the box text to a
 * number and appends header bytes, the characters "BATTERY OK" padded with spaces, a block of zero
 * bytes and a closing byte. It then decodes the array with ISO-8859-1 so that each byte becomes
 * one char. No state is kept between clicks: each click builds and sends a new message.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TcpLib;

namespace TcpServerDemo
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        private void btnBatteryOK_Click(object sender, EventArgs e)
        {
            // The combo box text is read as it stands; the parse below accepts surrounding
            // whitespace but no other non-digit characters.
            string txText = cmbInputTX.Text;

            // Convert.ToInt16 throws FormatException for text that is not an integer and
            // OverflowException outside the Int16 range. Either exception leaves the handler
            // before Send_all runs, so nothing is sent.
            int Channel = System.Convert.ToInt16(txText);

            // The message starts empty. Each Concat/ToArray pair returns a new array one byte
            // longer, so the order of these statements is exactly the byte order of the message.
            byte[] content = new byte[] { };
            // Offsets 0 to 7 form the header: the constant 4, the channel byte, four zero bytes,
            // then 1 and 0x12 (18).
            content = content.Concat(new byte[] { System.Convert.ToByte(4) }).ToArray();
            // Only channels 0 to 255 pass here: text "3" gives byte 3, while "300" or "-1" parse
            // as Int16 but make ToByte throw OverflowException, so no message is sent.
            content = content.Concat(new byte[] { System.Convert.ToByte(Channel) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            // Offsets 6 and 7 hold the constants 1 and 0x12; they do not depend on the input.
            content = content.Concat(new byte[] { System.Convert.ToByte(1) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0x12) }).ToArray();
            // Offsets 8 to 40 hold 33 text bytes, each taken from a one-character string's char
            // code, so 'B' becomes 66 and a space becomes 32. Convert.ToChar requires the string
            // to have exactly one character.
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar("B")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar("A")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar("T")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar("T")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar("E")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar("R")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar("Y")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar("O")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar("K")) }).ToArray();
            // "BATTERY OK" is 10 characters and 23 spaces follow it, filling the 33-byte text
            // area. Adding or removing a space shifts every later byte and changes the total
            // length.
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            // Offsets 41 to 64 are 24 zero bytes.
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            content = content.Concat(new byte[] { System.Convert.ToByte(0) }).ToArray();
            // The last byte, 22, sits at offset 65, which makes the whole message 66 bytes long.
            content = content.Concat(new byte[] { System.Convert.ToByte(22) }).ToArray();
            // The bytes are decoded as ISO-8859-1 before sending: each byte, 0–255, becomes one
            // char of the same value, so a high channel number reaches Send_all as its own value.
            Server.Send_all(System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(content));


        }
    }
}
