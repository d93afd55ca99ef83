/*
 * Builds a fixed-layout frame of single bytes when the tamper alarm TX button is clicked, and
 * passes it to Server.Send_all as a string. The frame holds a leading 4, the TX number parsed from
 * cmbInputTX, a block of fixed bytes, and the text TAMPER ALARM padded with spaces to 33
 * characters. A run of zeros and a closing 22 follow. Parsing happens before any byte is added, so
 * bad input stops the click before anything is passed on.
 */
using System;
using System.Text;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using TcpLib;

namespace TcpServerDemo
{
	public partial class MainForm : Form
	{
        /// <summary>
        /// The handler has no try/catch, so a FormatException or OverflowException from the
        /// conversions below leaves the handler before Send_all is reached. That exception then
        /// goes to the WinForms thread exception handling.
        /// </summary>
        private void btnTXTamperAlarm_Click(object sender, EventArgs e)
        {
            // The text is used as entered. Convert.ToInt16 still accepts leading and trailing
            // white space, so " 7 " parses as 7.
            string txText = cmbInputTX.Text;
            // Convert.ToInt16 throws FormatException on empty or non-numeric text and
            // OverflowException outside -32768 to 32767, so a bad TX number raises before
            // anything is sent.
            int tx = Convert.ToInt16(txText);
            // The frame grows one byte at a time from this starting array, and each Concat plus
            // ToArray allocates a new array. The order of the lines below is therefore the byte
            // order of the frame, and adding or removing a line shifts every later offset.
            byte[] bytes = Encoding.UTF8.GetBytes("");
            // The first appended byte is the fixed value 4, placed ahead of the TX number.
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(4) }).ToArray();
            // Offset 1 carries the TX number. Convert.ToByte throws OverflowException unless the
            // value is 0 to 255, so numbers that pass the Int16 parse can still fail here.
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(tx) }).ToArray();
            // Four zero bytes, from here through the next three lines, take the positions right
            // after the TX number, offsets 2 to 5.
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            // The fixed values 1 and 19 go at offsets 6 and 7, between the zero block and the text
            // field.
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(1) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(19) }).ToArray();
            // The text field starts here. It holds 12 characters for TAMPER ALARM and 21 spaces,
            // 33 bytes at offsets 8 to 40. Convert.ToChar(string) throws unless the string is
            // exactly one character long, and Convert.ToByte then takes its character code, which
            // must be 255 or less.
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar("T")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar("A")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar("M")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar("P")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar("E")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar("R")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar("A")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar("L")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar("A")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar("R")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar("M")) }).ToArray();
            // These spaces pad the text field to its fixed 33 bytes. A different message needs a
            // matching change in the number of spaces, or every byte after the text moves.
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();
            // Twenty-four zero bytes fill offsets 41 to 64.
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(0) }).ToArray();
            // The closing 22 lands at offset 65, which makes the frame 66 bytes in all.
            bytes = Enumerable.Concat(bytes, new byte[1] { Convert.ToByte(22) }).ToArray();
            // ISO-8859-1 maps each byte value from 0 to 255 to the character with the same code.
            // The string therefore has one character per byte, zeros and TX numbers above 127
            // included. A UTF-8 decode would not keep bytes above 127 one to one.
            Server.Send_all(Encoding.GetEncoding("ISO-8859-1").GetString(bytes));
        }
	}
}
