/*
 * Tests MainForm end to end: its private controls are reached by reflection, typed into and
 * clicked, and real localhost TCP clients check the bytes the server sends. Each test gets a new
 * form, which is shown, and a new port, and Dispose stops a running server first. Connect waits
 * for an echo so that a later broadcast reaches the client. Read collects a fixed number of bytes,
 * or fewer when the connection closes.
 */
using System;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace TcpServerDemo.Tests
{
	/// <summary>
	/// Drives the real window: its controls are typed into and clicked, and real TCP
	/// clients on localhost read what the server sends.
	/// </summary>
	public class MainFormTests : IDisposable
	{
		/// <summary>
		/// Each test instance takes the next port, so no two tests in a run listen on the same one.
		/// </summary>
		private static int nextPort = 21000;
		private readonly int port = nextPort++;
		private readonly MainForm form = new MainForm();

		public MainFormTests()
		{
			form.Show();
		}

		public void Dispose()
		{
			// Close is enabled while the server runs, and clicking it here stops the listener
			// before the form is disposed.
			if (Get<Button>("btnClose").Enabled)
				Click("btnClose");
			form.Dispose();
		}

		[Fact]
		public void StartListensAndEnablesTheSendPanels()
		{
			Assert.False(Get<Button>("btnClose").Enabled);
			Assert.False(Get<Panel>("panel1").Enabled);
			Start();
			using (Connect())
			{
				Assert.False(Get<TextBox>("txtPort").Enabled);
				Assert.False(Get<Button>("btnStart").Enabled);
				Assert.True(Get<Button>("btnClose").Enabled);
				Assert.True(Get<Panel>("panel1").Enabled && Get<Panel>("panel2").Enabled && Get<Panel>("panel3").Enabled);
			}
		}

		[Fact]
		public void EchoSendsBackExactlyWhatAClientSends()
		{
			Start();
			using (TcpClient client = Connect())
			{
				// Zero and 255 are included to show that bytes come back unchanged, with no text
				// conversion in between.
				byte[] sent = { 0, 4, 22, 200, 255, (byte)'x' };
				client.GetStream().Write(sent, 0, sent.Length);
				Assert.Equal(sent, Read(client, sent.Length));
			}
		}

		[Theory]
		[InlineData("btnTXCommOk", 0, 4, 1, "Comm Ok TX A\u00C3")]
		[InlineData("btnInputOK", 200, 1, 1, "Input 07 OK")]
		[InlineData("btnInputAlarm", 200, 1, 9, "Input 07 ALARM")]
		[InlineData("btnTXTamperAlarm", 200, 1, 19, "TAMPER ALARM")]
		[InlineData("btnTXTamperOK", 200, 1, 20, "TAMPER OK")]
		[InlineData("btnBatteryLow", 200, 1, 17, "LOW BATTERY")]
		[InlineData("btnBatteryOK", 200, 1, 18, "BATTERY OK")]
		[InlineData("btnTxAlarm", 201, 1, 21, "ZONE 07 SENSOR 123 ALARM")]
		[InlineData("btnTxCut", 201, 1, 22, "ZONE 07 SENSOR 123 CUT")]
		public void EachSendButtonBroadcastsItsFrame(string button, int tx, int byte6, int byte7, string text)
		{
			Start();
			Type("cmbComTX", "A\u00E9");
			Type("cmbInputTX", "200");
			Type("cmbInput", "07");
			Type("cmbTxAlarm", "201");
			Type("cmbZone", "07");
			Type("cmbSensor", "123");
			// For btnInputAlarm the frame is 4, 200, four zeros, 1 and 9, then "Input 07 ALARM"
			// padded to 33 chars in bytes 8 to 40, zeros in bytes 41 to 64, and 22 last.
			byte[] expected = new byte[66];
			expected[0] = 4;
			expected[1] = (byte)tx;
			expected[6] = (byte)byte6;
			expected[7] = (byte)byte7;
			Encoding.GetEncoding("ISO-8859-1").GetBytes(text.PadRight(33)).CopyTo(expected, 8);
			expected[65] = 22;
			using (TcpClient first = Connect())
			using (TcpClient second = Connect())
			{
				// Both clients must get the same frame, since the server sends to every connected
				// client.
				Click(button);
				Assert.Equal(expected, Read(first, 66));
				Assert.Equal(expected, Read(second, 66));
			}
		}

		[Fact]
		public void CloseDropsTheClientsAndStartWorksAgain()
		{
			Start();
			using (TcpClient first = Connect())
			using (TcpClient second = Connect())
			{
				Click("btnClose");
				// An empty read means the server closed the connection without sending anything.
				Assert.Empty(Read(first, 1));
				Assert.Empty(Read(second, 1));
			}
			Assert.True(Get<TextBox>("txtPort").Enabled);
			Assert.True(Get<Button>("btnStart").Enabled);
			Assert.False(Get<Button>("btnClose").Enabled);
			Assert.False(Get<Panel>("panel1").Enabled || Get<Panel>("panel2").Enabled || Get<Panel>("panel3").Enabled);
			Start();
			using (Connect())
				Assert.True(Get<Button>("btnClose").Enabled);
		}

		[Fact]
		public void PortFieldTakesDigitsAndControlKeysOnly()
		{
			Assert.True(Refused('a'));
			Assert.False(Refused('5'));
			Assert.False(Refused('\b'));
		}

		[Fact]
		public void EmptyTxFieldThrowsAndSendsNothing()
		{
			Start();
			using (TcpClient client = Connect())
			{
				// The TX field starts empty, and the read below gets BATTERY OK first, which shows
				// that the failed click put no frame on the wire.
				Assert.Throws<FormatException>(() => Click("btnBatteryLow"));
				Type("cmbInputTX", "7");
				Click("btnBatteryOK");
				Assert.Equal("BATTERY OK", Encoding.ASCII.GetString(Read(client, 66), 8, 10));
			}
		}

		private T Get<T>(string name)
		{
			// Controls are private instance fields of MainForm, so a wrong name makes GetField
			// return null and the call fails.
			return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		private void Click(string button)
		{
			Get<Button>(button).PerformClick();
		}

		private void Type(string field, string text)
		{
			Get<Control>(field).Text = text;
		}

		private void Start()
		{
			Type("txtPort", port.ToString());
			Click("btnStart");
		}

		/// <summary>
		/// Presses a key in the port field; true when the field refuses it.
		/// </summary>
		private bool Refused(char key)
		{
			KeyPressEventArgs press = new KeyPressEventArgs(key);
			// OnKeyPress is protected, so reflection calls it to raise the field's KeyPress
			// handlers, which set Handled to refuse a key.
			typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(Get<TextBox>("txtPort"), new object[] { press });
			return press.Handled;
		}

		/// <summary>
		/// Connects, then waits until the server has taken the client by having one byte echoed.
		/// </summary>
		private TcpClient Connect()
		{
			TcpClient client = new TcpClient("localhost", port);
			// A read that gets no data fails after five seconds instead of hanging the test.
			client.ReceiveTimeout = 5000;
			client.GetStream().WriteByte(1);
			Assert.Equal(new byte[] { 1 }, Read(client, 1));
			return client;
		}

		/// <summary>
		/// Reads up to count bytes; fewer when the server closes the connection.
		/// </summary>
		private static byte[] Read(TcpClient client, int count)
		{
			byte[] data = new byte[count];
			int got = 0, n;
			// TCP may deliver fewer bytes per Read than asked, so reads repeat until count bytes
			// arrive or Read returns 0 at close.
			while (got < count && (n = client.GetStream().Read(data, got, count - got)) > 0)
				got += n;
			Array.Resize(ref data, got);
			return data;
		}
	}
}
