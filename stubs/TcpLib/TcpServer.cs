// A small working replacement of the TcpLib library, which no package registry serves. It holds only
// what TcpServerDemo calls: a TCP server on real sockets that hands what each client sends to a
// service provider and sends text to every connected client.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TcpLib
{
	/// <summary>
	/// The service a TcpServer runs: told of every block of bytes a client sends.
	/// </summary>
	public abstract class TcpServiceProvider
	{
		public abstract void OnReceiveData(NetworkStream client, byte[] data, int count);
	}

	public class TcpServer
	{
		private readonly TcpServiceProvider provider;
		private readonly TcpListener listener;
		private readonly List<TcpClient> clients = new List<TcpClient>();

		public TcpServer(TcpServiceProvider provider, int port)
		{
			this.provider = provider;
			listener = new TcpListener(IPAddress.Any, port);
		}

		/// <summary>
		/// Listens on the port and accepts clients on background threads, so closing the window
		/// ends the process.
		/// </summary>
		public void Start()
		{
			listener.Start();
			new Thread(Accept) { IsBackground = true }.Start();
		}

		/// <summary>
		/// Closes the listener and every client connection.
		/// </summary>
		public void Stop()
		{
			listener.Stop();
			lock (clients)
			{
				foreach (TcpClient client in clients)
					client.Close();
				clients.Clear();
			}
		}

		/// <summary>
		/// Sends the text to every connected client, one byte a char (ISO-8859-1), so a frame the
		/// caller decoded the same way goes out byte for byte. A client that has gone is forgotten.
		/// </summary>
		public void Send_all(string text)
		{
			byte[] data = Encoding.GetEncoding("ISO-8859-1").GetBytes(text);
			lock (clients)
			{
				foreach (TcpClient client in clients.ToArray())
				{
					try
					{
						client.GetStream().Write(data, 0, data.Length);
					}
					catch (Exception)
					{
						clients.Remove(client);
						client.Close();
					}
				}
			}
		}

		private void Accept()
		{
			try
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					lock (clients)
						clients.Add(client);
					new Thread(() => Serve(client)) { IsBackground = true }.Start();
				}
			}
			catch (Exception)
			{
				// Stop closed the listener.
			}
		}

		private void Serve(TcpClient client)
		{
			byte[] buffer = new byte[4096];
			try
			{
				NetworkStream stream = client.GetStream();
				int count;
				while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
					provider.OnReceiveData(stream, buffer, count);
			}
			catch (Exception)
			{
				// The client has gone, or Stop closed it.
			}
			lock (clients)
				clients.Remove(client);
			client.Close();
		}
	}
}
