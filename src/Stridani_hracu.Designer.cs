namespace Lov_na_kraliky
{
    partial class Stridani_hracu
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
            Zacne_lovec_tlacitko = new System.Windows.Forms.RadioButton();
            Start = new System.Windows.Forms.Button();
            Hráč_2_okno = new System.Windows.Forms.GroupBox();
            pictureBox2 = new System.Windows.Forms.PictureBox();
            PopiskaInteligence2 = new System.Windows.Forms.Label();
            Inteligence2 = new System.Windows.Forms.NumericUpDown();
            Clovek2 = new System.Windows.Forms.RadioButton();
            Pocitac2 = new System.Windows.Forms.RadioButton();
            Zacne_kralik_tlacitko = new System.Windows.Forms.RadioButton();
            Hráč_1_okno = new System.Windows.Forms.GroupBox();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            PopiskaInteligence1 = new System.Windows.Forms.Label();
            Clovek1 = new System.Windows.Forms.RadioButton();
            Inteligence1 = new System.Windows.Forms.NumericUpDown();
            Pocitac1 = new System.Windows.Forms.RadioButton();
            PopiskaZacinajiciHrac = new System.Windows.Forms.Label();
            Storno = new System.Windows.Forms.Button();
            Hráč_2_okno.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Inteligence2).BeginInit();
            Hráč_1_okno.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Inteligence1).BeginInit();
            SuspendLayout();
            // 
            // Zacne_lovec_tlacitko
            // 
            Zacne_lovec_tlacitko.AutoSize = true;
            Zacne_lovec_tlacitko.Location = new System.Drawing.Point(103, 224);
            Zacne_lovec_tlacitko.Name = "Zacne_lovec_tlacitko";
            Zacne_lovec_tlacitko.Size = new System.Drawing.Size(55, 17);
            Zacne_lovec_tlacitko.TabIndex = 4;
            Zacne_lovec_tlacitko.Text = "Lovec";
            Zacne_lovec_tlacitko.UseVisualStyleBackColor = true;
            // 
            // Start
            // 
            Start.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            Start.Location = new System.Drawing.Point(131, 270);
            Start.Name = "Start";
            Start.Size = new System.Drawing.Size(80, 29);
            Start.TabIndex = 2;
            Start.Text = "OK";
            Start.UseVisualStyleBackColor = true;
            Start.Click += Nastaveni_klik;
            // 
            // Hráč_2_okno
            // 
            Hráč_2_okno.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            Hráč_2_okno.Controls.Add(pictureBox2);
            Hráč_2_okno.Controls.Add(PopiskaInteligence2);
            Hráč_2_okno.Controls.Add(Inteligence2);
            Hráč_2_okno.Controls.Add(Clovek2);
            Hráč_2_okno.Controls.Add(Pocitac2);
            Hráč_2_okno.Location = new System.Drawing.Point(12, 109);
            Hráč_2_okno.Name = "Hráč_2_okno";
            Hráč_2_okno.Size = new System.Drawing.Size(285, 81);
            Hráč_2_okno.TabIndex = 1;
            Hráč_2_okno.TabStop = false;
            Hráč_2_okno.Text = "Hráč lovec";
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Properties.Resources.lovec;
            pictureBox2.Location = new System.Drawing.Point(9, 22);
            pictureBox2.Margin = new System.Windows.Forms.Padding(6);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(32, 48);
            pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureBox2.TabIndex = 4;
            pictureBox2.TabStop = false;
            // 
            // PopiskaInteligence2
            // 
            PopiskaInteligence2.AutoSize = true;
            PopiskaInteligence2.Location = new System.Drawing.Point(146, 24);
            PopiskaInteligence2.Name = "PopiskaInteligence2";
            PopiskaInteligence2.Size = new System.Drawing.Size(56, 13);
            PopiskaInteligence2.TabIndex = 3;
            PopiskaInteligence2.Text = "Obtížnost:";
            // 
            // Inteligence2
            // 
            Inteligence2.Location = new System.Drawing.Point(208, 22);
            Inteligence2.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
            Inteligence2.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            Inteligence2.Name = "Inteligence2";
            Inteligence2.Size = new System.Drawing.Size(37, 20);
            Inteligence2.TabIndex = 2;
            Inteligence2.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // Clovek2
            // 
            Clovek2.AutoSize = true;
            Clovek2.Location = new System.Drawing.Point(52, 45);
            Clovek2.Name = "Clovek2";
            Clovek2.Size = new System.Drawing.Size(58, 17);
            Clovek2.TabIndex = 1;
            Clovek2.Text = "Člověk";
            Clovek2.UseVisualStyleBackColor = true;
            Clovek2.CheckedChanged += Clovek2_CheckedChanged;
            // 
            // Pocitac2
            // 
            Pocitac2.AutoSize = true;
            Pocitac2.Checked = true;
            Pocitac2.Location = new System.Drawing.Point(52, 22);
            Pocitac2.Name = "Pocitac2";
            Pocitac2.Size = new System.Drawing.Size(63, 17);
            Pocitac2.TabIndex = 0;
            Pocitac2.TabStop = true;
            Pocitac2.Text = "Počítač";
            Pocitac2.UseVisualStyleBackColor = true;
            // 
            // Zacne_kralik_tlacitko
            // 
            Zacne_kralik_tlacitko.AutoSize = true;
            Zacne_kralik_tlacitko.Checked = true;
            Zacne_kralik_tlacitko.Location = new System.Drawing.Point(103, 201);
            Zacne_kralik_tlacitko.Name = "Zacne_kralik_tlacitko";
            Zacne_kralik_tlacitko.Size = new System.Drawing.Size(53, 17);
            Zacne_kralik_tlacitko.TabIndex = 3;
            Zacne_kralik_tlacitko.TabStop = true;
            Zacne_kralik_tlacitko.Text = "Králík";
            Zacne_kralik_tlacitko.UseVisualStyleBackColor = true;
            // 
            // Hráč_1_okno
            // 
            Hráč_1_okno.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            Hráč_1_okno.Controls.Add(pictureBox1);
            Hráč_1_okno.Controls.Add(PopiskaInteligence1);
            Hráč_1_okno.Controls.Add(Clovek1);
            Hráč_1_okno.Controls.Add(Inteligence1);
            Hráč_1_okno.Controls.Add(Pocitac1);
            Hráč_1_okno.Location = new System.Drawing.Point(12, 12);
            Hráč_1_okno.Name = "Hráč_1_okno";
            Hráč_1_okno.Size = new System.Drawing.Size(285, 81);
            Hráč_1_okno.TabIndex = 0;
            Hráč_1_okno.TabStop = false;
            Hráč_1_okno.Text = "Hráč králík";
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Properties.Resources.králík;
            pictureBox1.Location = new System.Drawing.Point(9, 22);
            pictureBox1.Margin = new System.Windows.Forms.Padding(6);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(34, 48);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 4;
            pictureBox1.TabStop = false;
            // 
            // PopiskaInteligence1
            // 
            PopiskaInteligence1.AutoSize = true;
            PopiskaInteligence1.Location = new System.Drawing.Point(146, 24);
            PopiskaInteligence1.Name = "PopiskaInteligence1";
            PopiskaInteligence1.Size = new System.Drawing.Size(56, 13);
            PopiskaInteligence1.TabIndex = 3;
            PopiskaInteligence1.Text = "Obtížnost:";
            // 
            // Clovek1
            // 
            Clovek1.AutoSize = true;
            Clovek1.Checked = true;
            Clovek1.Location = new System.Drawing.Point(52, 45);
            Clovek1.Name = "Clovek1";
            Clovek1.Size = new System.Drawing.Size(58, 17);
            Clovek1.TabIndex = 2;
            Clovek1.TabStop = true;
            Clovek1.Text = "Člověk";
            Clovek1.UseVisualStyleBackColor = true;
            Clovek1.CheckedChanged += Clovek1_CheckedChanged;
            // 
            // Inteligence1
            // 
            Inteligence1.Enabled = false;
            Inteligence1.Location = new System.Drawing.Point(208, 22);
            Inteligence1.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
            Inteligence1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            Inteligence1.Name = "Inteligence1";
            Inteligence1.Size = new System.Drawing.Size(37, 20);
            Inteligence1.TabIndex = 1;
            Inteligence1.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // Pocitac1
            // 
            Pocitac1.AutoSize = true;
            Pocitac1.Location = new System.Drawing.Point(52, 22);
            Pocitac1.Name = "Pocitac1";
            Pocitac1.Size = new System.Drawing.Size(63, 17);
            Pocitac1.TabIndex = 0;
            Pocitac1.Text = "Počítač";
            Pocitac1.UseVisualStyleBackColor = true;
            // 
            // PopiskaZacinajiciHrac
            // 
            PopiskaZacinajiciHrac.AutoSize = true;
            PopiskaZacinajiciHrac.Location = new System.Drawing.Point(12, 203);
            PopiskaZacinajiciHrac.Name = "PopiskaZacinajiciHrac";
            PopiskaZacinajiciHrac.Size = new System.Drawing.Size(85, 13);
            PopiskaZacinajiciHrac.TabIndex = 5;
            PopiskaZacinajiciHrac.Text = "Začínající hráč:";
            // 
            // Storno
            // 
            Storno.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            Storno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Storno.Location = new System.Drawing.Point(217, 270);
            Storno.Name = "Storno";
            Storno.Size = new System.Drawing.Size(80, 29);
            Storno.TabIndex = 6;
            Storno.Text = "Storno";
            Storno.UseVisualStyleBackColor = true;
            // 
            // Stridani_hracu
            // 
            AcceptButton = Start;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = Storno;
            ClientSize = new System.Drawing.Size(309, 311);
            Controls.Add(Storno);
            Controls.Add(PopiskaZacinajiciHrac);
            Controls.Add(Zacne_lovec_tlacitko);
            Controls.Add(Start);
            Controls.Add(Hráč_1_okno);
            Controls.Add(Hráč_2_okno);
            Controls.Add(Zacne_kralik_tlacitko);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Stridani_hracu";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Nastavení partie";
            Hráč_2_okno.ResumeLayout(false);
            Hráč_2_okno.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
            ((System.ComponentModel.ISupportInitialize)Inteligence2).EndInit();
            Hráč_1_okno.ResumeLayout(false);
            Hráč_1_okno.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)Inteligence1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button Start;
        public System.Windows.Forms.NumericUpDown Inteligence2;
        public System.Windows.Forms.RadioButton Clovek2;
        public System.Windows.Forms.RadioButton Pocitac2;
        public System.Windows.Forms.RadioButton Clovek1;
        public System.Windows.Forms.NumericUpDown Inteligence1;
        public System.Windows.Forms.RadioButton Pocitac1;
        public System.Windows.Forms.GroupBox Hráč_2_okno;
        public System.Windows.Forms.GroupBox Hráč_1_okno;
        public System.Windows.Forms.RadioButton Zacne_kralik_tlacitko;
        public System.Windows.Forms.RadioButton Zacne_lovec_tlacitko;
        private System.Windows.Forms.Label PopiskaInteligence2;
        private System.Windows.Forms.Label PopiskaInteligence1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button Storno;
        public System.Windows.Forms.Label PopiskaZacinajiciHrac;
    }
}
