#region Using directives

using System;
using System.Drawing;
using System.Text;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;


using TcpLib;

#endregion

namespace TcpServerDemo
{
	public partial class MainForm : Form
	{
		private EchoServiceProvider Provider;

		public MainForm()
		{
			InitializeComponent();
		}

        void btnTXCommOk_Click(object sender, EventArgs e)
        {
        String dest;
        dest = cmbComTX.Text;
        // The destination must give at least two bytes. An empty or one-character selection throws
        // IndexOutOfRangeException when the destination bytes are read below. Bytes after the
        // first two are dropped.
        byte[] destBytes = Encoding.UTF8.GetBytes(dest);
        
        // Encoding an empty string gives a zero-length array, so the first Concat puts its byte at
        // offset 0.
        byte[] vett=Encoding.UTF8.GetBytes("");
		// The header fills offsets 0 to 5. Each device field below is placed only by counting
		// bytes, so adding or removing a byte here shifts everything after it.
		vett = vett.Concat(new Byte[] { Convert.ToByte(4) }).ToArray();                   // STX
        vett = vett.Concat(new Byte[] { Convert.ToByte(0) }).ToArray();  // Length LSB
        vett = vett.Concat(new Byte[] { Convert.ToByte(0x00) }).ToArray();  // Length MSB
        vett = vett.Concat(new Byte[] { Convert.ToByte(0x00) }).ToArray();  // Canale trasmissione
        vett = vett.Concat(new Byte[] { Convert.ToByte(0x00) }).ToArray();  // Parita
        vett = vett.Concat(new Byte[] { Convert.ToByte(0x00) }).ToArray();  // STX SLAVE (solo GUI -> IP SIM)
         
        // These two bytes fill offsets 6 and 7, before the text.
        vett = vett.Concat(new Byte[] { Convert.ToByte(0x04) }).ToArray();  // ENQ per effettuare periodicameente il polling                                                                           
        vett = vett.Concat(new Byte[] { Convert.ToByte(0x01) }).ToArray();  // 01h EOT End of trasmission modifica colore solo una protesi
                
        // Convert.ToChar on a one-character string gives that char, and Convert.ToByte accepts it
        // because it is ASCII. "Comm Ok TX " is 11 bytes.
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar("C")) }).ToArray();   // C
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar("o")) }).ToArray();   // o
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar("m")) }).ToArray();   // m  
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar("m")) }).ToArray();   // m
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();   // spazio in Ascii
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar("O")) }).ToArray();   // O
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar("k")) }).ToArray();   // k
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();   // spazio in Ascii
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar("T")) }).ToArray();   // T
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar("X")) }).ToArray();   // X
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();   // spazio in Ascii
        
        // The destination fills offsets 19 and 20, right after the 11-byte text that runs from
        // offset 8 to 18.
        vett = vett.Concat(new Byte[] { destBytes[0] }).ToArray();		//prima lettera Dest_
        vett = vett.Concat(new Byte[] { destBytes[1] }).ToArray();		//seconda lettera Dest_
                                                          
        // These 20 spaces fill offsets 21 to 40, so the device block starts at offset 41. Changing
        // the count moves every device field.
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();   // spazio in Ascii
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();   // spazio in Ascii                  
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();   // spazio in Ascii        
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();   // Prefisso - vale Init solo inizialmente        
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();   // spazio in Ascii        
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();   // spazio in Ascii
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();   // spazio in Ascii
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();   // spazio in Ascii
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();   // spazio in Ascii
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();   // spazio in Ascii
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();   // spazio in Ascii
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();   // spazio in Ascii
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();   // spazio in Ascii
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();   // spazio in Ascii     
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();   // spazio in Ascii        
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();   // spazio in Ascii
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();   // spazio in Ascii        
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();   // spazio in Ascii        
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();   // spazio in Ascii         
        vett = vett.Concat(new Byte[] { Convert.ToByte(Convert.ToChar(" ")) }).ToArray();   // spazio in Ascii                                                 
     
        // Eight devices with three bytes each (Color, Blink, Sonoro in that order) make 24 zero
        // bytes at offsets 41 to 64. For example, device 3 Color sits at 41 + 2 * 3 = 47.
        vett = vett.Concat(new Byte[] { Convert.ToByte(0) }).ToArray();		// TX_Protesi1:Color = Black
        vett = vett.Concat(new Byte[] { Convert.ToByte(0) }).ToArray();		// TX_Protesi1:Blink = Yes
        vett = vett.Concat(new Byte[] { Convert.ToByte(0) }).ToArray();		// TX_Protesi1:Sonoro = Off
        vett = vett.Concat(new Byte[] { Convert.ToByte(0) }).ToArray();		// TX_Protesi2:Color = Black
        vett = vett.Concat(new Byte[] { Convert.ToByte(0) }).ToArray();		// TX_Protesi2:Blink = Yes
        vett = vett.Concat(new Byte[] { Convert.ToByte(0) }).ToArray();		// TX_Protesi2:Sonoro = Off
        vett = vett.Concat(new Byte[] { Convert.ToByte(0) }).ToArray();		// TX_Protesi3:Color = Black
        vett = vett.Concat(new Byte[] { Convert.ToByte(0) }).ToArray();		// TX_Protesi3:Blink = Yes
        vett = vett.Concat(new Byte[] { Convert.ToByte(0) }).ToArray();		// TX_Protesi3:Sonoro = Off
        vett = vett.Concat(new Byte[] { Convert.ToByte(0) }).ToArray();		// TX_Protesi4:Color = Black
        vett = vett.Concat(new Byte[] { Convert.ToByte(0) }).ToArray();		// TX_Protesi4:Blink = Yes
        vett = vett.Concat(new Byte[] { Convert.ToByte(0) }).ToArray();		// TX_Protesi4:Sonoro = Off
        vett = vett.Concat(new Byte[] { Convert.ToByte(0) }).ToArray();		// TX_Protesi5:Color = Black
        vett = vett.Concat(new Byte[] { Convert.ToByte(0) }).ToArray();		// TX_Protesi5:Blink = Yes
        vett = vett.Concat(new Byte[] { Convert.ToByte(0) }).ToArray();		// TX_Protesi5:Sonoro = Off
        vett = vett.Concat(new Byte[] { Convert.ToByte(0) }).ToArray();		// TX_Protesi6:Color = Black
        vett = vett.Concat(new Byte[] { Convert.ToByte(0) }).ToArray();		// TX_Protesi6:Blink = Yes
        vett = vett.Concat(new Byte[] { Convert.ToByte(0) }).ToArray();		// TX_Protesi6:Sonoro = Off
        vett = vett.Concat(new Byte[] { Convert.ToByte(0) }).ToArray();		// TX_Protesi7:Color = Black
        vett = vett.Concat(new Byte[] { Convert.ToByte(0) }).ToArray();		// TX_Protesi7:Blink = Yes
        vett = vett.Concat(new Byte[] { Convert.ToByte(0) }).ToArray();		// TX_Protesi7:Sonoro = Off
        vett = vett.Concat(new Byte[] { Convert.ToByte(0) }).ToArray();		// TX_Protesi8:Color = Black
        vett = vett.Concat(new Byte[] { Convert.ToByte(0) }).ToArray();		// TX_Protesi8:Blink = Yes
        vett = vett.Concat(new Byte[] { Convert.ToByte(0) }).ToArray();		// TX_Protesi8:Sonoro = Off
        // CNT is the last byte, at offset 65, which makes the whole frame 66 bytes: 6 + 2 + 11 + 2
        // + 20 + 24 + 1.
        vett = vett.Concat(new Byte[] { Convert.ToByte(22) }).ToArray();    // CNT (0-255)
        // ISO-8859-1 turns each byte into exactly one char, and Send_all turns each char back
        // into that byte, so the 66-byte frame keeps its layout whatever the destination bytes are.
        Server.Send_all(Encoding.GetEncoding("ISO-8859-1").GetString(vett));   
        
        }
	}
}
