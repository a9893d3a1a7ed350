namespace MiveVio
{
    partial class fCopiarEjerciciosB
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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fCopiarEjerciciosB));
            this.btnSeleccionar = new System.Windows.Forms.Button();
            this.btnVolver = new System.Windows.Forms.Button();
            this.cbFT = new System.Windows.Forms.CheckBox();
            this.cbTT = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbOrigen = new System.Windows.Forms.GroupBox();
            this.lblOrigenB = new System.Windows.Forms.Label();
            this.lblOrigenA = new System.Windows.Forms.Label();
            this.lblOrigen = new System.Windows.Forms.Label();
            this.rbVariosDias = new System.Windows.Forms.RadioButton();
            this.rbUnDia = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.gbDestino = new System.Windows.Forms.GroupBox();
            this.lblDestinoB = new System.Windows.Forms.Label();
            this.lblDestinoA = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.gbOrigen.SuspendLayout();
            this.gbDestino.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSeleccionar
            // 
            this.btnSeleccionar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSeleccionar.Location = new System.Drawing.Point(79, 357);
            this.btnSeleccionar.Name = "btnSeleccionar";
            this.btnSeleccionar.Size = new System.Drawing.Size(101, 26);
            this.btnSeleccionar.TabIndex = 40;
            this.btnSeleccionar.Text = "Importar";
            this.btnSeleccionar.UseVisualStyleBackColor = true;
            this.btnSeleccionar.Click += new System.EventHandler(this.btnSeleccionar_Click);
            // 
            // btnVolver
            // 
            this.btnVolver.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVolver.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnVolver.Location = new System.Drawing.Point(202, 357);
            this.btnVolver.Name = "btnVolver";
            this.btnVolver.Size = new System.Drawing.Size(101, 26);
            this.btnVolver.TabIndex = 50;
            this.btnVolver.Text = "Cancelar";
            this.btnVolver.UseVisualStyleBackColor = true;
            // 
            // cbFT
            // 
            this.cbFT.AutoSize = true;
            this.cbFT.Checked = true;
            this.cbFT.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbFT.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbFT.Location = new System.Drawing.Point(10, 7);
            this.cbFT.Name = "cbFT";
            this.cbFT.Size = new System.Drawing.Size(274, 20);
            this.cbFT.TabIndex = 10;
            this.cbFT.Text = "Importar lista de ejercicios Físico Ténicos";
            this.cbFT.UseVisualStyleBackColor = true;
            this.cbFT.CheckedChanged += new System.EventHandler(this.cbFT_CheckedChanged);
            // 
            // cbTT
            // 
            this.cbTT.AutoSize = true;
            this.cbTT.Checked = true;
            this.cbTT.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbTT.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbTT.Location = new System.Drawing.Point(10, 31);
            this.cbTT.Name = "cbTT";
            this.cbTT.Size = new System.Drawing.Size(287, 20);
            this.cbTT.TabIndex = 20;
            this.cbTT.Text = "Importar lista de sesiones Técnico Tácticas";
            this.cbTT.UseVisualStyleBackColor = true;
            this.cbTT.CheckedChanged += new System.EventHandler(this.cbFT_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.cbFT);
            this.panel1.Controls.Add(this.cbTT);
            this.panel1.Location = new System.Drawing.Point(26, 272);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(328, 60);
            this.panel1.TabIndex = 3;
            // 
            // gbOrigen
            // 
            this.gbOrigen.Controls.Add(this.lblOrigenB);
            this.gbOrigen.Controls.Add(this.lblOrigenA);
            this.gbOrigen.Controls.Add(this.lblOrigen);
            this.gbOrigen.Controls.Add(this.rbVariosDias);
            this.gbOrigen.Controls.Add(this.rbUnDia);
            this.gbOrigen.Controls.Add(this.label1);
            this.gbOrigen.Location = new System.Drawing.Point(12, 13);
            this.gbOrigen.Name = "gbOrigen";
            this.gbOrigen.Size = new System.Drawing.Size(358, 145);
            this.gbOrigen.TabIndex = 1;
            this.gbOrigen.TabStop = false;
            this.gbOrigen.Text = "Origen";
            // 
            // lblOrigenB
            // 
            this.lblOrigenB.BackColor = System.Drawing.Color.White;
            this.lblOrigenB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblOrigenB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblOrigenB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrigenB.Location = new System.Drawing.Point(204, 100);
            this.lblOrigenB.Name = "lblOrigenB";
            this.lblOrigenB.Size = new System.Drawing.Size(100, 22);
            this.lblOrigenB.TabIndex = 5;
            this.lblOrigenB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblOrigenB.Click += new System.EventHandler(this.lblOrigenB_Click);
            // 
            // lblOrigenA
            // 
            this.lblOrigenA.BackColor = System.Drawing.Color.White;
            this.lblOrigenA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblOrigenA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblOrigenA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrigenA.Location = new System.Drawing.Point(47, 100);
            this.lblOrigenA.Name = "lblOrigenA";
            this.lblOrigenA.Size = new System.Drawing.Size(100, 22);
            this.lblOrigenA.TabIndex = 4;
            this.lblOrigenA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblOrigenA.Click += new System.EventHandler(this.lblOrigenA_Click);
            // 
            // lblOrigen
            // 
            this.lblOrigen.BackColor = System.Drawing.Color.White;
            this.lblOrigen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblOrigen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblOrigen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrigen.Location = new System.Drawing.Point(47, 44);
            this.lblOrigen.Name = "lblOrigen";
            this.lblOrigen.Size = new System.Drawing.Size(100, 22);
            this.lblOrigen.TabIndex = 2;
            this.lblOrigen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblOrigen.Click += new System.EventHandler(this.lblOrigen_Click);
            // 
            // rbVariosDias
            // 
            this.rbVariosDias.AutoSize = true;
            this.rbVariosDias.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbVariosDias.Location = new System.Drawing.Point(22, 79);
            this.rbVariosDias.Name = "rbVariosDias";
            this.rbVariosDias.Size = new System.Drawing.Size(97, 20);
            this.rbVariosDias.TabIndex = 3;
            this.rbVariosDias.Text = "Varios días:";
            this.rbVariosDias.UseVisualStyleBackColor = true;
            this.rbVariosDias.CheckedChanged += new System.EventHandler(this.rbUnDia_CheckedChanged);
            // 
            // rbUnDia
            // 
            this.rbUnDia.AutoSize = true;
            this.rbUnDia.Checked = true;
            this.rbUnDia.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbUnDia.Location = new System.Drawing.Point(22, 22);
            this.rbUnDia.Name = "rbUnDia";
            this.rbUnDia.Size = new System.Drawing.Size(68, 20);
            this.rbUnDia.TabIndex = 1;
            this.rbUnDia.TabStop = true;
            this.rbUnDia.Text = "Un día:";
            this.rbUnDia.UseVisualStyleBackColor = true;
            this.rbUnDia.CheckedChanged += new System.EventHandler(this.rbUnDia_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(129, 99);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 2;
            this.label1.Text = "hasta";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbDestino
            // 
            this.gbDestino.Controls.Add(this.lblDestinoB);
            this.gbDestino.Controls.Add(this.lblDestinoA);
            this.gbDestino.Controls.Add(this.label2);
            this.gbDestino.Location = new System.Drawing.Point(12, 171);
            this.gbDestino.Name = "gbDestino";
            this.gbDestino.Size = new System.Drawing.Size(358, 74);
            this.gbDestino.TabIndex = 2;
            this.gbDestino.TabStop = false;
            this.gbDestino.Text = "Destino";
            // 
            // lblDestinoB
            // 
            this.lblDestinoB.BackColor = System.Drawing.Color.White;
            this.lblDestinoB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDestinoB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDestinoB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDestinoB.Location = new System.Drawing.Point(204, 28);
            this.lblDestinoB.Name = "lblDestinoB";
            this.lblDestinoB.Size = new System.Drawing.Size(100, 22);
            this.lblDestinoB.TabIndex = 7;
            this.lblDestinoB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDestinoB.Click += new System.EventHandler(this.lblDestinoB_Click);
            // 
            // lblDestinoA
            // 
            this.lblDestinoA.BackColor = System.Drawing.Color.White;
            this.lblDestinoA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDestinoA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDestinoA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDestinoA.Location = new System.Drawing.Point(47, 28);
            this.lblDestinoA.Name = "lblDestinoA";
            this.lblDestinoA.Size = new System.Drawing.Size(100, 22);
            this.lblDestinoA.TabIndex = 6;
            this.lblDestinoA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDestinoA.Click += new System.EventHandler(this.lblDestinoA_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(129, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "hasta";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fCopiarEjerciciosB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(382, 399);
            this.Controls.Add(this.gbDestino);
            this.Controls.Add(this.gbOrigen);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnSeleccionar);
            this.Controls.Add(this.btnVolver);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fCopiarEjerciciosB";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Importar ejercicios";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.gbOrigen.ResumeLayout(false);
            this.gbOrigen.PerformLayout();
            this.gbDestino.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnSeleccionar;
        private System.Windows.Forms.Button btnVolver;
        private System.Windows.Forms.CheckBox cbFT;
        private System.Windows.Forms.CheckBox cbTT;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox gbOrigen;
        private System.Windows.Forms.GroupBox gbDestino;
        private System.Windows.Forms.Label lblOrigenA;
        private System.Windows.Forms.Label lblOrigenB;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblDestinoB;
        private System.Windows.Forms.Label lblDestinoA;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblOrigen;
        private System.Windows.Forms.RadioButton rbVariosDias;
        private System.Windows.Forms.RadioButton rbUnDia;
    }
}
