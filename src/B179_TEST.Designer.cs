namespace B179_TEST
{
	partial class B179_TEST
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.sETUPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sETCONNECTIONToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showConnectionParameterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.rEADADDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setPRGParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dIAGNOSTICToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sHOWTABLEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dISPLAYGRAPHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sHOWLOOP1ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.sHOWLOOP2ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.showLOOPBOTHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sHOWFULLTESTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.rESETFULLTESTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.eNABLELOOPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pRINTGRIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pROGRAMMINGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.rEADSTATUSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bOOTVERSIONToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gOTORESETToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gOTOBOOTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gOTOAPPLICATIONToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.uPDATEFIRMWAREToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.uPDATEHARDWAREToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.uPDATEALLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.uPDATENETCOMMANDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.uPDATEFIRMWAREForTheConnectedDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sETUPNETWORKDEVICEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.eXTRAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mODBUSPOLLDEVICEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.rESETCOUNTERSINDEVICEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sETRELAYONTHEDEVICEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.testGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showLoop1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showLoop2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.visualizzaBottoniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.panelgrafo = new System.Windows.Forms.Panel();
			this.mainpanel = new System.Windows.Forms.Panel();
			this.panel_diag = new System.Windows.Forms.Panel();
			this.Griglia = new System.Windows.Forms.DataGridView();
			this.ColID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColTYPE = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColNUMFIBRE = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColCONNF1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColCONNF2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColVERSION = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColIO = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColIN1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.ColIN2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.ColIN3 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.ColIN4 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.ColOUT1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.ColOUT2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.ColOUT3 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.ColOUT4 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.ColDESCRIPTION = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColERRORS = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColPACKETS = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColBYTES = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColPPM = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColTIMETEST = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColBAND = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.testo_da_mostrare = new System.Windows.Forms.Label();
			this.textBox_ERRORS = new System.Windows.Forms.TextBox();
			this.textBox_BYTES = new System.Windows.Forms.TextBox();
			this.textBox_PACKETS = new System.Windows.Forms.TextBox();
			this.textBox_PPM = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.menuStrip1.SuspendLayout();
			this.panelgrafo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Griglia)).BeginInit();
			this.mainpanel.SuspendLayout();
			this.panel_diag.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.sETUPToolStripMenuItem,
			this.dIAGNOSTICToolStripMenuItem,
			this.pROGRAMMINGToolStripMenuItem,
			this.eXTRAToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(1184, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// sETUPToolStripMenuItem
			// 
			this.sETUPToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.sETCONNECTIONToolStripMenuItem,
			this.showConnectionParameterToolStripMenuItem,
			this.rEADADDToolStripMenuItem,
			this.setPRGParametersToolStripMenuItem});
			this.sETUPToolStripMenuItem.Name = "sETUPToolStripMenuItem";
			this.sETUPToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
			this.sETUPToolStripMenuItem.Text = "SETUP";
			// 
			// sETCONNECTIONToolStripMenuItem
			// 
			this.sETCONNECTIONToolStripMenuItem.Name = "sETCONNECTIONToolStripMenuItem";
			this.sETCONNECTIONToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.sETCONNECTIONToolStripMenuItem.Text = "SET CONNECTION";
			this.sETCONNECTIONToolStripMenuItem.Click += new System.EventHandler(this.sETCONNECTIONToolStripMenuItem_Click);
			// 
			// showConnectionParameterToolStripMenuItem
			// 
			this.showConnectionParameterToolStripMenuItem.Name = "showConnectionParameterToolStripMenuItem";
			this.showConnectionParameterToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.showConnectionParameterToolStripMenuItem.Text = "Show Connection Parameter";
			this.showConnectionParameterToolStripMenuItem.Click += new System.EventHandler(this.showConnectionParameterToolStripMenuItem_Click);
			// 
			// rEADADDToolStripMenuItem
			// 
			this.rEADADDToolStripMenuItem.Name = "rEADADDToolStripMenuItem";
			this.rEADADDToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.rEADADDToolStripMenuItem.Text = "READ ADD";
			this.rEADADDToolStripMenuItem.Click += new System.EventHandler(this.rEADADDToolStripMenuItem_Click);
			// 
			// setPRGParametersToolStripMenuItem
			// 
			this.setPRGParametersToolStripMenuItem.Name = "setPRGParametersToolStripMenuItem";
			this.setPRGParametersToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.setPRGParametersToolStripMenuItem.Text = "Set PRG Parameters";
			this.setPRGParametersToolStripMenuItem.Visible = false;
			this.setPRGParametersToolStripMenuItem.Click += new System.EventHandler(this.setPRGParametersToolStripMenuItem_Click);
			// 
			// dIAGNOSTICToolStripMenuItem
			// 
			this.dIAGNOSTICToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.sHOWTABLEToolStripMenuItem,
			this.dISPLAYGRAPHToolStripMenuItem,
			this.sHOWLOOP1ToolStripMenuItem1,
			this.sHOWLOOP2ToolStripMenuItem1,
			this.showLOOPBOTHToolStripMenuItem,
			this.sHOWFULLTESTToolStripMenuItem,
			this.rESETFULLTESTToolStripMenuItem,
			this.eNABLELOOPToolStripMenuItem,
			this.pRINTGRIDToolStripMenuItem});
			this.dIAGNOSTICToolStripMenuItem.Name = "dIAGNOSTICToolStripMenuItem";
			this.dIAGNOSTICToolStripMenuItem.Size = new System.Drawing.Size(92, 20);
			this.dIAGNOSTICToolStripMenuItem.Text = "DIAGNOSTIC";
			// 
			// sHOWTABLEToolStripMenuItem
			// 
			this.sHOWTABLEToolStripMenuItem.Name = "sHOWTABLEToolStripMenuItem";
			this.sHOWTABLEToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.sHOWTABLEToolStripMenuItem.Text = "SHOW TABLE (F5)";
			this.sHOWTABLEToolStripMenuItem.Click += new System.EventHandler(this.sHOWTABLEToolStripMenuItem_Click);
			// 
			// dISPLAYGRAPHToolStripMenuItem
			// 
			this.dISPLAYGRAPHToolStripMenuItem.Name = "dISPLAYGRAPHToolStripMenuItem";
			this.dISPLAYGRAPHToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.dISPLAYGRAPHToolStripMenuItem.Text = "DISPLAY GRAPH";
			this.dISPLAYGRAPHToolStripMenuItem.Click += new System.EventHandler(this.dISPLAYGRAPHToolStripMenuItem_Click);
			// 
			// sHOWLOOP1ToolStripMenuItem1
			// 
			this.sHOWLOOP1ToolStripMenuItem1.Name = "sHOWLOOP1ToolStripMenuItem1";
			this.sHOWLOOP1ToolStripMenuItem1.Size = new System.Drawing.Size(300, 22);
			this.sHOWLOOP1ToolStripMenuItem1.Text = "SHOW LOOP 1 (F2)";
			this.sHOWLOOP1ToolStripMenuItem1.Click += new System.EventHandler(this.sHOWLOOP1ToolStripMenuItem1_Click);
			// 
			// sHOWLOOP2ToolStripMenuItem1
			// 
			this.sHOWLOOP2ToolStripMenuItem1.Name = "sHOWLOOP2ToolStripMenuItem1";
			this.sHOWLOOP2ToolStripMenuItem1.Size = new System.Drawing.Size(300, 22);
			this.sHOWLOOP2ToolStripMenuItem1.Text = "SHOW LOOP 2 (F3)";
			this.sHOWLOOP2ToolStripMenuItem1.Click += new System.EventHandler(this.sHOWLOOP2ToolStripMenuItem1_Click);
			// 
			// showLOOPBOTHToolStripMenuItem
			// 
			this.showLOOPBOTHToolStripMenuItem.Name = "showLOOPBOTHToolStripMenuItem";
			this.showLOOPBOTHToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.showLOOPBOTHToolStripMenuItem.Text = "SHOW LOOP BOTH (F4)";
			this.showLOOPBOTHToolStripMenuItem.Click += new System.EventHandler(this.showLOOPBOTHToolStripMenuItem_Click);
			// 
			// sHOWFULLTESTToolStripMenuItem
			// 
			this.sHOWFULLTESTToolStripMenuItem.Name = "sHOWFULLTESTToolStripMenuItem";
			this.sHOWFULLTESTToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.sHOWFULLTESTToolStripMenuItem.Text = "SHOW FULL TEST (F6)";
			this.sHOWFULLTESTToolStripMenuItem.Click += new System.EventHandler(this.sHOWFULLTESTToolStripMenuItem_Click);
			// 
			// rESETFULLTESTToolStripMenuItem
			// 
			this.rESETFULLTESTToolStripMenuItem.Name = "rESETFULLTESTToolStripMenuItem";
			this.rESETFULLTESTToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.rESETFULLTESTToolStripMenuItem.Text = "RESET FULL TEST (F7)";
			this.rESETFULLTESTToolStripMenuItem.Click += new System.EventHandler(this.rESETFULLTESTToolStripMenuItem_Click);
			// 
			// eNABLELOOPToolStripMenuItem
			// 
			this.eNABLELOOPToolStripMenuItem.Name = "eNABLELOOPToolStripMenuItem";
			this.eNABLELOOPToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.eNABLELOOPToolStripMenuItem.Text = "ENABLE LOOP";
			this.eNABLELOOPToolStripMenuItem.Click += new System.EventHandler(this.eNABLELOOPToolStripMenuItem_Click);
			// 
			// pRINTGRIDToolStripMenuItem
			// 
			this.pRINTGRIDToolStripMenuItem.Name = "pRINTGRIDToolStripMenuItem";
			this.pRINTGRIDToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.pRINTGRIDToolStripMenuItem.Text = "PRINT GRID";
			this.pRINTGRIDToolStripMenuItem.Click += new System.EventHandler(this.pRINTGRIDToolStripMenuItem_Click);
			// 
			// pROGRAMMINGToolStripMenuItem
			// 
			this.pROGRAMMINGToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.rEADSTATUSToolStripMenuItem,
			this.bOOTVERSIONToolStripMenuItem,
			this.gOTORESETToolStripMenuItem,
			this.gOTOBOOTToolStripMenuItem,
			this.gOTOAPPLICATIONToolStripMenuItem,
			this.uPDATEFIRMWAREToolStripMenuItem,
			this.uPDATEHARDWAREToolStripMenuItem,
			this.uPDATEALLToolStripMenuItem,
			this.uPDATENETCOMMANDToolStripMenuItem,
			this.uPDATEFIRMWAREForTheConnectedDeviceToolStripMenuItem,
			this.sETUPNETWORKDEVICEToolStripMenuItem});
			this.pROGRAMMINGToolStripMenuItem.Name = "pROGRAMMINGToolStripMenuItem";
			this.pROGRAMMINGToolStripMenuItem.Size = new System.Drawing.Size(100, 20);
			this.pROGRAMMINGToolStripMenuItem.Text = "PROGRAMMING";
			// 
			// rEADSTATUSToolStripMenuItem
			// 
			this.rEADSTATUSToolStripMenuItem.Name = "rEADSTATUSToolStripMenuItem";
			this.rEADSTATUSToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.rEADSTATUSToolStripMenuItem.Text = "READ STATUS";
			this.rEADSTATUSToolStripMenuItem.Click += new System.EventHandler(this.rEADSTATUSToolStripMenuItem_Click);
			// 
			// bOOTVERSIONToolStripMenuItem
			// 
			this.bOOTVERSIONToolStripMenuItem.Name = "bOOTVERSIONToolStripMenuItem";
			this.bOOTVERSIONToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.bOOTVERSIONToolStripMenuItem.Text = "BOOT VERSION";
			this.bOOTVERSIONToolStripMenuItem.Click += new System.EventHandler(this.bOOTVERSIONToolStripMenuItem_Click);
			// 
			// gOTORESETToolStripMenuItem
			// 
			this.gOTORESETToolStripMenuItem.Name = "gOTORESETToolStripMenuItem";
			this.gOTORESETToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.gOTORESETToolStripMenuItem.Text = "GO TO RESET";
			this.gOTORESETToolStripMenuItem.Click += new System.EventHandler(this.gOTORESETToolStripMenuItem_Click);
			// 
			// gOTOBOOTToolStripMenuItem
			// 
			this.gOTOBOOTToolStripMenuItem.Name = "gOTOBOOTToolStripMenuItem";
			this.gOTOBOOTToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.gOTOBOOTToolStripMenuItem.Text = "GO TO BOOT";
			this.gOTOBOOTToolStripMenuItem.Click += new System.EventHandler(this.gOTOBOOTToolStripMenuItem_Click);
			// 
			// gOTOAPPLICATIONToolStripMenuItem
			// 
			this.gOTOAPPLICATIONToolStripMenuItem.Name = "gOTOAPPLICATIONToolStripMenuItem";
			this.gOTOAPPLICATIONToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.gOTOAPPLICATIONToolStripMenuItem.Text = "GO TO APPLICATION";
			this.gOTOAPPLICATIONToolStripMenuItem.Click += new System.EventHandler(this.gOTOAPPLICATIONToolStripMenuItem_Click);
			// 
			// uPDATEFIRMWAREToolStripMenuItem
			// 
			this.uPDATEFIRMWAREToolStripMenuItem.Name = "uPDATEFIRMWAREToolStripMenuItem";
			this.uPDATEFIRMWAREToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.uPDATEFIRMWAREToolStripMenuItem.Text = "UPDATE FIRMWARE";
			this.uPDATEFIRMWAREToolStripMenuItem.Click += new System.EventHandler(this.uPDATEFIRMWAREToolStripMenuItem_Click);
			// 
			// uPDATEHARDWAREToolStripMenuItem
			// 
			this.uPDATEHARDWAREToolStripMenuItem.Name = "uPDATEHARDWAREToolStripMenuItem";
			this.uPDATEHARDWAREToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.uPDATEHARDWAREToolStripMenuItem.Text = "UPDATE HARDWARE";
			this.uPDATEHARDWAREToolStripMenuItem.Click += new System.EventHandler(this.uPDATEHARDWAREToolStripMenuItem_Click);
			// 
			// uPDATEALLToolStripMenuItem
			// 
			this.uPDATEALLToolStripMenuItem.Name = "uPDATEALLToolStripMenuItem";
			this.uPDATEALLToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.uPDATEALLToolStripMenuItem.Text = "UPDATE ALL";
			this.uPDATEALLToolStripMenuItem.Click += new System.EventHandler(this.uPDATEALLToolStripMenuItem_Click);
			// 
			// uPDATENETCOMMANDToolStripMenuItem
			// 
			this.uPDATENETCOMMANDToolStripMenuItem.Name = "uPDATENETCOMMANDToolStripMenuItem";
			this.uPDATENETCOMMANDToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.uPDATENETCOMMANDToolStripMenuItem.Text = "UPDATE NET COMMAND";
			this.uPDATENETCOMMANDToolStripMenuItem.Click += new System.EventHandler(this.uPDATENETCOMMANDToolStripMenuItem_Click);
			// 
			// uPDATEFIRMWAREForTheConnectedDeviceToolStripMenuItem
			// 
			this.uPDATEFIRMWAREForTheConnectedDeviceToolStripMenuItem.Name = "uPDATEFIRMWAREForTheConnectedDeviceToolStripMenuItem";
			this.uPDATEFIRMWAREForTheConnectedDeviceToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.uPDATEFIRMWAREForTheConnectedDeviceToolStripMenuItem.Text = "UPDATE FIRMWARE for the connected device";
			this.uPDATEFIRMWAREForTheConnectedDeviceToolStripMenuItem.Click += new System.EventHandler(this.uPDATEFIRMWAREForTheConnectedDeviceToolStripMenuItem_Click);
			// 
			// sETUPNETWORKDEVICEToolStripMenuItem
			// 
			this.sETUPNETWORKDEVICEToolStripMenuItem.Name = "sETUPNETWORKDEVICEToolStripMenuItem";
			this.sETUPNETWORKDEVICEToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.sETUPNETWORKDEVICEToolStripMenuItem.Text = "SETUP NETWORK DEVICE";
			this.sETUPNETWORKDEVICEToolStripMenuItem.Visible = false;
			this.sETUPNETWORKDEVICEToolStripMenuItem.Click += new System.EventHandler(this.sETUPNETWORKDEVICEToolStripMenuItem_Click);
			// 
			// eXTRAToolStripMenuItem
			// 
			this.eXTRAToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mODBUSPOLLDEVICEToolStripMenuItem,
			this.rESETCOUNTERSINDEVICEToolStripMenuItem,
			this.sETRELAYONTHEDEVICEToolStripMenuItem,
			this.testGraphToolStripMenuItem,
			this.showLoop1ToolStripMenuItem,
			this.showLoop2ToolStripMenuItem,
			this.visualizzaBottoniToolStripMenuItem});
			this.eXTRAToolStripMenuItem.Name = "eXTRAToolStripMenuItem";
			this.eXTRAToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
			this.eXTRAToolStripMenuItem.Text = "EXTRA";
			this.eXTRAToolStripMenuItem.Visible = false;
			// 
			// mODBUSPOLLDEVICEToolStripMenuItem
			// 
			this.mODBUSPOLLDEVICEToolStripMenuItem.Name = "mODBUSPOLLDEVICEToolStripMenuItem";
			this.mODBUSPOLLDEVICEToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.mODBUSPOLLDEVICEToolStripMenuItem.Text = "MODBUS POLL DEVICE (F9)";
			this.mODBUSPOLLDEVICEToolStripMenuItem.Click += new System.EventHandler(this.mODBUSPOLLDEVICEToolStripMenuItem_Click);
			// 
			// rESETCOUNTERSINDEVICEToolStripMenuItem
			// 
			this.rESETCOUNTERSINDEVICEToolStripMenuItem.Name = "rESETCOUNTERSINDEVICEToolStripMenuItem";
			this.rESETCOUNTERSINDEVICEToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.rESETCOUNTERSINDEVICEToolStripMenuItem.Text = "RESET COUNTERS IN DEVICE (F10)";
			this.rESETCOUNTERSINDEVICEToolStripMenuItem.Click += new System.EventHandler(this.rESETCOUNTERSINDEVICEToolStripMenuItem_Click);
			// 
			// sETRELAYONTHEDEVICEToolStripMenuItem
			// 
			this.sETRELAYONTHEDEVICEToolStripMenuItem.Name = "sETRELAYONTHEDEVICEToolStripMenuItem";
			this.sETRELAYONTHEDEVICEToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.sETRELAYONTHEDEVICEToolStripMenuItem.Text = "SET RELAY ON THE DEVICE";
			this.sETRELAYONTHEDEVICEToolStripMenuItem.Click += new System.EventHandler(this.sETRELAYONTHEDEVICEToolStripMenuItem_Click);
			// 
			// testGraphToolStripMenuItem
			// 
			this.testGraphToolStripMenuItem.Name = "testGraphToolStripMenuItem";
			this.testGraphToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.testGraphToolStripMenuItem.Text = "Test Graph";
			this.testGraphToolStripMenuItem.Click += new System.EventHandler(this.testGraphToolStripMenuItem_Click);
			// 
			// showLoop1ToolStripMenuItem
			// 
			this.showLoop1ToolStripMenuItem.Name = "showLoop1ToolStripMenuItem";
			this.showLoop1ToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.showLoop1ToolStripMenuItem.Text = "Show Loop 1";
			this.showLoop1ToolStripMenuItem.Click += new System.EventHandler(this.showLoop1ToolStripMenuItem_Click);
			// 
			// showLoop2ToolStripMenuItem
			// 
			this.showLoop2ToolStripMenuItem.Name = "showLoop2ToolStripMenuItem";
			this.showLoop2ToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.showLoop2ToolStripMenuItem.Text = "Show Loop 2";
			this.showLoop2ToolStripMenuItem.Click += new System.EventHandler(this.showLoop2ToolStripMenuItem_Click);
			// 
			// visualizzaBottoniToolStripMenuItem
			// 
			this.visualizzaBottoniToolStripMenuItem.Name = "visualizzaBottoniToolStripMenuItem";
			this.visualizzaBottoniToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
			this.visualizzaBottoniToolStripMenuItem.Text = "Visualizza Bottoni";
			this.visualizzaBottoniToolStripMenuItem.Click += new System.EventHandler(this.visualizzaBottoniToolStripMenuItem_Click);
			// 
			// panelgrafo
			// 
			this.panelgrafo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.panelgrafo.Controls.Add(this.Griglia);
			this.panelgrafo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelgrafo.Location = new System.Drawing.Point(0, 24);
			this.panelgrafo.Name = "panelgrafo";
			this.panelgrafo.Size = new System.Drawing.Size(1184, 737);
			this.panelgrafo.TabIndex = 1;
			this.panelgrafo.Paint += new System.Windows.Forms.PaintEventHandler(this.panelgrafo_Paint);
			this.panelgrafo.Resize += new System.EventHandler(this.panelgrafo_Resize);
			// 
			// Griglia
			// 
			this.Griglia.AllowUserToAddRows = false;
			this.Griglia.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.Griglia.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.Griglia.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.ColID,
			this.ColTYPE,
			this.ColNUMFIBRE,
			this.ColCONNF1,
			this.ColCONNF2,
			this.ColVERSION,
			this.ColIO,
			this.ColIN1,
			this.ColIN2,
			this.ColIN3,
			this.ColIN4,
			this.ColOUT1,
			this.ColOUT2,
			this.ColOUT3,
			this.ColOUT4,
			this.ColDESCRIPTION,
			this.ColERRORS,
			this.ColPACKETS,
			this.ColBYTES,
			this.ColPPM,
			this.ColTIMETEST,
			this.ColBAND});
			this.Griglia.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.Griglia.Location = new System.Drawing.Point(0, 24);
			this.Griglia.Name = "Griglia";
			this.Griglia.ReadOnly = true;
			this.Griglia.Size = new System.Drawing.Size(1184, 713);
			this.Griglia.TabIndex = 0;
			this.Griglia.Visible = false;
			this.Griglia.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Griglia_CellClick);
			this.Griglia.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Griglia_CellContentClick);
			// 
			// ColID
			// 
			this.ColID.HeaderText = "ID";
			this.ColID.Name = "ColID";
			// 
			// ColTYPE
			// 
			this.ColTYPE.HeaderText = "TYPE";
			this.ColTYPE.Name = "ColTYPE";
			// 
			// ColNUMFIBRE
			// 
			this.ColNUMFIBRE.HeaderText = "NUM FIBRE";
			this.ColNUMFIBRE.Name = "ColNUMFIBRE";
			// 
			// ColCONNF1
			// 
			this.ColCONNF1.HeaderText = "CONN F 1";
			this.ColCONNF1.Name = "ColCONNF1";
			// 
			// ColCONNF2
			// 
			this.ColCONNF2.HeaderText = "CONN F 2";
			this.ColCONNF2.Name = "ColCONNF2";
			// 
			// ColVERSION
			// 
			this.ColVERSION.HeaderText = "VERSION";
			this.ColVERSION.Name = "ColVERSION";
			// 
			// ColIO
			// 
			this.ColIO.HeaderText = "IO";
			this.ColIO.Name = "ColIO";
			// 
			// ColIN1
			// 
			this.ColIN1.HeaderText = "IN1";
			this.ColIN1.Name = "ColIN1";
			// 
			// ColIN2
			// 
			this.ColIN2.HeaderText = "IN2";
			this.ColIN2.Name = "ColIN2";
			// 
			// ColIN3
			// 
			this.ColIN3.HeaderText = "IN3";
			this.ColIN3.Name = "ColIN3";
			// 
			// ColIN4
			// 
			this.ColIN4.HeaderText = "IN4";
			this.ColIN4.Name = "ColIN4";
			// 
			// ColOUT1
			// 
			this.ColOUT1.HeaderText = "OUT1";
			this.ColOUT1.Name = "ColOUT1";
			// 
			// ColOUT2
			// 
			this.ColOUT2.HeaderText = "OUT2";
			this.ColOUT2.Name = "ColOUT2";
			// 
			// ColOUT3
			// 
			this.ColOUT3.HeaderText = "OUT3";
			this.ColOUT3.Name = "ColOUT3";
			// 
			// ColOUT4
			// 
			this.ColOUT4.HeaderText = "OUT4";
			this.ColOUT4.Name = "ColOUT4";
			// 
			// ColDESCRIPTION
			// 
			this.ColDESCRIPTION.HeaderText = "DESCRIPTION";
			this.ColDESCRIPTION.Name = "ColDESCRIPTION";
			// 
			// ColERRORS
			// 
			this.ColERRORS.HeaderText = "ERRORS";
			this.ColERRORS.Name = "ColERRORS";
			// 
			// ColPACKETS
			// 
			this.ColPACKETS.HeaderText = "PACKETS";
			this.ColPACKETS.Name = "ColPACKETS";
			// 
			// ColBYTES
			// 
			this.ColBYTES.HeaderText = "BYTES";
			this.ColBYTES.Name = "ColBYTES";
			// 
			// ColPPM
			// 
			this.ColPPM.HeaderText = "PPM";
			this.ColPPM.Name = "ColPPM";
			// 
			// ColTIMETEST
			// 
			this.ColTIMETEST.HeaderText = "TIME TEST";
			this.ColTIMETEST.Name = "ColTIMETEST";
			// 
			// ColBAND
			// 
			this.ColBAND.HeaderText = "BAND USE";
			this.ColBAND.Name = "ColBAND";
			// 
			// mainpanel
			// 
			this.mainpanel.Controls.Add(this.testo_da_mostrare);
			this.mainpanel.Controls.Add(this.progressBar1);
			this.mainpanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainpanel.Location = new System.Drawing.Point(0, 24);
			this.mainpanel.Name = "mainpanel";
			this.mainpanel.Size = new System.Drawing.Size(1184, 737);
			this.mainpanel.TabIndex = 2;
			this.mainpanel.Visible = false;
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(20, 20);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(800, 30);
			this.progressBar1.TabIndex = 0;
			// 
			// testo_da_mostrare
			// 
			this.testo_da_mostrare.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
			this.testo_da_mostrare.Location = new System.Drawing.Point(20, 70);
			this.testo_da_mostrare.Name = "testo_da_mostrare";
			this.testo_da_mostrare.Size = new System.Drawing.Size(1100, 200);
			this.testo_da_mostrare.TabIndex = 1;
			// 
			// panel_diag
			// 
			this.panel_diag.Controls.Add(this.button1);
			this.panel_diag.Controls.Add(this.textBox_ERRORS);
			this.panel_diag.Controls.Add(this.textBox_BYTES);
			this.panel_diag.Controls.Add(this.textBox_PACKETS);
			this.panel_diag.Controls.Add(this.textBox_PPM);
			this.panel_diag.Location = new System.Drawing.Point(840, 40);
			this.panel_diag.Name = "panel_diag";
			this.panel_diag.Size = new System.Drawing.Size(220, 200);
			this.panel_diag.TabIndex = 3;
			this.panel_diag.Visible = false;
			// 
			// textBox_ERRORS
			// 
			this.textBox_ERRORS.Location = new System.Drawing.Point(10, 10);
			this.textBox_ERRORS.Name = "textBox_ERRORS";
			this.textBox_ERRORS.ReadOnly = true;
			this.textBox_ERRORS.Size = new System.Drawing.Size(200, 20);
			this.textBox_ERRORS.TabIndex = 0;
			// 
			// textBox_BYTES
			// 
			this.textBox_BYTES.Location = new System.Drawing.Point(10, 45);
			this.textBox_BYTES.Name = "textBox_BYTES";
			this.textBox_BYTES.ReadOnly = true;
			this.textBox_BYTES.Size = new System.Drawing.Size(200, 20);
			this.textBox_BYTES.TabIndex = 1;
			// 
			// textBox_PACKETS
			// 
			this.textBox_PACKETS.Location = new System.Drawing.Point(10, 80);
			this.textBox_PACKETS.Name = "textBox_PACKETS";
			this.textBox_PACKETS.ReadOnly = true;
			this.textBox_PACKETS.Size = new System.Drawing.Size(200, 20);
			this.textBox_PACKETS.TabIndex = 2;
			// 
			// textBox_PPM
			// 
			this.textBox_PPM.Location = new System.Drawing.Point(10, 115);
			this.textBox_PPM.Name = "textBox_PPM";
			this.textBox_PPM.ReadOnly = true;
			this.textBox_PPM.Size = new System.Drawing.Size(200, 20);
			this.textBox_PPM.TabIndex = 3;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(10, 160);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(200, 25);
			this.button1.TabIndex = 4;
			this.button1.Text = "CLOSE";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// timer2
			// 
			this.timer2.Enabled = true;
			this.timer2.Interval = 2000;
			this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
			// 
			// B179_TEST
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1184, 761);
			this.Controls.Add(this.panel_diag);
			this.Controls.Add(this.panelgrafo);
			this.Controls.Add(this.mainpanel);
			this.Controls.Add(this.menuStrip1);
			this.KeyPreview = true;
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "B179_TEST";
			this.Text = "B179 TEST - OPTICAL FIBER VER P.179";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.B179_TEST_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.B179_TEST_KeyDown);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.panelgrafo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Griglia)).EndInit();
			this.mainpanel.ResumeLayout(false);
			this.panel_diag.ResumeLayout(false);
			this.panel_diag.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem sETUPToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sETCONNECTIONToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem showConnectionParameterToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem rEADADDToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem setPRGParametersToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem dIAGNOSTICToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sHOWTABLEToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem dISPLAYGRAPHToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sHOWLOOP1ToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem sHOWLOOP2ToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem showLOOPBOTHToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sHOWFULLTESTToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem rESETFULLTESTToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem eNABLELOOPToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pRINTGRIDToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pROGRAMMINGToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem rEADSTATUSToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem bOOTVERSIONToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem gOTORESETToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem gOTOBOOTToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem gOTOAPPLICATIONToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem uPDATEFIRMWAREToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem uPDATEHARDWAREToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem uPDATEALLToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem uPDATENETCOMMANDToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem uPDATEFIRMWAREForTheConnectedDeviceToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sETUPNETWORKDEVICEToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem eXTRAToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mODBUSPOLLDEVICEToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem rESETCOUNTERSINDEVICEToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sETRELAYONTHEDEVICEToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem testGraphToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem showLoop1ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem showLoop2ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem visualizzaBottoniToolStripMenuItem;
		private System.Windows.Forms.Panel panelgrafo;
		private System.Windows.Forms.DataGridView Griglia;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColID;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColTYPE;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColNUMFIBRE;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColCONNF1;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColCONNF2;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColVERSION;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColIO;
		private System.Windows.Forms.DataGridViewCheckBoxColumn ColIN1;
		private System.Windows.Forms.DataGridViewCheckBoxColumn ColIN2;
		private System.Windows.Forms.DataGridViewCheckBoxColumn ColIN3;
		private System.Windows.Forms.DataGridViewCheckBoxColumn ColIN4;
		private System.Windows.Forms.DataGridViewCheckBoxColumn ColOUT1;
		private System.Windows.Forms.DataGridViewCheckBoxColumn ColOUT2;
		private System.Windows.Forms.DataGridViewCheckBoxColumn ColOUT3;
		private System.Windows.Forms.DataGridViewCheckBoxColumn ColOUT4;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColDESCRIPTION;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColERRORS;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColPACKETS;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColBYTES;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColPPM;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColTIMETEST;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColBAND;
		private System.Windows.Forms.Panel mainpanel;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label testo_da_mostrare;
		private System.Windows.Forms.Panel panel_diag;
		private System.Windows.Forms.TextBox textBox_ERRORS;
		private System.Windows.Forms.TextBox textBox_BYTES;
		private System.Windows.Forms.TextBox textBox_PACKETS;
		private System.Windows.Forms.TextBox textBox_PPM;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Timer timer2;
	}
}
