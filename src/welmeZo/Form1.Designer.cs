namespace welmeZo
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.pnlInit = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.btnStartGame = new System.Windows.Forms.Button();
            this.rtbInit = new System.Windows.Forms.RichTextBox();
            this.pnlGame = new System.Windows.Forms.Panel();
            this.btnAuthor = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.btnThrow = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btnSell = new System.Windows.Forms.Button();
            this.btnBuy = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnCharity = new System.Windows.Forms.Button();
            this.btnAgency = new System.Windows.Forms.Button();
            this.btnBank = new System.Windows.Forms.Button();
            this.btnHospital = new System.Windows.Forms.Button();
            this.grpCity = new System.Windows.Forms.GroupBox();
            this.btn32 = new System.Windows.Forms.Button();
            this.btn24 = new System.Windows.Forms.Button();
            this.btn13 = new System.Windows.Forms.Button();
            this.btn12 = new System.Windows.Forms.Button();
            this.btn34 = new System.Windows.Forms.Button();
            this.btn33 = new System.Windows.Forms.Button();
            this.btn31 = new System.Windows.Forms.Button();
            this.btn23 = new System.Windows.Forms.Button();
            this.btn22 = new System.Windows.Forms.Button();
            this.btn14 = new System.Windows.Forms.Button();
            this.btn21 = new System.Windows.Forms.Button();
            this.btn43 = new System.Windows.Forms.Button();
            this.btn41 = new System.Windows.Forms.Button();
            this.btn44 = new System.Windows.Forms.Button();
            this.btn42 = new System.Windows.Forms.Button();
            this.btn11 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtRepute = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtHealthy = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtLoan = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCash = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.grpRoom = new System.Windows.Forms.GroupBox();
            this.dgvRoom = new System.Windows.Forms.DataGridView();
            this.grpMarket = new System.Windows.Forms.GroupBox();
            this.dgvMarket = new System.Windows.Forms.DataGridView();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFile_New = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFile_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave3 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFile_Read = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRead1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRead2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRead3 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFile_List = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFile_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpt = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpt_Rest = new System.Windows.Forms.ToolStripMenuItem();
            this.帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp_About = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSecret = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlInit.SuspendLayout();
            this.pnlGame.SuspendLayout();
            this.grpCity.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grpRoom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRoom)).BeginInit();
            this.grpMarket.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMarket)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInit
            // 
            this.pnlInit.Controls.Add(this.label1);
            this.pnlInit.Controls.Add(this.txtUserName);
            this.pnlInit.Controls.Add(this.btnStartGame);
            this.pnlInit.Controls.Add(this.rtbInit);
            this.pnlInit.Location = new System.Drawing.Point(0, 0);
            this.pnlInit.Name = "pnlInit";
            this.pnlInit.Size = new System.Drawing.Size(707, 579);
            this.pnlInit.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(209, 451);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "请输入您的大名:";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(310, 442);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(118, 20);
            this.txtUserName.TabIndex = 2;
            this.txtUserName.TextChanged += new System.EventHandler(this.txtUserName_TextChanged);
            this.txtUserName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUserName_KeyPress);
            // 
            // btnStartGame
            // 
            this.btnStartGame.Enabled = false;
            this.btnStartGame.Location = new System.Drawing.Point(446, 439);
            this.btnStartGame.Name = "btnStartGame";
            this.btnStartGame.Size = new System.Drawing.Size(75, 25);
            this.btnStartGame.TabIndex = 1;
            this.btnStartGame.Text = "开始游戏";
            this.btnStartGame.UseVisualStyleBackColor = true;
            this.btnStartGame.Click += new System.EventHandler(this.btnStartGame_Click);
            // 
            // rtbInit
            // 
            this.rtbInit.BackColor = System.Drawing.SystemColors.Control;
            this.rtbInit.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rtbInit.ForeColor = System.Drawing.Color.SteelBlue;
            this.rtbInit.Location = new System.Drawing.Point(0, 0);
            this.rtbInit.Name = "rtbInit";
            this.rtbInit.ReadOnly = true;
            this.rtbInit.Size = new System.Drawing.Size(707, 408);
            this.rtbInit.TabIndex = 0;
            this.rtbInit.Text = "";
            // 
            // pnlGame
            // 
            this.pnlGame.Controls.Add(this.btnAuthor);
            this.pnlGame.Controls.Add(this.label10);
            this.pnlGame.Controls.Add(this.btnThrow);
            this.pnlGame.Controls.Add(this.label9);
            this.pnlGame.Controls.Add(this.label8);
            this.pnlGame.Controls.Add(this.btnSell);
            this.pnlGame.Controls.Add(this.btnBuy);
            this.pnlGame.Controls.Add(this.label7);
            this.pnlGame.Controls.Add(this.label6);
            this.pnlGame.Controls.Add(this.lblStatus);
            this.pnlGame.Controls.Add(this.btnCharity);
            this.pnlGame.Controls.Add(this.btnAgency);
            this.pnlGame.Controls.Add(this.btnBank);
            this.pnlGame.Controls.Add(this.btnHospital);
            this.pnlGame.Controls.Add(this.grpCity);
            this.pnlGame.Controls.Add(this.groupBox1);
            this.pnlGame.Controls.Add(this.grpRoom);
            this.pnlGame.Controls.Add(this.grpMarket);
            this.pnlGame.Controls.Add(this.menuStrip1);
            this.pnlGame.Location = new System.Drawing.Point(0, 0);
            this.pnlGame.Name = "pnlGame";
            this.pnlGame.Size = new System.Drawing.Size(705, 582);
            this.pnlGame.TabIndex = 1;
            // 
            // btnAuthor
            // 
            this.btnAuthor.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAuthor.Location = new System.Drawing.Point(541, 516);
            this.btnAuthor.Name = "btnAuthor";
            this.btnAuthor.Size = new System.Drawing.Size(120, 45);
            this.btnAuthor.TabIndex = 7;
            this.btnAuthor.Text = "阿风的家";
            this.btnAuthor.UseVisualStyleBackColor = true;
            this.btnAuthor.Click += new System.EventHandler(this.btnAuthor_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(292, 213);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(34, 13);
            this.label10.TabIndex = 17;
            this.label10.Text = " 扔掉";
            // 
            // btnThrow
            // 
            this.btnThrow.Location = new System.Drawing.Point(294, 230);
            this.btnThrow.Name = "btnThrow";
            this.btnThrow.Size = new System.Drawing.Size(41, 25);
            this.btnThrow.TabIndex = 2;
            this.btnThrow.Text = "@@";
            this.btnThrow.UseVisualStyleBackColor = true;
            this.btnThrow.Click += new System.EventHandler(this.btnThrow_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(292, 154);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(34, 13);
            this.label9.TabIndex = 15;
            this.label9.Text = " 卖出";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(292, 86);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(34, 13);
            this.label8.TabIndex = 14;
            this.label8.Text = " 买进";
            // 
            // btnSell
            // 
            this.btnSell.Location = new System.Drawing.Point(294, 170);
            this.btnSell.Name = "btnSell";
            this.btnSell.Size = new System.Drawing.Size(41, 25);
            this.btnSell.TabIndex = 1;
            this.btnSell.Text = "<<";
            this.btnSell.UseVisualStyleBackColor = true;
            this.btnSell.Click += new System.EventHandler(this.btnSell_Click);
            // 
            // btnBuy
            // 
            this.btnBuy.Location = new System.Drawing.Point(294, 102);
            this.btnBuy.Name = "btnBuy";
            this.btnBuy.Size = new System.Drawing.Size(41, 25);
            this.btnBuy.TabIndex = 0;
            this.btnBuy.Text = ">>";
            this.btnBuy.UseVisualStyleBackColor = true;
            this.btnBuy.Click += new System.EventHandler(this.btnBuy_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(117, 34);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(19, 13);
            this.label7.TabIndex = 10;
            this.label7.Text = "天";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 34);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 13);
            this.label6.TabIndex = 9;
            this.label6.Text = "当前天数";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(64, 34);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(36, 13);
            this.lblStatus.TabIndex = 8;
            this.lblStatus.Text = "1/100";
            // 
            // btnCharity
            // 
            this.btnCharity.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCharity.Location = new System.Drawing.Point(415, 516);
            this.btnCharity.Name = "btnCharity";
            this.btnCharity.Size = new System.Drawing.Size(120, 45);
            this.btnCharity.TabIndex = 6;
            this.btnCharity.Text = "慈善基金会";
            this.btnCharity.UseVisualStyleBackColor = true;
            this.btnCharity.Click += new System.EventHandler(this.btnCharity_Click);
            // 
            // btnAgency
            // 
            this.btnAgency.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAgency.Location = new System.Drawing.Point(289, 516);
            this.btnAgency.Name = "btnAgency";
            this.btnAgency.Size = new System.Drawing.Size(120, 45);
            this.btnAgency.TabIndex = 5;
            this.btnAgency.Text = "租房中介";
            this.btnAgency.UseVisualStyleBackColor = true;
            this.btnAgency.Click += new System.EventHandler(this.btnAgency_Click);
            // 
            // btnBank
            // 
            this.btnBank.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBank.Location = new System.Drawing.Point(163, 516);
            this.btnBank.Name = "btnBank";
            this.btnBank.Size = new System.Drawing.Size(120, 45);
            this.btnBank.TabIndex = 4;
            this.btnBank.Text = "银行";
            this.btnBank.UseVisualStyleBackColor = true;
            this.btnBank.Click += new System.EventHandler(this.btnBank_Click);
            // 
            // btnHospital
            // 
            this.btnHospital.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHospital.Location = new System.Drawing.Point(37, 516);
            this.btnHospital.Name = "btnHospital";
            this.btnHospital.Size = new System.Drawing.Size(120, 45);
            this.btnHospital.TabIndex = 3;
            this.btnHospital.Text = "医院";
            this.btnHospital.UseVisualStyleBackColor = true;
            this.btnHospital.Click += new System.EventHandler(this.btnHospital_Click);
            // 
            // grpCity
            // 
            this.grpCity.Controls.Add(this.btn32);
            this.grpCity.Controls.Add(this.btn24);
            this.grpCity.Controls.Add(this.btn13);
            this.grpCity.Controls.Add(this.btn12);
            this.grpCity.Controls.Add(this.btn34);
            this.grpCity.Controls.Add(this.btn33);
            this.grpCity.Controls.Add(this.btn31);
            this.grpCity.Controls.Add(this.btn23);
            this.grpCity.Controls.Add(this.btn22);
            this.grpCity.Controls.Add(this.btn14);
            this.grpCity.Controls.Add(this.btn21);
            this.grpCity.Controls.Add(this.btn43);
            this.grpCity.Controls.Add(this.btn41);
            this.grpCity.Controls.Add(this.btn44);
            this.grpCity.Controls.Add(this.btn42);
            this.grpCity.Controls.Add(this.btn11);
            this.grpCity.Location = new System.Drawing.Point(359, 264);
            this.grpCity.Name = "grpCity";
            this.grpCity.Size = new System.Drawing.Size(333, 158);
            this.grpCity.TabIndex = 3;
            this.grpCity.TabStop = false;
            this.grpCity.Text = "郑州市平面图";
            // 
            // btn32
            // 
            this.btn32.Location = new System.Drawing.Point(87, 85);
            this.btn32.Name = "btn32";
            this.btn32.Size = new System.Drawing.Size(75, 25);
            this.btn32.TabIndex = 9;
            this.btn32.Text = "三全食品厂";
            this.btn32.UseVisualStyleBackColor = true;
            this.btn32.Click += new System.EventHandler(this.Place_Changed);
            // 
            // btn24
            // 
            this.btn24.Location = new System.Drawing.Point(252, 53);
            this.btn24.Name = "btn24";
            this.btn24.Size = new System.Drawing.Size(75, 25);
            this.btn24.TabIndex = 7;
            this.btn24.Text = "碧沙岗公园";
            this.btn24.UseVisualStyleBackColor = true;
            this.btn24.Click += new System.EventHandler(this.Place_Changed);
            // 
            // btn13
            // 
            this.btn13.Location = new System.Drawing.Point(168, 22);
            this.btn13.Name = "btn13";
            this.btn13.Size = new System.Drawing.Size(75, 25);
            this.btn13.TabIndex = 2;
            this.btn13.Text = "人民公园";
            this.btn13.UseVisualStyleBackColor = true;
            this.btn13.Click += new System.EventHandler(this.Place_Changed);
            // 
            // btn12
            // 
            this.btn12.Location = new System.Drawing.Point(87, 22);
            this.btn12.Name = "btn12";
            this.btn12.Size = new System.Drawing.Size(75, 25);
            this.btn12.TabIndex = 1;
            this.btn12.Text = "大石桥";
            this.btn12.UseVisualStyleBackColor = true;
            this.btn12.Click += new System.EventHandler(this.Place_Changed);
            // 
            // btn34
            // 
            this.btn34.Location = new System.Drawing.Point(252, 85);
            this.btn34.Name = "btn34";
            this.btn34.Size = new System.Drawing.Size(75, 25);
            this.btn34.TabIndex = 11;
            this.btn34.Text = "人才市场";
            this.btn34.UseVisualStyleBackColor = true;
            this.btn34.Click += new System.EventHandler(this.Place_Changed);
            // 
            // btn33
            // 
            this.btn33.Location = new System.Drawing.Point(171, 85);
            this.btn33.Name = "btn33";
            this.btn33.Size = new System.Drawing.Size(75, 25);
            this.btn33.TabIndex = 10;
            this.btn33.Text = "小铺";
            this.btn33.UseVisualStyleBackColor = true;
            this.btn33.Click += new System.EventHandler(this.Place_Changed);
            // 
            // btn31
            // 
            this.btn31.Location = new System.Drawing.Point(6, 85);
            this.btn31.Name = "btn31";
            this.btn31.Size = new System.Drawing.Size(75, 25);
            this.btn31.TabIndex = 8;
            this.btn31.Text = "河医";
            this.btn31.UseVisualStyleBackColor = true;
            this.btn31.Click += new System.EventHandler(this.Place_Changed);
            // 
            // btn23
            // 
            this.btn23.Location = new System.Drawing.Point(168, 53);
            this.btn23.Name = "btn23";
            this.btn23.Size = new System.Drawing.Size(75, 25);
            this.btn23.TabIndex = 6;
            this.btn23.Text = "亚细亚";
            this.btn23.UseVisualStyleBackColor = true;
            this.btn23.Click += new System.EventHandler(this.Place_Changed);
            // 
            // btn22
            // 
            this.btn22.Location = new System.Drawing.Point(87, 53);
            this.btn22.Name = "btn22";
            this.btn22.Size = new System.Drawing.Size(75, 25);
            this.btn22.TabIndex = 5;
            this.btn22.Text = "金博大";
            this.btn22.UseVisualStyleBackColor = true;
            this.btn22.Click += new System.EventHandler(this.Place_Changed);
            // 
            // btn14
            // 
            this.btn14.Location = new System.Drawing.Point(249, 22);
            this.btn14.Name = "btn14";
            this.btn14.Size = new System.Drawing.Size(75, 25);
            this.btn14.TabIndex = 3;
            this.btn14.Text = "银基商贸城";
            this.btn14.UseVisualStyleBackColor = true;
            this.btn14.Click += new System.EventHandler(this.Place_Changed);
            // 
            // btn21
            // 
            this.btn21.Location = new System.Drawing.Point(6, 53);
            this.btn21.Name = "btn21";
            this.btn21.Size = new System.Drawing.Size(75, 25);
            this.btn21.TabIndex = 4;
            this.btn21.Text = "宇通客车厂";
            this.btn21.UseVisualStyleBackColor = true;
            this.btn21.Click += new System.EventHandler(this.Place_Changed);
            // 
            // btn43
            // 
            this.btn43.Location = new System.Drawing.Point(171, 116);
            this.btn43.Name = "btn43";
            this.btn43.Size = new System.Drawing.Size(75, 25);
            this.btn43.TabIndex = 14;
            this.btn43.Text = "十八里河";
            this.btn43.UseVisualStyleBackColor = true;
            this.btn43.Click += new System.EventHandler(this.Place_Changed);
            // 
            // btn41
            // 
            this.btn41.Location = new System.Drawing.Point(6, 116);
            this.btn41.Name = "btn41";
            this.btn41.Size = new System.Drawing.Size(75, 25);
            this.btn41.TabIndex = 12;
            this.btn41.Text = "孟庄";
            this.btn41.UseVisualStyleBackColor = true;
            this.btn41.Click += new System.EventHandler(this.Place_Changed);
            // 
            // btn44
            // 
            this.btn44.Location = new System.Drawing.Point(252, 116);
            this.btn44.Name = "btn44";
            this.btn44.Size = new System.Drawing.Size(75, 25);
            this.btn44.TabIndex = 15;
            this.btn44.Text = "庙李";
            this.btn44.UseVisualStyleBackColor = true;
            this.btn44.Click += new System.EventHandler(this.Place_Changed);
            // 
            // btn42
            // 
            this.btn42.Location = new System.Drawing.Point(87, 116);
            this.btn42.Name = "btn42";
            this.btn42.Size = new System.Drawing.Size(75, 25);
            this.btn42.TabIndex = 13;
            this.btn42.Text = "老鸦陈";
            this.btn42.UseVisualStyleBackColor = true;
            this.btn42.Click += new System.EventHandler(this.Place_Changed);
            // 
            // btn11
            // 
            this.btn11.Location = new System.Drawing.Point(6, 22);
            this.btn11.Name = "btn11";
            this.btn11.Size = new System.Drawing.Size(75, 25);
            this.btn11.TabIndex = 0;
            this.btn11.Text = "火车站";
            this.btn11.UseVisualStyleBackColor = true;
            this.btn11.Click += new System.EventHandler(this.Place_Changed);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtRepute);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtHealthy);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtLoan);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtCash);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(12, 264);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(323, 234);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "您的状态";
            // 
            // txtRepute
            // 
            this.txtRepute.BackColor = System.Drawing.Color.Black;
            this.txtRepute.Font = new System.Drawing.Font("Copperplate Gothic Bold", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRepute.ForeColor = System.Drawing.Color.Green;
            this.txtRepute.Location = new System.Drawing.Point(235, 150);
            this.txtRepute.Multiline = true;
            this.txtRepute.Name = "txtRepute";
            this.txtRepute.ReadOnly = true;
            this.txtRepute.Size = new System.Drawing.Size(79, 34);
            this.txtRepute.TabIndex = 7;
            this.txtRepute.Text = "100";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(194, 153);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(34, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "名声:";
            // 
            // txtHealthy
            // 
            this.txtHealthy.BackColor = System.Drawing.Color.Black;
            this.txtHealthy.Font = new System.Drawing.Font("Copperplate Gothic Bold", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtHealthy.ForeColor = System.Drawing.Color.Green;
            this.txtHealthy.Location = new System.Drawing.Point(45, 150);
            this.txtHealthy.Multiline = true;
            this.txtHealthy.Name = "txtHealthy";
            this.txtHealthy.ReadOnly = true;
            this.txtHealthy.Size = new System.Drawing.Size(79, 34);
            this.txtHealthy.TabIndex = 5;
            this.txtHealthy.Text = "100";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 159);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "健康:";
            // 
            // txtLoan
            // 
            this.txtLoan.BackColor = System.Drawing.Color.Black;
            this.txtLoan.Font = new System.Drawing.Font("Copperplate Gothic Bold", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLoan.ForeColor = System.Drawing.Color.Red;
            this.txtLoan.Location = new System.Drawing.Point(46, 85);
            this.txtLoan.Multiline = true;
            this.txtLoan.Name = "txtLoan";
            this.txtLoan.ReadOnly = true;
            this.txtLoan.Size = new System.Drawing.Size(268, 35);
            this.txtLoan.TabIndex = 3;
            this.txtLoan.Text = "5000";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(0, 91);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "高利贷:";
            // 
            // txtCash
            // 
            this.txtCash.BackColor = System.Drawing.Color.Black;
            this.txtCash.Font = new System.Drawing.Font("Copperplate Gothic Bold", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCash.ForeColor = System.Drawing.Color.Green;
            this.txtCash.Location = new System.Drawing.Point(46, 19);
            this.txtCash.Multiline = true;
            this.txtCash.Name = "txtCash";
            this.txtCash.Size = new System.Drawing.Size(268, 39);
            this.txtCash.TabIndex = 1;
            this.txtCash.Text = "2000";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "现金:";
            // 
            // grpRoom
            // 
            this.grpRoom.Controls.Add(this.dgvRoom);
            this.grpRoom.Location = new System.Drawing.Point(359, 60);
            this.grpRoom.Name = "grpRoom";
            this.grpRoom.Size = new System.Drawing.Size(333, 198);
            this.grpRoom.TabIndex = 1;
            this.grpRoom.TabStop = false;
            this.grpRoom.Text = "您的房间(0/100)";
            // 
            // dgvRoom
            // 
            this.dgvRoom.AllowUserToAddRows = false;
            this.dgvRoom.AllowUserToDeleteRows = false;
            this.dgvRoom.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRoom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRoom.Location = new System.Drawing.Point(3, 16);
            this.dgvRoom.MultiSelect = false;
            this.dgvRoom.Name = "dgvRoom";
            this.dgvRoom.ReadOnly = true;
            this.dgvRoom.RowTemplate.Height = 23;
            this.dgvRoom.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRoom.Size = new System.Drawing.Size(327, 179);
            this.dgvRoom.TabIndex = 1;
            // 
            // grpMarket
            // 
            this.grpMarket.Controls.Add(this.dgvMarket);
            this.grpMarket.Location = new System.Drawing.Point(12, 60);
            this.grpMarket.Name = "grpMarket";
            this.grpMarket.Size = new System.Drawing.Size(263, 198);
            this.grpMarket.TabIndex = 0;
            this.grpMarket.TabStop = false;
            this.grpMarket.Text = "黑市";
            // 
            // dgvMarket
            // 
            this.dgvMarket.AllowUserToAddRows = false;
            this.dgvMarket.AllowUserToDeleteRows = false;
            this.dgvMarket.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMarket.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMarket.Location = new System.Drawing.Point(3, 16);
            this.dgvMarket.MultiSelect = false;
            this.dgvMarket.Name = "dgvMarket";
            this.dgvMarket.ReadOnly = true;
            this.dgvMarket.RowTemplate.Height = 23;
            this.dgvMarket.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMarket.Size = new System.Drawing.Size(257, 179);
            this.dgvMarket.TabIndex = 0;
            // 
            // menuStrip1
            // 
            this.mnuSecret.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt)
            | System.Windows.Forms.Keys.D1)));
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuOpt,
            this.帮助ToolStripMenuItem,
            this.mnuSecret});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(705, 24);
            this.menuStrip1.TabIndex = 11;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile_New,
            this.mnuFile_Save,
            this.mnuFile_Read,
            this.mnuFile_List,
            this.mnuFile_Exit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(57, 20);
            this.mnuFile.Text = "文件(&F)";
            // 
            // mnuFile_New
            // 
            this.mnuFile_New.Name = "mnuFile_New";
            this.mnuFile_New.Size = new System.Drawing.Size(137, 22);
            this.mnuFile_New.Text = "新游戏(&N)";
            this.mnuFile_New.Click += new System.EventHandler(this.mnuFile_New_Click);
            // 
            // mnuFile_Save
            // 
            this.mnuFile_Save.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSave1,
            this.mnuSave2,
            this.mnuSave3});
            this.mnuFile_Save.Name = "mnuFile_Save";
            this.mnuFile_Save.Size = new System.Drawing.Size(137, 22);
            this.mnuFile_Save.Text = "储存游戏(&S)";
            // 
            // mnuSave1
            // 
            this.mnuSave1.Name = "mnuSave1";
            this.mnuSave1.Size = new System.Drawing.Size(116, 22);
            this.mnuSave1.Text = "1号位置";
            this.mnuSave1.Click += new System.EventHandler(this.mnuSave1_Click);
            // 
            // mnuSave2
            // 
            this.mnuSave2.Name = "mnuSave2";
            this.mnuSave2.Size = new System.Drawing.Size(116, 22);
            this.mnuSave2.Text = "2号位置";
            this.mnuSave2.Click += new System.EventHandler(this.mnuSave1_Click);
            // 
            // mnuSave3
            // 
            this.mnuSave3.Name = "mnuSave3";
            this.mnuSave3.Size = new System.Drawing.Size(116, 22);
            this.mnuSave3.Text = "3号位置";
            this.mnuSave3.Click += new System.EventHandler(this.mnuSave1_Click);
            // 
            // mnuFile_Read
            // 
            this.mnuFile_Read.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRead1,
            this.mnuRead2,
            this.mnuRead3});
            this.mnuFile_Read.Name = "mnuFile_Read";
            this.mnuFile_Read.Size = new System.Drawing.Size(137, 22);
            this.mnuFile_Read.Text = "读取游戏(&R)";
            // 
            // mnuRead1
            // 
            this.mnuRead1.Name = "mnuRead1";
            this.mnuRead1.Size = new System.Drawing.Size(116, 22);
            this.mnuRead1.Text = "1号位置";
            this.mnuRead1.Click += new System.EventHandler(this.mnuRead1_Click);
            // 
            // mnuRead2
            // 
            this.mnuRead2.Name = "mnuRead2";
            this.mnuRead2.Size = new System.Drawing.Size(116, 22);
            this.mnuRead2.Text = "2号位置";
            this.mnuRead2.Click += new System.EventHandler(this.mnuRead1_Click);
            // 
            // mnuRead3
            // 
            this.mnuRead3.Name = "mnuRead3";
            this.mnuRead3.Size = new System.Drawing.Size(116, 22);
            this.mnuRead3.Text = "3号位置";
            this.mnuRead3.Click += new System.EventHandler(this.mnuRead1_Click);
            // 
            // mnuFile_List
            // 
            this.mnuFile_List.Name = "mnuFile_List";
            this.mnuFile_List.Size = new System.Drawing.Size(137, 22);
            this.mnuFile_List.Text = "英雄榜(&L)";
            this.mnuFile_List.Click += new System.EventHandler(this.mnuFile_List_Click);
            // 
            // mnuFile_Exit
            // 
            this.mnuFile_Exit.Name = "mnuFile_Exit";
            this.mnuFile_Exit.Size = new System.Drawing.Size(137, 22);
            this.mnuFile_Exit.Text = "退出(&X)";
            this.mnuFile_Exit.Click += new System.EventHandler(this.mnuFile_Exit_Click);
            // 
            // mnuOpt
            // 
            this.mnuOpt.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpt_Rest});
            this.mnuOpt.Name = "mnuOpt";
            this.mnuOpt.Size = new System.Drawing.Size(59, 20);
            this.mnuOpt.Text = "操作(&O)";
            // 
            // mnuOpt_Rest
            // 
            this.mnuOpt_Rest.Name = "mnuOpt_Rest";
            this.mnuOpt_Rest.Size = new System.Drawing.Size(113, 22);
            this.mnuOpt_Rest.Text = "休息(&R)";
            this.mnuOpt_Rest.Click += new System.EventHandler(this.mnuOpt_Rest_Click);
            // 
            // 帮助ToolStripMenuItem
            // 
            this.帮助ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelp_Help,
            this.mnuHelp_About});
            this.帮助ToolStripMenuItem.Name = "帮助ToolStripMenuItem";
            this.帮助ToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
            this.帮助ToolStripMenuItem.Text = "帮助(&H)";
            // 
            // mnuHelp_Help
            // 
            this.mnuHelp_Help.Name = "mnuHelp_Help";
            this.mnuHelp_Help.Size = new System.Drawing.Size(173, 22);
            this.mnuHelp_Help.Text = "阅读游戏帮助(&H)";
            this.mnuHelp_Help.Click += new System.EventHandler(this.mnuHelp_Help_Click);
            // 
            // mnuHelp_About
            // 
            this.mnuHelp_About.Name = "mnuHelp_About";
            this.mnuHelp_About.Size = new System.Drawing.Size(173, 22);
            this.mnuHelp_About.Text = "关于本程序作者(&A)";
            this.mnuHelp_About.Click += new System.EventHandler(this.mnuHelp_About_Click);
            // 
            // mnuSecret
            // 
            this.mnuSecret.Name = "mnuSecret";
            this.mnuSecret.Size = new System.Drawing.Size(49, 20);
            this.mnuSecret.Text = "secret";
            this.mnuSecret.Visible = false;
            this.mnuSecret.Click += new System.EventHandler(this.mnuSecret_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(704, 582);
            this.Controls.Add(this.pnlGame);
            this.Controls.Add(this.pnlInit);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "郑州求生记  v1.62          阿风作品";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.pnlInit.ResumeLayout(false);
            this.pnlInit.PerformLayout();
            this.pnlGame.ResumeLayout(false);
            this.pnlGame.PerformLayout();
            this.grpCity.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpRoom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRoom)).EndInit();
            this.grpMarket.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMarket)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlInit;
        private System.Windows.Forms.RichTextBox rtbInit;
        private System.Windows.Forms.Button btnStartGame;
        private System.Windows.Forms.Panel pnlGame;
        private System.Windows.Forms.Button btnBank;
        private System.Windows.Forms.Button btnHospital;
        private System.Windows.Forms.GroupBox grpCity;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox grpRoom;
        private System.Windows.Forms.GroupBox grpMarket;
        private System.Windows.Forms.Button btnCharity;
        private System.Windows.Forms.Button btnAgency;
        private System.Windows.Forms.Button btn32;
        private System.Windows.Forms.Button btn24;
        private System.Windows.Forms.Button btn13;
        private System.Windows.Forms.Button btn12;
        private System.Windows.Forms.Button btn34;
        private System.Windows.Forms.Button btn33;
        private System.Windows.Forms.Button btn31;
        private System.Windows.Forms.Button btn23;
        private System.Windows.Forms.Button btn22;
        private System.Windows.Forms.Button btn14;
        private System.Windows.Forms.Button btn21;
        private System.Windows.Forms.Button btn43;
        private System.Windows.Forms.Button btn41;
        private System.Windows.Forms.Button btn44;
        private System.Windows.Forms.Button btn42;
        private System.Windows.Forms.Button btn11;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.TextBox txtLoan;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtCash;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtRepute;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtHealthy;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem 帮助ToolStripMenuItem;
        private System.Windows.Forms.DataGridView dgvRoom;
        private System.Windows.Forms.DataGridView dgvMarket;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnSell;
        private System.Windows.Forms.Button btnBuy;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp_About;
        private System.Windows.Forms.ToolStripMenuItem mnuFile_Exit;
        private System.Windows.Forms.ToolStripMenuItem mnuFile_List;
        private System.Windows.Forms.ToolStripMenuItem mnuOpt;
        private System.Windows.Forms.ToolStripMenuItem mnuOpt_Rest;
        private System.Windows.Forms.ToolStripMenuItem mnuFile_New;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnThrow;
        private System.Windows.Forms.ToolStripMenuItem mnuSecret;
        private System.Windows.Forms.Button btnAuthor;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp_Help;
        private System.Windows.Forms.ToolStripMenuItem mnuFile_Save;
        private System.Windows.Forms.ToolStripMenuItem mnuSave1;
        private System.Windows.Forms.ToolStripMenuItem mnuSave2;
        private System.Windows.Forms.ToolStripMenuItem mnuSave3;
        private System.Windows.Forms.ToolStripMenuItem mnuFile_Read;
        private System.Windows.Forms.ToolStripMenuItem mnuRead1;
        private System.Windows.Forms.ToolStripMenuItem mnuRead2;
        private System.Windows.Forms.ToolStripMenuItem mnuRead3;
    }
}
