/*
 * Builds a fixed 66-byte frame when the input-alarm button is clicked, from the slave address in
 * one combo box and two bytes of text from another, and passes it as a string to Server.Send_all.
 * The frame grows one byte per line in a fixed order, so each line's place sets its byte's
 * position, and adding, moving or deleting a Concat line shifts every later byte.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.IO.Ports; 


namespace TcpServerDemo
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Any exception from parsing the address or indexing the text ends the handler before
		/// Send_all is reached, so bad input sends nothing.
		/// </summary>
		void btnInputAlarm_Click(object sender, EventArgs e)
		{
			string slaveaddress = cmbInputTX.Text;
			string data = cmbInput.Text;
			
			// Throws FormatException on a non-numeric address and OverflowException outside the
			// Int16 range. Values that pass must also lie in 0-255, or Convert.ToByte(tx) below
			// throws.
			int tx = Convert.ToInt16(slaveaddress);
			
			//memory allocation to arrange data to send
			byte[] dataBytes = Encoding.UTF8.GetBytes(data);
			byte[] header = Encoding.UTF8.GetBytes("" );
			// The frame opens with the constant 4, then the slave address at position 1, four zero
			// bytes, and the constants 1 and 9 at positions 6 and 7.
			header = header.Concat(new byte[]{Convert.ToByte(4)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(tx)}).ToArray(); 
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(1)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(9)}).ToArray();
			// Positions 8 to 13 spell "Input " in ASCII; Convert.ToByte on a char gives its code,
			// which fits in a byte for these characters.
			header = header.Concat(new byte[]{Convert.ToByte('I')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte('n')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte('p')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte('u')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte('t')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(' ')}).ToArray();
			// Only the first two UTF-8 bytes of the combo text are used: "12" gives '1','2', "123"
			// drops the '3', and text shorter than two bytes throws IndexOutOfRangeException. A
			// non-ASCII character takes two or more bytes, so it alone fills or splits these
			// positions.
			header = header.Concat(new byte[]{dataBytes[0]}).ToArray();
			header = header.Concat(new byte[]{dataBytes[1]}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(' ')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte('A')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte('L')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte('A')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte('R')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte('M')}).ToArray();
			// Nineteen spaces, positions 22 to 40, pad the text so "Input xx ALARM" plus padding
			// fills 33 bytes.
			header = header.Concat(new byte[]{Convert.ToByte(' ')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(' ')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(' ')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(' ')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(' ')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(' ')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(' ')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(' ')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(' ')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(' ')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(' ')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(' ')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(' ')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(' ')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(' ')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(' ')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(' ')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(' ')}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(' ')}).ToArray();
			// Twenty-four zero bytes follow, at positions 41 to 64.
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			header = header.Concat(new byte[]{Convert.ToByte(0)}).ToArray();
			// The closing byte 22 sits at position 65, making the frame 66 bytes long.
			header = header.Concat(new byte[]{Convert.ToByte(22)}).ToArray();
		
			// ISO-8859-1 maps each byte 0-255 to the character with the same code, so the zero
			// bytes and the address byte each become one character and the string is as long as
			// the frame.
			Server.Send_all(Encoding.GetEncoding("ISO-8859-1").GetString(header)); //send byte data
		}
		
	}
}
