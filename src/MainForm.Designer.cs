#region Using

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace TcpServerDemo
{
    public partial class MainForm
    {
        #region Windows Forms Designer generated code

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.lblPort = new Label();
            this.txtPort = new TextBox();
            this.btnStart = new Button();
            this.btnClose = new Button();
            this.lblComTX = new Label();
            this.cmbComTX = new ComboBox();
            this.btnTXCommOk = new Button();
            this.lblInputTX = new Label();
            this.cmbInputTX = new ComboBox();
            this.lblInput = new Label();
            this.cmbInput = new ComboBox();
            this.btnInputOK = new Button();
            this.btnInputAlarm = new Button();
            this.btnTXTamperAlarm = new Button();
            this.btnTXTamperOK = new Button();
            this.btnBatteryLow = new Button();
            this.btnBatteryOK = new Button();
            this.lblTxAlarm = new Label();
            this.cmbTxAlarm = new ComboBox();
            this.lblZone = new Label();
            this.cmbZone = new ComboBox();
            this.lblSensor = new Label();
            this.cmbSensor = new ComboBox();
            this.btnTxAlarm = new Button();
            this.btnTxCut = new Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Enabled = false;
            this.panel1.Location = new Point(12, 45);
            this.panel1.Size = new Size(530, 40);
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Enabled = false;
            this.panel2.Location = new Point(12, 90);
            this.panel2.Size = new Size(530, 100);
            this.panel3.BorderStyle = BorderStyle.FixedSingle;
            this.panel3.Enabled = false;
            this.panel3.Location = new Point(12, 195);
            this.panel3.Size = new Size(530, 70);
            this.lblPort.Location = new Point(12, 15);
            this.lblPort.AutoSize = true;
            this.lblPort.Text = "Port:";
            this.Controls.Add(this.lblPort);
            this.txtPort.Location = new Point(60, 12);
            this.txtPort.Size = new Size(80, 21);
            this.txtPort.KeyPress += new KeyPressEventHandler(this.txtPort_KeyPress);
            this.Controls.Add(this.txtPort);
            this.btnStart.Location = new Point(150, 10);
            this.btnStart.Size = new Size(100, 25);
            this.btnStart.Text = "Start";
            this.btnStart.Click += new EventHandler(this.btnStart_Click);
            this.Controls.Add(this.btnStart);
            this.btnClose.Location = new Point(260, 10);
            this.btnClose.Size = new Size(100, 25);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.btnClose.Enabled = false;
            this.Controls.Add(this.btnClose);
            this.lblComTX.Location = new Point(3, 10);
            this.lblComTX.AutoSize = true;
            this.lblComTX.Text = "Destination:";
            this.panel1.Controls.Add(this.lblComTX);
            this.cmbComTX.Location = new Point(90, 7);
            this.cmbComTX.Size = new Size(80, 21);
            this.panel1.Controls.Add(this.cmbComTX);
            this.btnTXCommOk.Location = new Point(180, 5);
            this.btnTXCommOk.Size = new Size(100, 25);
            this.btnTXCommOk.Text = "Comm OK";
            this.btnTXCommOk.Click += new EventHandler(this.btnTXCommOk_Click);
            this.panel1.Controls.Add(this.btnTXCommOk);
            this.lblInputTX.Location = new Point(3, 10);
            this.lblInputTX.AutoSize = true;
            this.lblInputTX.Text = "TX:";
            this.panel2.Controls.Add(this.lblInputTX);
            this.cmbInputTX.Location = new Point(90, 7);
            this.cmbInputTX.Size = new Size(80, 21);
            this.panel2.Controls.Add(this.cmbInputTX);
            this.lblInput.Location = new Point(180, 10);
            this.lblInput.AutoSize = true;
            this.lblInput.Text = "Input:";
            this.panel2.Controls.Add(this.lblInput);
            this.cmbInput.Location = new Point(230, 7);
            this.cmbInput.Size = new Size(80, 21);
            this.panel2.Controls.Add(this.cmbInput);
            this.btnInputOK.Location = new Point(3, 40);
            this.btnInputOK.Size = new Size(100, 25);
            this.btnInputOK.Text = "Input OK";
            this.btnInputOK.Click += new EventHandler(this.btnInputOK_Click);
            this.panel2.Controls.Add(this.btnInputOK);
            this.btnInputAlarm.Location = new Point(110, 40);
            this.btnInputAlarm.Size = new Size(100, 25);
            this.btnInputAlarm.Text = "Input Alarm";
            this.btnInputAlarm.Click += new EventHandler(this.btnInputAlarm_Click);
            this.panel2.Controls.Add(this.btnInputAlarm);
            this.btnTXTamperAlarm.Location = new Point(217, 40);
            this.btnTXTamperAlarm.Size = new Size(100, 25);
            this.btnTXTamperAlarm.Text = "Tamper Alarm";
            this.btnTXTamperAlarm.Click += new EventHandler(this.btnTXTamperAlarm_Click);
            this.panel2.Controls.Add(this.btnTXTamperAlarm);
            this.btnTXTamperOK.Location = new Point(324, 40);
            this.btnTXTamperOK.Size = new Size(100, 25);
            this.btnTXTamperOK.Text = "Tamper OK";
            this.btnTXTamperOK.Click += new EventHandler(this.btnTXTamperOK_Click);
            this.panel2.Controls.Add(this.btnTXTamperOK);
            this.btnBatteryLow.Location = new Point(3, 70);
            this.btnBatteryLow.Size = new Size(100, 25);
            this.btnBatteryLow.Text = "Battery Low";
            this.btnBatteryLow.Click += new EventHandler(this.btnBatteryLow_Click);
            this.panel2.Controls.Add(this.btnBatteryLow);
            this.btnBatteryOK.Location = new Point(110, 70);
            this.btnBatteryOK.Size = new Size(100, 25);
            this.btnBatteryOK.Text = "Battery OK";
            this.btnBatteryOK.Click += new EventHandler(this.btnBatteryOK_Click);
            this.panel2.Controls.Add(this.btnBatteryOK);
            this.lblTxAlarm.Location = new Point(3, 10);
            this.lblTxAlarm.AutoSize = true;
            this.lblTxAlarm.Text = "TX alarm:";
            this.panel3.Controls.Add(this.lblTxAlarm);
            this.cmbTxAlarm.Location = new Point(90, 7);
            this.cmbTxAlarm.Size = new Size(80, 21);
            this.panel3.Controls.Add(this.cmbTxAlarm);
            this.lblZone.Location = new Point(180, 10);
            this.lblZone.AutoSize = true;
            this.lblZone.Text = "Zone:";
            this.panel3.Controls.Add(this.lblZone);
            this.cmbZone.Location = new Point(230, 7);
            this.cmbZone.Size = new Size(80, 21);
            this.panel3.Controls.Add(this.cmbZone);
            this.lblSensor.Location = new Point(320, 10);
            this.lblSensor.AutoSize = true;
            this.lblSensor.Text = "Sensor:";
            this.panel3.Controls.Add(this.lblSensor);
            this.cmbSensor.Location = new Point(380, 7);
            this.cmbSensor.Size = new Size(80, 21);
            this.panel3.Controls.Add(this.cmbSensor);
            this.btnTxAlarm.Location = new Point(3, 40);
            this.btnTxAlarm.Size = new Size(100, 25);
            this.btnTxAlarm.Text = "TX Alarm";
            this.btnTxAlarm.Click += new EventHandler(this.btnTxAlarm_Click);
            this.panel3.Controls.Add(this.btnTxAlarm);
            this.btnTxCut.Location = new Point(110, 40);
            this.btnTxCut.Size = new Size(100, 25);
            this.btnTxCut.Text = "TX Cut";
            this.btnTxCut.Click += new EventHandler(this.btnTxCut_Click);
            this.panel3.Controls.Add(this.btnTxCut);
            this.ClientSize = new Size(554, 277);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Text = "TCP Server Demo";
            this.ResizeBegin += new EventHandler(this.MainForm_ResizeBegin);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Label lblPort;
        private TextBox txtPort;
        private Button btnStart;
        private Button btnClose;
        private Label lblComTX;
        private ComboBox cmbComTX;
        private Button btnTXCommOk;
        private Label lblInputTX;
        private ComboBox cmbInputTX;
        private Label lblInput;
        private ComboBox cmbInput;
        private Button btnInputOK;
        private Button btnInputAlarm;
        private Button btnTXTamperAlarm;
        private Button btnTXTamperOK;
        private Button btnBatteryLow;
        private Button btnBatteryOK;
        private Label lblTxAlarm;
        private Label lblZone;
        private Label lblSensor;
        private Button btnTxAlarm;
        private Button btnTxCut;

        #endregion

        #region Private Methods

        private void btnInputOK_Click(object sender, EventArgs e)
        {
            string txText = cmbInputTX.Text;
            string input = cmbInput.Text;
			int tx = Convert.ToInt16(txText);
            byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(input);
            byte[] message = new byte[]{Convert.ToByte(0x04), Convert.ToByte(tx), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x01), Convert.ToByte(0x01), Convert.ToByte(Convert.ToChar("I")), Convert.ToByte(Convert.ToChar("n")), Convert.ToByte(Convert.ToChar("p")), Convert.ToByte(Convert.ToChar("u")), Convert.ToByte(Convert.ToChar("t")), Convert.ToByte(Convert.ToChar(" ")), inputBytes[0], inputBytes[1], Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar("O")), Convert.ToByte(Convert.ToChar("K")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(Convert.ToChar(" ")), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x00), Convert.ToByte(0x16)}; //inputprompt TX
            Server.Send_all(System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(message)); //server send to all connected client
        }
        #endregion
    }
}
