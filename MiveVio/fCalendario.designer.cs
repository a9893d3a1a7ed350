namespace MiveVio
{
    partial class fCalendario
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fCalendario));
            this.btnAvanzar = new System.Windows.Forms.Button();
            this.btnVolver = new System.Windows.Forms.Button();
            this.pnlCalendario = new System.Windows.Forms.Panel();
            this.pnlAyuda = new System.Windows.Forms.Panel();
            this.pbRaton3 = new System.Windows.Forms.PictureBox();
            this.pbRaton2 = new System.Windows.Forms.PictureBox();
            this.pbRaton1 = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblPaso = new System.Windows.Forms.Label();
            this.pnlFases = new System.Windows.Forms.Panel();
            this.pbPlanificacion2 = new System.Windows.Forms.PictureBox();
            this.pbPlanificacion1 = new System.Windows.Forms.PictureBox();
            this.btnEjercicios = new System.Windows.Forms.Button();
            this.ilAsignados = new System.Windows.Forms.ImageList(this.components);
            this.btnTacticos = new System.Windows.Forms.Button();
            this.ilCalendario = new System.Windows.Forms.ImageList(this.components);
            this.ilPlanificacion = new System.Windows.Forms.ImageList(this.components);
            this.pnlPasoAsignar = new System.Windows.Forms.Panel();
            this.pbAyuda = new System.Windows.Forms.PictureBox();
            this.btnImportar = new System.Windows.Forms.Button();
            this.btnCopiar = new System.Windows.Forms.Button();
            this.btnEliminarTT = new System.Windows.Forms.Button();
            this.btnEliminarFT = new System.Windows.Forms.Button();
            this.btnCerrar = new System.Windows.Forms.Button();
            this.btnResultados = new System.Windows.Forms.Button();
            this.btnSeleccion = new System.Windows.Forms.Button();
            this.btnDeseleccion = new System.Windows.Forms.Button();
            this.pnlCalendario.SuspendLayout();
            this.pnlAyuda.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbRaton3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRaton2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRaton1)).BeginInit();
            this.pnlFases.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPlanificacion2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPlanificacion1)).BeginInit();
            this.pnlPasoAsignar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAyuda)).BeginInit();
            this.SuspendLayout();
            // 
            // btnAvanzar
            // 
            this.btnAvanzar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAvanzar.Location = new System.Drawing.Point(750, 498);
            this.btnAvanzar.Name = "btnAvanzar";
            this.btnAvanzar.Size = new System.Drawing.Size(134, 28);
            this.btnAvanzar.TabIndex = 31;
            this.btnAvanzar.Text = "Paso siguiente  >>";
            this.btnAvanzar.UseVisualStyleBackColor = true;
            this.btnAvanzar.Click += new System.EventHandler(this.btnAvanzar_Click);
            // 
            // btnVolver
            // 
            this.btnVolver.Enabled = false;
            this.btnVolver.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnVolver.Location = new System.Drawing.Point(610, 498);
            this.btnVolver.Name = "btnVolver";
            this.btnVolver.Size = new System.Drawing.Size(134, 28);
            this.btnVolver.TabIndex = 30;
            this.btnVolver.Text = "<<  Paso anterior";
            this.btnVolver.UseVisualStyleBackColor = true;
            this.btnVolver.Click += new System.EventHandler(this.btnVolver_Click);
            // 
            // pnlCalendario
            // 
            this.pnlCalendario.AutoScroll = true;
            this.pnlCalendario.AutoScrollMinSize = new System.Drawing.Size(1, 1);
            this.pnlCalendario.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlCalendario.Controls.Add(this.pnlAyuda);
            this.pnlCalendario.Location = new System.Drawing.Point(269, 42);
            this.pnlCalendario.Name = "pnlCalendario";
            this.pnlCalendario.Size = new System.Drawing.Size(717, 374);
            this.pnlCalendario.TabIndex = 3;
            // 
            // pnlAyuda
            // 
            this.pnlAyuda.Controls.Add(this.pbRaton3);
            this.pnlAyuda.Controls.Add(this.pbRaton2);
            this.pnlAyuda.Controls.Add(this.pbRaton1);
            this.pnlAyuda.Controls.Add(this.label7);
            this.pnlAyuda.Controls.Add(this.label6);
            this.pnlAyuda.Controls.Add(this.label5);
            this.pnlAyuda.Controls.Add(this.label4);
            this.pnlAyuda.Controls.Add(this.label3);
            this.pnlAyuda.Controls.Add(this.label2);
            this.pnlAyuda.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAyuda.Location = new System.Drawing.Point(0, 0);
            this.pnlAyuda.Name = "pnlAyuda";
            this.pnlAyuda.Size = new System.Drawing.Size(713, 370);
            this.pnlAyuda.TabIndex = 73;
            this.pnlAyuda.Visible = false;
            // 
            // pbRaton3
            // 
            this.pbRaton3.BackColor = System.Drawing.Color.Transparent;
            this.pbRaton3.Image = ((System.Drawing.Image)(resources.GetObject("pbRaton3.Image")));
            this.pbRaton3.Location = new System.Drawing.Point(105, 228);
            this.pbRaton3.Name = "pbRaton3";
            this.pbRaton3.Size = new System.Drawing.Size(24, 40);
            this.pbRaton3.TabIndex = 2;
            this.pbRaton3.TabStop = false;
            // 
            // pbRaton2
            // 
            this.pbRaton2.BackColor = System.Drawing.Color.Transparent;
            this.pbRaton2.Image = ((System.Drawing.Image)(resources.GetObject("pbRaton2.Image")));
            this.pbRaton2.Location = new System.Drawing.Point(105, 165);
            this.pbRaton2.Name = "pbRaton2";
            this.pbRaton2.Size = new System.Drawing.Size(24, 40);
            this.pbRaton2.TabIndex = 2;
            this.pbRaton2.TabStop = false;
            // 
            // pbRaton1
            // 
            this.pbRaton1.BackColor = System.Drawing.Color.Transparent;
            this.pbRaton1.Image = ((System.Drawing.Image)(resources.GetObject("pbRaton1.Image")));
            this.pbRaton1.Location = new System.Drawing.Point(105, 100);
            this.pbRaton1.Name = "pbRaton1";
            this.pbRaton1.Size = new System.Drawing.Size(24, 40);
            this.pbRaton1.TabIndex = 2;
            this.pbRaton1.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(175, 252);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(235, 18);
            this.label7.TabIndex = 1;
            this.label7.Text = "Ver ejercicios y sesiones de un día";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(175, 187);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(273, 18);
            this.label6.TabIndex = 1;
            this.label6.Text = "Seleccionar día / día de la semana / mes";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(175, 122);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(340, 18);
            this.label5.TabIndex = 1;
            this.label5.Text = "Asignar o modificar ejercicios y sesiones en un día";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(146, 229);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(160, 18);
            this.label4.TabIndex = 0;
            this.label4.Text = "BOTÓN DERECHO:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(146, 164);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(168, 18);
            this.label3.TabIndex = 0;
            this.label3.Text = "BOTÓN IZQUIERDO:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(146, 99);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 18);
            this.label2.TabIndex = 0;
            this.label2.Text = "DOBLE CLIC:";
            // 
            // lblPaso
            // 
            this.lblPaso.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPaso.Location = new System.Drawing.Point(269, 9);
            this.lblPaso.Name = "lblPaso";
            this.lblPaso.Size = new System.Drawing.Size(715, 23);
            this.lblPaso.TabIndex = 4;
            this.lblPaso.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlFases
            // 
            this.pnlFases.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFases.Controls.Add(this.pbPlanificacion2);
            this.pnlFases.Controls.Add(this.pbPlanificacion1);
            this.pnlFases.Location = new System.Drawing.Point(-5, -4);
            this.pnlFases.Name = "pnlFases";
            this.pnlFases.Size = new System.Drawing.Size(254, 465);
            this.pnlFases.TabIndex = 5;
            // 
            // pbPlanificacion2
            // 
            this.pbPlanificacion2.Location = new System.Drawing.Point(1, 232);
            this.pbPlanificacion2.Name = "pbPlanificacion2";
            this.pbPlanificacion2.Size = new System.Drawing.Size(250, 230);
            this.pbPlanificacion2.TabIndex = 9;
            this.pbPlanificacion2.TabStop = false;
            // 
            // pbPlanificacion1
            // 
            this.pbPlanificacion1.Location = new System.Drawing.Point(1, 2);
            this.pbPlanificacion1.Name = "pbPlanificacion1";
            this.pbPlanificacion1.Size = new System.Drawing.Size(250, 230);
            this.pbPlanificacion1.TabIndex = 8;
            this.pbPlanificacion1.TabStop = false;
            // 
            // btnEjercicios
            // 
            this.btnEjercicios.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnEjercicios.ImageIndex = 0;
            this.btnEjercicios.ImageList = this.ilAsignados;
            this.btnEjercicios.Location = new System.Drawing.Point(164, 3);
            this.btnEjercicios.Name = "btnEjercicios";
            this.btnEjercicios.Size = new System.Drawing.Size(173, 29);
            this.btnEjercicios.TabIndex = 2;
            this.btnEjercicios.Text = "Asignar ejercicios físicos...";
            this.btnEjercicios.UseVisualStyleBackColor = true;
            this.btnEjercicios.Click += new System.EventHandler(this.btnEjercicios_Click);
            // 
            // ilAsignados
            // 
            this.ilAsignados.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilAsignados.ImageStream")));
            this.ilAsignados.TransparentColor = System.Drawing.Color.Transparent;
            this.ilAsignados.Images.SetKeyName(0, "asignadoFT.png");
            this.ilAsignados.Images.SetKeyName(1, "asignadoTT.png");
            // 
            // btnTacticos
            // 
            this.btnTacticos.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnTacticos.ImageIndex = 1;
            this.btnTacticos.ImageList = this.ilAsignados;
            this.btnTacticos.Location = new System.Drawing.Point(379, 3);
            this.btnTacticos.Name = "btnTacticos";
            this.btnTacticos.Size = new System.Drawing.Size(173, 29);
            this.btnTacticos.TabIndex = 4;
            this.btnTacticos.Text = "Asignar sesiones tácticas...";
            this.btnTacticos.UseVisualStyleBackColor = true;
            this.btnTacticos.Click += new System.EventHandler(this.btnTacticos_Click);
            // 
            // ilCalendario
            // 
            this.ilCalendario.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilCalendario.ImageStream")));
            this.ilCalendario.TransparentColor = System.Drawing.Color.Transparent;
            this.ilCalendario.Images.SetKeyName(0, "test.png");
            this.ilCalendario.Images.SetKeyName(1, "test_v.png");
            // 
            // ilPlanificacion
            // 
            this.ilPlanificacion.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilPlanificacion.ImageStream")));
            this.ilPlanificacion.TransparentColor = System.Drawing.Color.Transparent;
            this.ilPlanificacion.Images.SetKeyName(0, "paso1.png");
            this.ilPlanificacion.Images.SetKeyName(1, "paso2.png");
            this.ilPlanificacion.Images.SetKeyName(2, "paso3.png");
            this.ilPlanificacion.Images.SetKeyName(3, "paso4.png");
            this.ilPlanificacion.Images.SetKeyName(4, "paso5.png");
            this.ilPlanificacion.Images.SetKeyName(5, "paso6.png");
            this.ilPlanificacion.Images.SetKeyName(6, "leyenda.png");
            // 
            // pnlPasoAsignar
            // 
            this.pnlPasoAsignar.Controls.Add(this.pbAyuda);
            this.pnlPasoAsignar.Controls.Add(this.btnImportar);
            this.pnlPasoAsignar.Controls.Add(this.btnDeseleccion);
            this.pnlPasoAsignar.Controls.Add(this.btnSeleccion);
            this.pnlPasoAsignar.Controls.Add(this.btnCopiar);
            this.pnlPasoAsignar.Controls.Add(this.btnEliminarTT);
            this.pnlPasoAsignar.Controls.Add(this.btnTacticos);
            this.pnlPasoAsignar.Controls.Add(this.btnEliminarFT);
            this.pnlPasoAsignar.Controls.Add(this.btnEjercicios);
            this.pnlPasoAsignar.Location = new System.Drawing.Point(270, 421);
            this.pnlPasoAsignar.Name = "pnlPasoAsignar";
            this.pnlPasoAsignar.Size = new System.Drawing.Size(716, 62);
            this.pnlPasoAsignar.TabIndex = 8;
            // 
            // pbAyuda
            // 
            this.pbAyuda.BackColor = System.Drawing.Color.Transparent;
            this.pbAyuda.Image = ((System.Drawing.Image)(resources.GetObject("pbAyuda.Image")));
            this.pbAyuda.Location = new System.Drawing.Point(342, 15);
            this.pbAyuda.Name = "pbAyuda";
            this.pbAyuda.Size = new System.Drawing.Size(32, 32);
            this.pbAyuda.TabIndex = 72;
            this.pbAyuda.TabStop = false;
            this.pbAyuda.Visible = false;
            this.pbAyuda.MouseEnter += new System.EventHandler(this.pbAyuda_MouseEnter);
            this.pbAyuda.MouseLeave += new System.EventHandler(this.pbAyuda_MouseLeave);
            // 
            // btnImportar
            // 
            this.btnImportar.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnImportar.ImageIndex = 1;
            this.btnImportar.Location = new System.Drawing.Point(578, 32);
            this.btnImportar.Name = "btnImportar";
            this.btnImportar.Size = new System.Drawing.Size(110, 24);
            this.btnImportar.TabIndex = 7;
            this.btnImportar.Text = "Importar ejercicios";
            this.btnImportar.UseVisualStyleBackColor = true;
            this.btnImportar.Click += new System.EventHandler(this.btnImportar_Click);
            // 
            // btnCopiar
            // 
            this.btnCopiar.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnCopiar.ImageIndex = 1;
            this.btnCopiar.Location = new System.Drawing.Point(578, 8);
            this.btnCopiar.Name = "btnCopiar";
            this.btnCopiar.Size = new System.Drawing.Size(110, 24);
            this.btnCopiar.TabIndex = 6;
            this.btnCopiar.Text = "Copiar ejercicios";
            this.btnCopiar.UseVisualStyleBackColor = true;
            this.btnCopiar.Click += new System.EventHandler(this.btnCopiar_Click);
            // 
            // btnEliminarTT
            // 
            this.btnEliminarTT.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnEliminarTT.ImageIndex = 1;
            this.btnEliminarTT.Location = new System.Drawing.Point(379, 32);
            this.btnEliminarTT.Name = "btnEliminarTT";
            this.btnEliminarTT.Size = new System.Drawing.Size(173, 29);
            this.btnEliminarTT.TabIndex = 5;
            this.btnEliminarTT.Text = "Eliminar sesiones tácticas...";
            this.btnEliminarTT.UseVisualStyleBackColor = true;
            this.btnEliminarTT.Click += new System.EventHandler(this.btnEliminarTT_Click);
            // 
            // btnEliminarFT
            // 
            this.btnEliminarFT.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnEliminarFT.ImageIndex = 0;
            this.btnEliminarFT.Location = new System.Drawing.Point(164, 32);
            this.btnEliminarFT.Name = "btnEliminarFT";
            this.btnEliminarFT.Size = new System.Drawing.Size(173, 29);
            this.btnEliminarFT.TabIndex = 3;
            this.btnEliminarFT.Text = "Eliminar ejercicios físicos...";
            this.btnEliminarFT.UseVisualStyleBackColor = true;
            this.btnEliminarFT.Click += new System.EventHandler(this.btnEliminarFT_Click);
            // 
            // btnCerrar
            // 
            this.btnCerrar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCerrar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCerrar.Location = new System.Drawing.Point(913, 498);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(74, 28);
            this.btnCerrar.TabIndex = 32;
            this.btnCerrar.Text = "Cerrar";
            this.btnCerrar.UseVisualStyleBackColor = true;
            // 
            // btnResultados
            // 
            this.btnResultados.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResultados.Location = new System.Drawing.Point(270, 498);
            this.btnResultados.Name = "btnResultados";
            this.btnResultados.Size = new System.Drawing.Size(200, 28);
            this.btnResultados.TabIndex = 29;
            this.btnResultados.Text = "Resultados de la competición...";
            this.btnResultados.UseVisualStyleBackColor = true;
            this.btnResultados.Click += new System.EventHandler(this.btnResultados_Click);
            // 
            // btnSeleccion
            // 
            this.btnSeleccion.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnSeleccion.ImageIndex = 1;
            this.btnSeleccion.Location = new System.Drawing.Point(27, 8);
            this.btnSeleccion.Name = "btnSeleccion";
            this.btnSeleccion.Size = new System.Drawing.Size(110, 24);
            this.btnSeleccion.TabIndex = 0;
            this.btnSeleccion.Text = "Seleccionar todo";
            this.btnSeleccion.UseVisualStyleBackColor = true;
            this.btnSeleccion.Click += new System.EventHandler(this.btnSeleccion_Click);
            // 
            // btnDeseleccion
            // 
            this.btnDeseleccion.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnDeseleccion.ImageIndex = 1;
            this.btnDeseleccion.Location = new System.Drawing.Point(27, 32);
            this.btnDeseleccion.Name = "btnDeseleccion";
            this.btnDeseleccion.Size = new System.Drawing.Size(110, 24);
            this.btnDeseleccion.TabIndex = 1;
            this.btnDeseleccion.Text = "Deseleccionar";
            this.btnDeseleccion.UseVisualStyleBackColor = true;
            this.btnDeseleccion.Click += new System.EventHandler(this.btnDeseleccion_Click);
            // 
            // fCalendario
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1018, 532);
            this.Controls.Add(this.pnlPasoAsignar);
            this.Controls.Add(this.pnlFases);
            this.Controls.Add(this.lblPaso);
            this.Controls.Add(this.pnlCalendario);
            this.Controls.Add(this.btnCerrar);
            this.Controls.Add(this.btnResultados);
            this.Controls.Add(this.btnAvanzar);
            this.Controls.Add(this.btnVolver);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fCalendario";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Planificación temporal";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fCalendario_FormClosing);
            this.Shown += new System.EventHandler(this.fCalendario_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.fCalendario_Paint);
            this.pnlCalendario.ResumeLayout(false);
            this.pnlAyuda.ResumeLayout(false);
            this.pnlAyuda.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbRaton3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRaton2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRaton1)).EndInit();
            this.pnlFases.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbPlanificacion2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPlanificacion1)).EndInit();
            this.pnlPasoAsignar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbAyuda)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnAvanzar;
        private System.Windows.Forms.Button btnVolver;
        private System.Windows.Forms.Panel pnlCalendario;
        private System.Windows.Forms.Label lblPaso;
        private System.Windows.Forms.Panel pnlFases;
        private System.Windows.Forms.Button btnEjercicios;
        private System.Windows.Forms.ImageList ilCalendario;
        private System.Windows.Forms.PictureBox pbPlanificacion1;
        private System.Windows.Forms.PictureBox pbPlanificacion2;
        private System.Windows.Forms.ImageList ilPlanificacion;
        private System.Windows.Forms.Panel pnlPasoAsignar;
        private System.Windows.Forms.Button btnTacticos;
        private System.Windows.Forms.ImageList ilAsignados;
        private System.Windows.Forms.Button btnEliminarTT;
        private System.Windows.Forms.Button btnEliminarFT;
        private System.Windows.Forms.Button btnImportar;
        private System.Windows.Forms.Button btnCopiar;
        private System.Windows.Forms.Button btnCerrar;
        private System.Windows.Forms.Button btnResultados;
        private System.Windows.Forms.PictureBox pbAyuda;
        private System.Windows.Forms.Panel pnlAyuda;
        private System.Windows.Forms.PictureBox pbRaton3;
        private System.Windows.Forms.PictureBox pbRaton2;
        private System.Windows.Forms.PictureBox pbRaton1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnDeseleccion;
        private System.Windows.Forms.Button btnSeleccion;

    }
}
