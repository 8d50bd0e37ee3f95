namespace Lov_na_kraliky
{
    partial class Hra
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Menu_hry = new System.Windows.Forms.MenuStrip();
            Hra_menu = new System.Windows.Forms.ToolStripMenuItem();
            Nova_hra = new System.Windows.Forms.ToolStripMenuItem();
            Nastaveni = new System.Windows.Forms.ToolStripMenuItem();
            Ulozit = new System.Windows.Forms.ToolStripMenuItem();
            Nacist = new System.Windows.Forms.ToolStripMenuItem();
            Konec = new System.Windows.Forms.ToolStripMenuItem();
            Tahy_menu = new System.Windows.Forms.ToolStripMenuItem();
            Zpet = new System.Windows.Forms.ToolStripMenuItem();
            Vpred = new System.Windows.Forms.ToolStripMenuItem();
            Pauza = new System.Windows.Forms.ToolStripMenuItem();
            Napoveda = new System.Windows.Forms.ToolStripMenuItem();
            Strom_vypoctu = new System.Windows.Forms.ToolStripMenuItem();
            Plocha = new System.Windows.Forms.PictureBox();
            Stavovy_radek = new System.Windows.Forms.StatusStrip();
            Stav = new System.Windows.Forms.ToolStripStatusLabel();
            Casovac_PC = new System.Windows.Forms.Timer(components);
            Menu_hry.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)Plocha).BeginInit();
            Stavovy_radek.SuspendLayout();
            SuspendLayout();
            // 
            // Menu_hry
            // 
            Menu_hry.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { Hra_menu, Tahy_menu });
            Menu_hry.Location = new System.Drawing.Point(0, 0);
            Menu_hry.Name = "Menu_hry";
            Menu_hry.Size = new System.Drawing.Size(440, 24);
            Menu_hry.TabIndex = 0;
            // 
            // Hra_menu
            // 
            Hra_menu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { Nova_hra, Nastaveni, Ulozit, Nacist, Konec });
            Hra_menu.Name = "Hra_menu";
            Hra_menu.Text = "Hra";
            // 
            // Nova_hra
            // 
            Nova_hra.Name = "Nova_hra";
            Nova_hra.Text = "Nová hra";
            Nova_hra.Click += Nova_hra_Click;
            // 
            // Nastaveni
            // 
            Nastaveni.Name = "Nastaveni";
            Nastaveni.Text = "Nastavení…";
            Nastaveni.Click += Nastaveni_Click;
            // 
            // Ulozit
            // 
            Ulozit.Name = "Ulozit";
            Ulozit.Text = "Uložit…";
            Ulozit.Click += Ulozit_Click;
            // 
            // Nacist
            // 
            Nacist.Name = "Nacist";
            Nacist.Text = "Načíst…";
            Nacist.Click += Nacist_Click;
            // 
            // Konec
            // 
            Konec.Name = "Konec";
            Konec.Text = "Konec";
            Konec.Click += Konec_Click;
            // 
            // Tahy_menu
            // 
            Tahy_menu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { Zpet, Vpred, Pauza, Napoveda, Strom_vypoctu });
            Tahy_menu.Name = "Tahy_menu";
            Tahy_menu.Text = "Tahy";
            // 
            // Zpet
            // 
            Zpet.Enabled = false;
            Zpet.Name = "Zpet";
            Zpet.Text = "Zpět";
            Zpet.Click += Zpet_Click;
            // 
            // Vpred
            // 
            Vpred.Enabled = false;
            Vpred.Name = "Vpred";
            Vpred.Text = "Vpřed";
            Vpred.Click += Vpred_Click;
            // 
            // Pauza
            // 
            Pauza.Name = "Pauza";
            Pauza.Text = "Pauza";
            Pauza.Click += Pauza_Click;
            // 
            // Napoveda
            // 
            Napoveda.Name = "Napoveda";
            Napoveda.Text = "Nápověda";
            Napoveda.Click += Napoveda_Click;
            // 
            // Strom_vypoctu
            // 
            Strom_vypoctu.Name = "Strom_vypoctu";
            Strom_vypoctu.Text = "Strom výpočtu";
            Strom_vypoctu.Click += Strom_vypoctu_Click;
            // 
            // Plocha
            // 
            Plocha.BackColor = System.Drawing.Color.White;
            Plocha.Location = new System.Drawing.Point(0, 24);
            Plocha.Name = "Plocha";
            Plocha.Size = new System.Drawing.Size(440, 440);
            Plocha.TabIndex = 1;
            Plocha.TabStop = false;
            Plocha.Paint += Plocha_Paint;
            Plocha.MouseClick += Plocha_MouseClick;
            // 
            // Stavovy_radek
            // 
            Stavovy_radek.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { Stav });
            Stavovy_radek.Location = new System.Drawing.Point(0, 464);
            Stavovy_radek.Name = "Stavovy_radek";
            Stavovy_radek.Size = new System.Drawing.Size(440, 22);
            Stavovy_radek.TabIndex = 2;
            // 
            // Stav
            // 
            Stav.Name = "Stav";
            // 
            // Casovac_PC
            // 
            Casovac_PC.Interval = 300;
            Casovac_PC.Tick += Casovac_PC_Tick;
            // 
            // Hra
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(440, 486);
            Controls.Add(Plocha);
            Controls.Add(Stavovy_radek);
            Controls.Add(Menu_hry);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MainMenuStrip = Menu_hry;
            MaximizeBox = false;
            Name = "Hra";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Lov na králíky";
            Menu_hry.ResumeLayout(false);
            Menu_hry.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)Plocha).EndInit();
            Stavovy_radek.ResumeLayout(false);
            Stavovy_radek.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip Menu_hry;
        private System.Windows.Forms.ToolStripMenuItem Hra_menu;
        internal System.Windows.Forms.ToolStripMenuItem Nova_hra;
        internal System.Windows.Forms.ToolStripMenuItem Nastaveni;
        private System.Windows.Forms.ToolStripMenuItem Ulozit;
        private System.Windows.Forms.ToolStripMenuItem Nacist;
        private System.Windows.Forms.ToolStripMenuItem Konec;
        private System.Windows.Forms.ToolStripMenuItem Tahy_menu;
        internal System.Windows.Forms.ToolStripMenuItem Zpet;
        internal System.Windows.Forms.ToolStripMenuItem Vpred;
        internal System.Windows.Forms.ToolStripMenuItem Pauza;
        internal System.Windows.Forms.ToolStripMenuItem Napoveda;
        internal System.Windows.Forms.ToolStripMenuItem Strom_vypoctu;
        private System.Windows.Forms.PictureBox Plocha;
        private System.Windows.Forms.StatusStrip Stavovy_radek;
        internal System.Windows.Forms.ToolStripStatusLabel Stav;
        private System.Windows.Forms.Timer Casovac_PC;
    }
}
