using System.Net.Sockets;
using TcpLib;

namespace TcpServerDemo
{
	/// <summary>
	/// Sends every client back exactly the bytes it sends.
	/// </summary>
	public class EchoServiceProvider : TcpServiceProvider
	{
		public override void OnReceiveData(NetworkStream client, byte[] data, int count)
		{
			client.Write(data, 0, count);
		}
	}
}
