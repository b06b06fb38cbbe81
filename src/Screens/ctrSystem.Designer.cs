namespace Installer.Screens
{
    partial class ctrSystem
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrSystem));
            this.peldevioPanel1 = new garvidex.utilities.Controls.PeldevioPanel();
            this.panelClient = new garvidex.utilities.Controls.PeldevioPanel();
            this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.panelLocal = new garvidex.utilities.Controls.PeldevioPanel();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.panelExpress = new garvidex.utilities.Controls.PeldevioPanel();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.panelAnywhere = new garvidex.utilities.Controls.PeldevioPanel();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.peldevioPanel1)).BeginInit();
            this.peldevioPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelClient)).BeginInit();
            this.panelClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLocal)).BeginInit();
            this.panelLocal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelExpress)).BeginInit();
            this.panelExpress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelAnywhere)).BeginInit();
            this.panelAnywhere.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            this.SuspendLayout();
            // 
            // peldevioPanel1
            // 
            this.peldevioPanel1.BackColor = System.Drawing.Color.Transparent;
            this.peldevioPanel1.Controls.Add(this.label1);
            this.peldevioPanel1.Controls.Add(this.panelClient);
            this.peldevioPanel1.Controls.Add(this.panelLocal);
            this.peldevioPanel1.Controls.Add(this.panelExpress);
            this.peldevioPanel1.Controls.Add(this.panelAnywhere);
            this.peldevioPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.peldevioPanel1.ForeColor = System.Drawing.Color.FromArgb(199, 199, 199);
            this.peldevioPanel1.Location = new System.Drawing.Point(5, 5);
            this.peldevioPanel1.Name = "peldevioPanel1";
            this.peldevioPanel1.Padding = new System.Windows.Forms.Padding(40, 20, 0, 0);
            this.peldevioPanel1.RootElement.ForeColor = System.Drawing.Color.FromArgb(199, 199, 199);
            this.peldevioPanel1.RootElement.Padding = new System.Windows.Forms.Padding(40, 20, 0, 0);
            this.peldevioPanel1.Size = new System.Drawing.Size(997, 749);
            this.peldevioPanel1.TabIndex = 0;
            ((Telerik.WinControls.UI.RadPanelElement)(this.peldevioPanel1.GetChildAt(0))).Text = "";
            ((Telerik.WinControls.UI.RadPanelElement)(this.peldevioPanel1.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(40, 20, 0, 0);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.peldevioPanel1.GetChildAt(0).GetChildAt(0))).BackColor2 = System.Drawing.Color.FromArgb(245, 245, 245);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.peldevioPanel1.GetChildAt(0).GetChildAt(0))).BackColor3 = System.Drawing.Color.FromArgb(214, 214, 214);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.peldevioPanel1.GetChildAt(0).GetChildAt(0))).BackColor4 = System.Drawing.Color.FromArgb(242, 242, 242);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.peldevioPanel1.GetChildAt(0).GetChildAt(0))).NumberOfColors = 4;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.peldevioPanel1.GetChildAt(0).GetChildAt(0))).GradientPercentage = 0.1F;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.peldevioPanel1.GetChildAt(0).GetChildAt(0))).GradientPercentage2 = 0.8F;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.peldevioPanel1.GetChildAt(0).GetChildAt(0))).BackColor = System.Drawing.Color.FromArgb(231, 232, 232);
            // 
            // panelClient
            // 
            this.panelClient.BackColor = System.Drawing.Color.Transparent;
            this.panelClient.Controls.Add(this.radLabel8);
            this.panelClient.Controls.Add(this.radLabel4);
            this.panelClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelClient.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelClient.ForeColor = System.Drawing.Color.FromArgb(199, 199, 199);
            this.panelClient.Location = new System.Drawing.Point(40, 302);
            this.panelClient.Name = "panelClient";
            this.panelClient.Padding = new System.Windows.Forms.Padding(5);
            this.panelClient.RootElement.ForeColor = System.Drawing.Color.FromArgb(199, 199, 199);
            this.panelClient.RootElement.Padding = new System.Windows.Forms.Padding(5);
            this.panelClient.Size = new System.Drawing.Size(957, 94);
            this.panelClient.TabIndex = 3;
            this.panelClient.Click += new System.EventHandler(this.selectPanel_Click);
            ((Telerik.WinControls.UI.RadPanelElement)(this.panelClient.GetChildAt(0))).Text = "";
            ((Telerik.WinControls.UI.RadPanelElement)(this.panelClient.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(5);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelClient.GetChildAt(0).GetChildAt(0))).BackColor2 = System.Drawing.Color.FromArgb(229, 232, 234);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelClient.GetChildAt(0).GetChildAt(0))).BackColor3 = System.Drawing.Color.FromArgb(214, 214, 214);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelClient.GetChildAt(0).GetChildAt(0))).BackColor4 = System.Drawing.Color.FromArgb(242, 242, 242);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelClient.GetChildAt(0).GetChildAt(0))).NumberOfColors = 4;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelClient.GetChildAt(0).GetChildAt(0))).GradientPercentage = 0.1F;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelClient.GetChildAt(0).GetChildAt(0))).GradientPercentage2 = 0.8F;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelClient.GetChildAt(0).GetChildAt(0))).BackColor = System.Drawing.Color.FromArgb(231, 232, 232);
            // 
            // radLabel8
            // 
            this.radLabel8.AutoSize = false;
            this.radLabel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radLabel8.ForeColor = System.Drawing.Color.DimGray;
            this.radLabel8.Location = new System.Drawing.Point(5, 30);
            this.radLabel8.Name = "radLabel8";
            this.radLabel8.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.radLabel8.RootElement.ForeColor = System.Drawing.Color.DimGray;
            this.radLabel8.RootElement.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.radLabel8.Size = new System.Drawing.Size(947, 59);
            this.radLabel8.TabIndex = 4;
            this.radLabel8.Text = "<html>Connect to already installed Garvidex server on the network.</html>";
            this.radLabel8.Click += new System.EventHandler(this.selectPanel_Click);
            // 
            // radLabel4
            // 
            this.radLabel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.radLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabel4.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.radLabel4.Location = new System.Drawing.Point(5, 5);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.RootElement.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.radLabel4.Size = new System.Drawing.Size(323, 25);
            this.radLabel4.TabIndex = 1;
            this.radLabel4.Text = "Connect to Garvidex on another PC";
            this.radLabel4.Click += new System.EventHandler(this.selectPanel_Click);
            // 
            // panelLocal
            // 
            this.panelLocal.BackColor = System.Drawing.Color.Transparent;
            this.panelLocal.Controls.Add(this.radLabel7);
            this.panelLocal.Controls.Add(this.radLabel3);
            this.panelLocal.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelLocal.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLocal.ForeColor = System.Drawing.Color.FromArgb(199, 199, 199);
            this.panelLocal.Location = new System.Drawing.Point(40, 208);
            this.panelLocal.Name = "panelLocal";
            this.panelLocal.Padding = new System.Windows.Forms.Padding(5);
            this.panelLocal.RootElement.ForeColor = System.Drawing.Color.FromArgb(199, 199, 199);
            this.panelLocal.RootElement.Padding = new System.Windows.Forms.Padding(5);
            this.panelLocal.Size = new System.Drawing.Size(957, 94);
            this.panelLocal.TabIndex = 2;
            this.panelLocal.Click += new System.EventHandler(this.selectPanel_Click);
            ((Telerik.WinControls.UI.RadPanelElement)(this.panelLocal.GetChildAt(0))).Text = "";
            ((Telerik.WinControls.UI.RadPanelElement)(this.panelLocal.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(5);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelLocal.GetChildAt(0).GetChildAt(0))).BackColor2 = System.Drawing.Color.FromArgb(229, 232, 234);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelLocal.GetChildAt(0).GetChildAt(0))).BackColor3 = System.Drawing.Color.FromArgb(214, 214, 214);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelLocal.GetChildAt(0).GetChildAt(0))).BackColor4 = System.Drawing.Color.FromArgb(242, 242, 242);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelLocal.GetChildAt(0).GetChildAt(0))).NumberOfColors = 4;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelLocal.GetChildAt(0).GetChildAt(0))).GradientPercentage = 0.1F;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelLocal.GetChildAt(0).GetChildAt(0))).GradientPercentage2 = 0.8F;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelLocal.GetChildAt(0).GetChildAt(0))).BackColor = System.Drawing.Color.FromArgb(231, 232, 232);
            // 
            // radLabel7
            // 
            this.radLabel7.AutoSize = false;
            this.radLabel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radLabel7.ForeColor = System.Drawing.Color.DimGray;
            this.radLabel7.Location = new System.Drawing.Point(5, 30);
            this.radLabel7.Name = "radLabel7";
            this.radLabel7.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.radLabel7.RootElement.ForeColor = System.Drawing.Color.DimGray;
            this.radLabel7.RootElement.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.radLabel7.Size = new System.Drawing.Size(947, 59);
            this.radLabel7.TabIndex = 3;
            this.radLabel7.Text = "<html>Local Instance server installation.</html>";
            this.radLabel7.Click += new System.EventHandler(this.selectPanel_Click);
            // 
            // radLabel3
            // 
            this.radLabel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.radLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabel3.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.radLabel3.Location = new System.Drawing.Point(5, 5);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.RootElement.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.radLabel3.Size = new System.Drawing.Size(225, 25);
            this.radLabel3.TabIndex = 1;
            this.radLabel3.Text = "Garvidex Local Instance";
            this.radLabel3.Click += new System.EventHandler(this.selectPanel_Click);
            // 
            // panelExpress
            // 
            this.panelExpress.BackColor = System.Drawing.Color.Transparent;
            this.panelExpress.Controls.Add(this.radLabel6);
            this.panelExpress.Controls.Add(this.radLabel2);
            this.panelExpress.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelExpress.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelExpress.ForeColor = System.Drawing.Color.FromArgb(199, 199, 199);
            this.panelExpress.Location = new System.Drawing.Point(40, 114);
            this.panelExpress.Name = "panelExpress";
            this.panelExpress.Padding = new System.Windows.Forms.Padding(5);
            this.panelExpress.RootElement.ForeColor = System.Drawing.Color.FromArgb(199, 199, 199);
            this.panelExpress.RootElement.Padding = new System.Windows.Forms.Padding(5);
            this.panelExpress.Size = new System.Drawing.Size(957, 94);
            this.panelExpress.TabIndex = 1;
            this.panelExpress.Click += new System.EventHandler(this.selectPanel_Click);
            ((Telerik.WinControls.UI.RadPanelElement)(this.panelExpress.GetChildAt(0))).Text = "";
            ((Telerik.WinControls.UI.RadPanelElement)(this.panelExpress.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(5);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelExpress.GetChildAt(0).GetChildAt(0))).BackColor2 = System.Drawing.Color.FromArgb(229, 232, 234);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelExpress.GetChildAt(0).GetChildAt(0))).BackColor3 = System.Drawing.Color.FromArgb(214, 214, 214);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelExpress.GetChildAt(0).GetChildAt(0))).BackColor4 = System.Drawing.Color.FromArgb(242, 242, 242);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelExpress.GetChildAt(0).GetChildAt(0))).NumberOfColors = 4;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelExpress.GetChildAt(0).GetChildAt(0))).GradientPercentage = 0.1F;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelExpress.GetChildAt(0).GetChildAt(0))).GradientPercentage2 = 0.8F;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelExpress.GetChildAt(0).GetChildAt(0))).BackColor = System.Drawing.Color.FromArgb(231, 232, 232);
            // 
            // radLabel6
            // 
            this.radLabel6.AutoSize = false;
            this.radLabel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radLabel6.ForeColor = System.Drawing.Color.DimGray;
            this.radLabel6.Location = new System.Drawing.Point(5, 30);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.radLabel6.RootElement.ForeColor = System.Drawing.Color.DimGray;
            this.radLabel6.RootElement.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.radLabel6.Size = new System.Drawing.Size(947, 59);
            this.radLabel6.TabIndex = 2;
            this.radLabel6.Text = resources.GetString("radLabel6.Text");
            this.radLabel6.Click += new System.EventHandler(this.selectPanel_Click);
            // 
            // radLabel2
            // 
            this.radLabel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.radLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabel2.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.radLabel2.Location = new System.Drawing.Point(5, 5);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.RootElement.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.radLabel2.Size = new System.Drawing.Size(170, 25);
            this.radLabel2.TabIndex = 1;
            this.radLabel2.Text = "Garvidex Express";
            this.radLabel2.Click += new System.EventHandler(this.selectPanel_Click);
            // 
            // panelAnywhere
            // 
            this.panelAnywhere.BackColor = System.Drawing.Color.Transparent;
            this.panelAnywhere.Controls.Add(this.radLabel5);
            this.panelAnywhere.Controls.Add(this.radLabel1);
            this.panelAnywhere.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelAnywhere.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAnywhere.ForeColor = System.Drawing.Color.FromArgb(199, 199, 199);
            this.panelAnywhere.Location = new System.Drawing.Point(40, 20);
            this.panelAnywhere.Name = "panelAnywhere";
            this.panelAnywhere.Padding = new System.Windows.Forms.Padding(5);
            this.panelAnywhere.RootElement.ForeColor = System.Drawing.Color.FromArgb(199, 199, 199);
            this.panelAnywhere.RootElement.Padding = new System.Windows.Forms.Padding(5);
            this.panelAnywhere.Size = new System.Drawing.Size(957, 94);
            this.panelAnywhere.TabIndex = 0;
            this.panelAnywhere.Click += new System.EventHandler(this.selectPanel_Click);
            ((Telerik.WinControls.UI.RadPanelElement)(this.panelAnywhere.GetChildAt(0))).Text = "";
            ((Telerik.WinControls.UI.RadPanelElement)(this.panelAnywhere.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(5);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelAnywhere.GetChildAt(0).GetChildAt(0))).BackColor2 = System.Drawing.Color.FromArgb(229, 232, 234);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelAnywhere.GetChildAt(0).GetChildAt(0))).BackColor3 = System.Drawing.Color.FromArgb(214, 214, 214);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelAnywhere.GetChildAt(0).GetChildAt(0))).BackColor4 = System.Drawing.Color.FromArgb(242, 242, 242);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelAnywhere.GetChildAt(0).GetChildAt(0))).NumberOfColors = 4;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelAnywhere.GetChildAt(0).GetChildAt(0))).GradientPercentage = 0.1F;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelAnywhere.GetChildAt(0).GetChildAt(0))).GradientPercentage2 = 0.8F;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.panelAnywhere.GetChildAt(0).GetChildAt(0))).BackColor = System.Drawing.Color.FromArgb(231, 232, 232);
            // 
            // radLabel5
            // 
            this.radLabel5.AutoSize = false;
            this.radLabel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radLabel5.ForeColor = System.Drawing.Color.DimGray;
            this.radLabel5.Location = new System.Drawing.Point(5, 30);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.radLabel5.RootElement.ForeColor = System.Drawing.Color.DimGray;
            this.radLabel5.RootElement.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.radLabel5.Size = new System.Drawing.Size(947, 59);
            this.radLabel5.TabIndex = 1;
            this.radLabel5.Text = resources.GetString("radLabel5.Text");
            this.radLabel5.Click += new System.EventHandler(this.selectPanel_Click);
            // 
            // radLabel1
            // 
            this.radLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.radLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radLabel1.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.radLabel1.Location = new System.Drawing.Point(5, 5);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.RootElement.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.radLabel1.Size = new System.Drawing.Size(186, 25);
            this.radLabel1.TabIndex = 0;
            this.radLabel1.Text = "Garvidex Anywhere";
            this.radLabel1.Click += new System.EventHandler(this.selectPanel_Click);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label1.Location = new System.Drawing.Point(40, 396);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(957, 70);
            this.label1.TabIndex = 4;
            this.label1.Text = "Click on the item above to select the type of the system you want to install.\r\n";
            // 
            // ctrSystem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.peldevioPanel1);
            this.Name = "ctrSystem";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(1007, 759);
            ((System.ComponentModel.ISupportInitialize)(this.peldevioPanel1)).EndInit();
            this.peldevioPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelClient)).EndInit();
            this.panelClient.ResumeLayout(false);
            this.panelClient.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLocal)).EndInit();
            this.panelLocal.ResumeLayout(false);
            this.panelLocal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelExpress)).EndInit();
            this.panelExpress.ResumeLayout(false);
            this.panelExpress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelAnywhere)).EndInit();
            this.panelAnywhere.ResumeLayout(false);
            this.panelAnywhere.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            this.ResumeLayout(false);
        }

        private garvidex.utilities.Controls.PeldevioPanel peldevioPanel1;
        private garvidex.utilities.Controls.PeldevioPanel panelAnywhere;
        private garvidex.utilities.Controls.PeldevioPanel panelClient;
        private garvidex.utilities.Controls.PeldevioPanel panelExpress;
        private Telerik.WinControls.UI.RadLabel radLabel4;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadLabel radLabel8;
        private Telerik.WinControls.UI.RadLabel radLabel6;
        private Telerik.WinControls.UI.RadLabel radLabel5;
        private garvidex.utilities.Controls.PeldevioPanel panelLocal;
        private Telerik.WinControls.UI.RadLabel radLabel7;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private System.Windows.Forms.Label label1;
    }
}
