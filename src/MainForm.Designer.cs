#region Using

using System;

#endregion

namespace TcpServerDemo
{
    public partial class MainForm
    {
        #region Private Methods

        private void btnInputOK_Click(object sender, EventArgs e)
        {
            string tem = cmbInputTX.Text;
            string plaintext = cmbInput.Text;
			int tem_val = Convert.ToInt16(tem);
            byte[] plaintext_arr = System.Text.Encoding.UTF8.GetBytes(plaintext);
            byte[] message = new byte[]{Convert.ToByte(0x04), Convert.ToByte(tem_val), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x01), Convert.ToByte(0x01), Convert.ToByte(Convert.ToChar("I")), Convert.ToByte(Convert.ToChar("n")), Convert.ToByte(Convert.ToChar("p")), Convert.ToByte(Convert.ToChar("u")), Convert.ToByte(Convert.ToChar("t")), Convert.ToByte(Convert.ToChar(" ")), plaintext_arr[0], plaintext_arr[1], Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar("O")), Convert.ToByte(Convert.ToChar("K")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x16)}; //inputprompt TX
            Server.Send_all(System.Text.Encoding.UTF8.GetString(message)); //server send to all connected client
        }
        #endregion
    }
}
