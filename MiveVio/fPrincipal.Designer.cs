namespace MiveVio
{
    partial class fPrincipal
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fPrincipal));
            this.lblAppVersion = new System.Windows.Forms.Label();
            this.lblWinVersion = new System.Windows.Forms.Label();
            this.pbPT = new System.Windows.Forms.PictureBox();
            this.pbPlanificaciones = new System.Windows.Forms.PictureBox();
            this.pbEntrenadores = new System.Windows.Forms.PictureBox();
            this.pbCompetidores = new System.Windows.Forms.PictureBox();
            this.pbX = new System.Windows.Forms.PictureBox();
            this.ttTooltip = new System.Windows.Forms.ToolTip(this.components);
            this.pbOpciones = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbPT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPlanificaciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbEntrenadores)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCompetidores)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOpciones)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAppVersion
            // 
            this.lblAppVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblAppVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAppVersion.ForeColor = System.Drawing.Color.Maroon;
            this.lblAppVersion.Location = new System.Drawing.Point(841, 489);
            this.lblAppVersion.Name = "lblAppVersion";
            this.lblAppVersion.Size = new System.Drawing.Size(156, 23);
            this.lblAppVersion.TabIndex = 3;
            this.lblAppVersion.Text = "v1.0";
            this.lblAppVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWinVersion
            // 
            this.lblWinVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblWinVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWinVersion.ForeColor = System.Drawing.Color.Maroon;
            this.lblWinVersion.Location = new System.Drawing.Point(844, 512);
            this.lblWinVersion.Name = "lblWinVersion";
            this.lblWinVersion.Size = new System.Drawing.Size(153, 23);
            this.lblWinVersion.TabIndex = 3;
            this.lblWinVersion.Text = "Win";
            this.lblWinVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pbPT
            // 
            this.pbPT.BackColor = System.Drawing.Color.Transparent;
            this.pbPT.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbPT.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.pbPT.Location = new System.Drawing.Point(612, 127);
            this.pbPT.Name = "pbPT";
            this.pbPT.Size = new System.Drawing.Size(254, 66);
            this.pbPT.TabIndex = 4;
            this.pbPT.TabStop = false;
            this.pbPT.Click += new System.EventHandler(this.pbPT_Click);
            this.pbPT.MouseEnter += new System.EventHandler(this.pbPT_MouseEnter);
            this.pbPT.MouseLeave += new System.EventHandler(this.pbPT_MouseLeave);
            // 
            // pbPlanificaciones
            // 
            this.pbPlanificaciones.BackColor = System.Drawing.Color.Transparent;
            this.pbPlanificaciones.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbPlanificaciones.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.pbPlanificaciones.Location = new System.Drawing.Point(612, 209);
            this.pbPlanificaciones.Name = "pbPlanificaciones";
            this.pbPlanificaciones.Size = new System.Drawing.Size(254, 66);
            this.pbPlanificaciones.TabIndex = 4;
            this.pbPlanificaciones.TabStop = false;
            this.pbPlanificaciones.Click += new System.EventHandler(this.pbPlanificaciones_Click);
            this.pbPlanificaciones.MouseEnter += new System.EventHandler(this.pbPlanificaciones_MouseEnter);
            this.pbPlanificaciones.MouseLeave += new System.EventHandler(this.pbPlanificaciones_MouseLeave);
            // 
            // pbEntrenadores
            // 
            this.pbEntrenadores.BackColor = System.Drawing.Color.Transparent;
            this.pbEntrenadores.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbEntrenadores.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.pbEntrenadores.Location = new System.Drawing.Point(612, 292);
            this.pbEntrenadores.Name = "pbEntrenadores";
            this.pbEntrenadores.Size = new System.Drawing.Size(254, 66);
            this.pbEntrenadores.TabIndex = 4;
            this.pbEntrenadores.TabStop = false;
            this.pbEntrenadores.Click += new System.EventHandler(this.pbEntrenadores_Click);
            this.pbEntrenadores.MouseEnter += new System.EventHandler(this.pbEntrenadores_MouseEnter);
            this.pbEntrenadores.MouseLeave += new System.EventHandler(this.pbEntrenadores_MouseLeave);
            // 
            // pbCompetidores
            // 
            this.pbCompetidores.BackColor = System.Drawing.Color.Transparent;
            this.pbCompetidores.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbCompetidores.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.pbCompetidores.Location = new System.Drawing.Point(612, 374);
            this.pbCompetidores.Name = "pbCompetidores";
            this.pbCompetidores.Size = new System.Drawing.Size(254, 66);
            this.pbCompetidores.TabIndex = 4;
            this.pbCompetidores.TabStop = false;
            this.pbCompetidores.Click += new System.EventHandler(this.pbCompetidores_Click);
            this.pbCompetidores.MouseEnter += new System.EventHandler(this.pbCompetidores_MouseEnter);
            this.pbCompetidores.MouseLeave += new System.EventHandler(this.pbCompetidores_MouseLeave);
            // 
            // pbX
            // 
            this.pbX.BackColor = System.Drawing.Color.Transparent;
            this.pbX.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbX.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.pbX.Location = new System.Drawing.Point(977, 8);
            this.pbX.Name = "pbX";
            this.pbX.Size = new System.Drawing.Size(39, 42);
            this.pbX.TabIndex = 5;
            this.pbX.TabStop = false;
            this.pbX.Click += new System.EventHandler(this.pbX_Click);
            this.pbX.MouseEnter += new System.EventHandler(this.pbX_MouseEnter);
            this.pbX.MouseLeave += new System.EventHandler(this.pbX_MouseLeave);
            // 
            // pbOpciones
            // 
            this.pbOpciones.BackColor = System.Drawing.Color.Transparent;
            this.pbOpciones.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbOpciones.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.pbOpciones.Location = new System.Drawing.Point(29, 485);
            this.pbOpciones.Name = "pbOpciones";
            this.pbOpciones.Size = new System.Drawing.Size(50, 50);
            this.pbOpciones.TabIndex = 4;
            this.pbOpciones.TabStop = false;
            this.pbOpciones.Click += new System.EventHandler(this.pbOpciones_Click);
            this.pbOpciones.MouseEnter += new System.EventHandler(this.pbOpciones_MouseEnter);
            this.pbOpciones.MouseLeave += new System.EventHandler(this.pbOpciones_MouseLeave);
            // 
            // fPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(1024, 560);
            this.Controls.Add(this.pbX);
            this.Controls.Add(this.pbCompetidores);
            this.Controls.Add(this.pbEntrenadores);
            this.Controls.Add(this.pbPlanificaciones);
            this.Controls.Add(this.pbOpciones);
            this.Controls.Add(this.pbPT);
            this.Controls.Add(this.lblWinVersion);
            this.Controls.Add(this.lblAppVersion);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Maroon;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fPrincipal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fenix Deportes Entrenamiento";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.fPrincipal_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.fPrincipal_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.pbPT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPlanificaciones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbEntrenadores)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCompetidores)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOpciones)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblAppVersion;
        private System.Windows.Forms.Label lblWinVersion;
        private System.Windows.Forms.PictureBox pbPT;
        private System.Windows.Forms.PictureBox pbPlanificaciones;
        private System.Windows.Forms.PictureBox pbEntrenadores;
        private System.Windows.Forms.PictureBox pbCompetidores;
        private System.Windows.Forms.PictureBox pbX;
        private System.Windows.Forms.ToolTip ttTooltip;
        private System.Windows.Forms.PictureBox pbOpciones;
    }
}
