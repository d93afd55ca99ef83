/*
 * Builds a fixed 66-byte frame from the alarm value, zone and sensor chosen in three combo boxes,
 * and hands it to the TCP server's Send_all in the tx alarm click handler. The frame holds
 * constant header bytes, the alarm value, an ASCII text field reading ZONE, SENSOR and ALARM with
 * the chosen numbers spliced in, then space and zero padding and a closing constant byte. It is
 * assembled one byte at a time by appending to an array, so the order of appends in the handler is
 * the order of bytes in the frame.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using TcpLib;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Media;

#endregion

namespace TcpServerDemo
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Server receives each finished frame; it must be assigned before the handler runs, or the
		/// Send_all call throws NullReferenceException.
		/// </summary>
		private TcpServer Server;
		/// <summary>
		/// These three combo boxes supply the raw text for the frame: cmbTxAlarm gives the alarm
		/// value, cmbZone two characters and cmbSensor three characters.
		/// </summary>
		private ComboBox cmbSensor;
		private ComboBox cmbTxAlarm;
		private ComboBox cmbZone;

		#region tx alarm senario
		/// <summary>
		/// Every step that can throw comes before Send_all, so bad input raises an exception and
		/// nothing is sent, not even part of a frame.
		/// </summary>
		void btnTxAlarm_Click(object sender, EventArgs e)
		{
			string tx_alarm, zonenumber, sensornumber;
			tx_alarm = cmbTxAlarm.Text;
			zonenumber = cmbZone.Text;
			sensornumber = cmbSensor.Text;
			int send_alarm;
			// Convert.ToInt16 throws FormatException on non-numeric text and OverflowException
			// outside -32768..32767; a value that parses but lies outside 0-255 still fails later
			// at Convert.ToByte, e.g. "300" parses here and then throws when the alarm byte is
			// appended.
			send_alarm = Convert.ToInt16(tx_alarm);

			Byte[] zonenumber_bytes;
			// UTF-8 keeps ASCII digits to one byte each, so "05" gives {0x30, 0x35}; a non-ASCII
			// character takes several bytes, and only the leading ones are copied below.
			zonenumber_bytes = System.Text.Encoding.UTF8.GetBytes(zonenumber);
			Byte[] sensornumber_bytes;
			sensornumber_bytes = System.Text.Encoding.UTF8.GetBytes(sensornumber);

			// Starts empty; each append below builds a new array with Concat and ToArray, and the
			// finished frame is 66 bytes long.
			Byte[] sensor_send = new Byte[] {};

			// Header at indices 0-7: constant 4, then the alarm byte, four zeros, then 1 and 21.
			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(4) }).ToArray();


			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(send_alarm)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(1)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(21)}).ToArray();

			// The text field starts at index 8 with "ZONE " followed by the two zone bytes.
			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar("Z"))}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar("O"))}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar("N"))}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar("E"))}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar(" "))}).ToArray();

			// Only the first two zone bytes are used: text shorter than two bytes throws
			// IndexOutOfRangeException, and longer text is cut, e.g. "123" sends "12".
			sensor_send = 	sensor_send.Concat(new Byte[] {zonenumber_bytes[0]}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {zonenumber_bytes[1]}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar(" "))}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar("S"))}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar("E"))}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar("N"))}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar("S"))}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar("O"))}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar("R"))}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar(" "))}).ToArray();

			// Exactly three sensor bytes are taken under the same rule: "7" throws, and "0071"
			// sends "007".
			sensor_send = 	sensor_send.Concat(new Byte[] {sensornumber_bytes[0]}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {sensornumber_bytes[1]}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {sensornumber_bytes[2]}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar(" "))}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar("A"))}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar("L"))}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar("A"))}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar("R"))}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar("M"))}).ToArray();

			// Nine spaces pad the text field to 33 characters, filling indices 8-40 whatever the
			// inputs, because the zone and sensor widths are fixed.
			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar(" "))}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar(" "))}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar(" "))}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar(" "))}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar(" "))}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar(" "))}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar(" "))}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar(" "))}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(Convert.ToChar(" "))}).ToArray();

			// Twenty-four zero bytes fill indices 41-64.
			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(0)}).ToArray();

			// The closing constant 22 sits at index 65, the last byte of the frame.
			sensor_send = 	sensor_send.Concat(new Byte[] {Convert.ToByte(22)}).ToArray();

			
			// The bytes are turned back into a string for Send_all, one char a byte (ISO-8859-1),
			// so alarm values 0-255 all reach the string unchanged.
			Server.Send_all(System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(sensor_send));

		}	
		#endregion

	}	
}
