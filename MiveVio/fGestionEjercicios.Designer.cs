namespace MiveVio
{
    partial class fGestionEjercicios
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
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
        /// Método necesario para admitir el Diseñador.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fGestionEjercicios));
            this.btnCatC = new System.Windows.Forms.Button();
            this.btnCatTT = new System.Windows.Forms.Button();
            this.btnCatM = new System.Windows.Forms.Button();
            this.btnCatP = new System.Windows.Forms.Button();
            this.dgvTabla = new System.Windows.Forms.DataGridView();
            this.btnVolver = new System.Windows.Forms.Button();
            this.gbNuevo = new System.Windows.Forms.GroupBox();
            this.lblDistanciaNuevo = new System.Windows.Forms.Label();
            this.btnAddImagen = new System.Windows.Forms.Button();
            this.nudDistanciaNuevo = new System.Windows.Forms.NumericUpDown();
            this.pbImagenNuevo = new System.Windows.Forms.PictureBox();
            this.cbSubcategoriaNuevo = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnNuevo = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbNombreNuevo = new System.Windows.Forms.TextBox();
            this.gbDisponibles = new System.Windows.Forms.GroupBox();
            this.lblDistancia = new System.Windows.Forms.Label();
            this.nudDistancia = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.tbBuscar = new System.Windows.Forms.TextBox();
            this.pbImagen = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblNombre = new System.Windows.Forms.Label();
            this.tbSubcategoria = new System.Windows.Forms.TextBox();
            this.tbNombre = new System.Windows.Forms.TextBox();
            this.btnVideo = new System.Windows.Forms.Button();
            this.btnEliminar = new System.Windows.Forms.Button();
            this.btnModificar = new System.Windows.Forms.Button();
            this.btnReestablecer = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTabla)).BeginInit();
            this.gbNuevo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDistanciaNuevo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImagenNuevo)).BeginInit();
            this.gbDisponibles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDistancia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImagen)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCatC
            // 
            this.btnCatC.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnCatC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCatC.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCatC.Location = new System.Drawing.Point(607, 14);
            this.btnCatC.Name = "btnCatC";
            this.btnCatC.Size = new System.Drawing.Size(121, 27);
            this.btnCatC.TabIndex = 4;
            this.btnCatC.Text = "Carrera";
            this.btnCatC.UseVisualStyleBackColor = false;
            this.btnCatC.Click += new System.EventHandler(this.btnCatC_Click);
            // 
            // btnCatTT
            // 
            this.btnCatTT.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnCatTT.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCatTT.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCatTT.Location = new System.Drawing.Point(229, 14);
            this.btnCatTT.Name = "btnCatTT";
            this.btnCatTT.Size = new System.Drawing.Size(121, 27);
            this.btnCatTT.TabIndex = 1;
            this.btnCatTT.Text = "Físico Técnicos";
            this.btnCatTT.UseVisualStyleBackColor = false;
            this.btnCatTT.Click += new System.EventHandler(this.btnCatTT_Click);
            // 
            // btnCatM
            // 
            this.btnCatM.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnCatM.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCatM.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCatM.Location = new System.Drawing.Point(481, 14);
            this.btnCatM.Name = "btnCatM";
            this.btnCatM.Size = new System.Drawing.Size(121, 27);
            this.btnCatM.TabIndex = 3;
            this.btnCatM.Text = "Musculación";
            this.btnCatM.UseVisualStyleBackColor = false;
            this.btnCatM.Click += new System.EventHandler(this.btnCatM_Click);
            // 
            // btnCatP
            // 
            this.btnCatP.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnCatP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCatP.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCatP.Location = new System.Drawing.Point(355, 14);
            this.btnCatP.Name = "btnCatP";
            this.btnCatP.Size = new System.Drawing.Size(121, 27);
            this.btnCatP.TabIndex = 2;
            this.btnCatP.Text = "Pliométricos";
            this.btnCatP.UseVisualStyleBackColor = false;
            this.btnCatP.Click += new System.EventHandler(this.btnCatP_Click);
            // 
            // dgvTabla
            // 
            this.dgvTabla.AllowUserToAddRows = false;
            this.dgvTabla.AllowUserToDeleteRows = false;
            this.dgvTabla.AllowUserToResizeColumns = false;
            this.dgvTabla.AllowUserToResizeRows = false;
            this.dgvTabla.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvTabla.Location = new System.Drawing.Point(19, 29);
            this.dgvTabla.MultiSelect = false;
            this.dgvTabla.Name = "dgvTabla";
            this.dgvTabla.ReadOnly = true;
            this.dgvTabla.RowHeadersWidth = 20;
            this.dgvTabla.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvTabla.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvTabla.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTabla.Size = new System.Drawing.Size(320, 244);
            this.dgvTabla.TabIndex = 1;
            this.dgvTabla.SelectionChanged += new System.EventHandler(this.dgvTabla_SelectionChanged);
            this.dgvTabla.DoubleClick += new System.EventHandler(this.dgvTabla_DoubleClick);
            // 
            // btnVolver
            // 
            this.btnVolver.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnVolver.Location = new System.Drawing.Point(440, 386);
            this.btnVolver.Name = "btnVolver";
            this.btnVolver.Size = new System.Drawing.Size(84, 27);
            this.btnVolver.TabIndex = 16;
            this.btnVolver.Text = "Volver";
            this.btnVolver.UseVisualStyleBackColor = true;
            // 
            // gbNuevo
            // 
            this.gbNuevo.Controls.Add(this.lblDistanciaNuevo);
            this.gbNuevo.Controls.Add(this.btnAddImagen);
            this.gbNuevo.Controls.Add(this.nudDistanciaNuevo);
            this.gbNuevo.Controls.Add(this.pbImagenNuevo);
            this.gbNuevo.Controls.Add(this.cbSubcategoriaNuevo);
            this.gbNuevo.Controls.Add(this.label5);
            this.gbNuevo.Controls.Add(this.btnNuevo);
            this.gbNuevo.Controls.Add(this.label3);
            this.gbNuevo.Controls.Add(this.label4);
            this.gbNuevo.Controls.Add(this.tbNombreNuevo);
            this.gbNuevo.Location = new System.Drawing.Point(634, 54);
            this.gbNuevo.Name = "gbNuevo";
            this.gbNuevo.Size = new System.Drawing.Size(320, 321);
            this.gbNuevo.TabIndex = 11;
            this.gbNuevo.TabStop = false;
            this.gbNuevo.Text = "Añadir ejercicio nuevo";
            // 
            // lblDistanciaNuevo
            // 
            this.lblDistanciaNuevo.AutoSize = true;
            this.lblDistanciaNuevo.Location = new System.Drawing.Point(179, 31);
            this.lblDistanciaNuevo.Name = "lblDistanciaNuevo";
            this.lblDistanciaNuevo.Size = new System.Drawing.Size(68, 13);
            this.lblDistanciaNuevo.TabIndex = 14;
            this.lblDistanciaNuevo.Text = "Distancia (m)";
            this.lblDistanciaNuevo.Visible = false;
            // 
            // btnAddImagen
            // 
            this.btnAddImagen.BackColor = System.Drawing.Color.Gainsboro;
            this.btnAddImagen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddImagen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddImagen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddImagen.Location = new System.Drawing.Point(157, 182);
            this.btnAddImagen.Name = "btnAddImagen";
            this.btnAddImagen.Size = new System.Drawing.Size(38, 30);
            this.btnAddImagen.TabIndex = 4;
            this.btnAddImagen.Text = "...";
            this.btnAddImagen.UseVisualStyleBackColor = false;
            this.btnAddImagen.Click += new System.EventHandler(this.btnAddImagen_Click);
            // 
            // nudDistanciaNuevo
            // 
            this.nudDistanciaNuevo.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudDistanciaNuevo.Location = new System.Drawing.Point(182, 48);
            this.nudDistanciaNuevo.Maximum = new decimal(new int[] {
            9990,
            0,
            0,
            0});
            this.nudDistanciaNuevo.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudDistanciaNuevo.Name = "nudDistanciaNuevo";
            this.nudDistanciaNuevo.Size = new System.Drawing.Size(73, 20);
            this.nudDistanciaNuevo.TabIndex = 2;
            this.nudDistanciaNuevo.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudDistanciaNuevo.Visible = false;
            // 
            // pbImagenNuevo
            // 
            this.pbImagenNuevo.BackColor = System.Drawing.Color.White;
            this.pbImagenNuevo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbImagenNuevo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbImagenNuevo.Location = new System.Drawing.Point(27, 149);
            this.pbImagenNuevo.Name = "pbImagenNuevo";
            this.pbImagenNuevo.Size = new System.Drawing.Size(120, 96);
            this.pbImagenNuevo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbImagenNuevo.TabIndex = 9;
            this.pbImagenNuevo.TabStop = false;
            this.pbImagenNuevo.Click += new System.EventHandler(this.btnAddImagen_Click);
            // 
            // cbSubcategoriaNuevo
            // 
            this.cbSubcategoriaNuevo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSubcategoriaNuevo.FormattingEnabled = true;
            this.cbSubcategoriaNuevo.Location = new System.Drawing.Point(27, 47);
            this.cbSubcategoriaNuevo.Name = "cbSubcategoriaNuevo";
            this.cbSubcategoriaNuevo.Size = new System.Drawing.Size(120, 21);
            this.cbSubcategoriaNuevo.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(24, 131);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Imagen";
            // 
            // btnNuevo
            // 
            this.btnNuevo.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnNuevo.Enabled = false;
            this.btnNuevo.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNuevo.Location = new System.Drawing.Point(84, 268);
            this.btnNuevo.Name = "btnNuevo";
            this.btnNuevo.Size = new System.Drawing.Size(153, 24);
            this.btnNuevo.TabIndex = 5;
            this.btnNuevo.Text = "Añadir ejercicio";
            this.btnNuevo.UseVisualStyleBackColor = false;
            this.btnNuevo.Click += new System.EventHandler(this.btnNuevo_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(24, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Subcategoría";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(24, 79);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(103, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Nombre del ejercicio";
            // 
            // tbNombreNuevo
            // 
            this.tbNombreNuevo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNombreNuevo.Location = new System.Drawing.Point(27, 96);
            this.tbNombreNuevo.MaxLength = 45;
            this.tbNombreNuevo.Name = "tbNombreNuevo";
            this.tbNombreNuevo.Size = new System.Drawing.Size(228, 20);
            this.tbNombreNuevo.TabIndex = 3;
            this.tbNombreNuevo.TextChanged += new System.EventHandler(this.tbNombreNuevo_TextChanged);
            // 
            // gbDisponibles
            // 
            this.gbDisponibles.Controls.Add(this.lblDistancia);
            this.gbDisponibles.Controls.Add(this.nudDistancia);
            this.gbDisponibles.Controls.Add(this.label6);
            this.gbDisponibles.Controls.Add(this.tbBuscar);
            this.gbDisponibles.Controls.Add(this.pbImagen);
            this.gbDisponibles.Controls.Add(this.label1);
            this.gbDisponibles.Controls.Add(this.label2);
            this.gbDisponibles.Controls.Add(this.lblNombre);
            this.gbDisponibles.Controls.Add(this.tbSubcategoria);
            this.gbDisponibles.Controls.Add(this.tbNombre);
            this.gbDisponibles.Controls.Add(this.btnVideo);
            this.gbDisponibles.Controls.Add(this.btnEliminar);
            this.gbDisponibles.Controls.Add(this.btnModificar);
            this.gbDisponibles.Controls.Add(this.dgvTabla);
            this.gbDisponibles.Location = new System.Drawing.Point(10, 54);
            this.gbDisponibles.Name = "gbDisponibles";
            this.gbDisponibles.Size = new System.Drawing.Size(615, 321);
            this.gbDisponibles.TabIndex = 5;
            this.gbDisponibles.TabStop = false;
            this.gbDisponibles.Text = "Ejercicios disponibles";
            // 
            // lblDistancia
            // 
            this.lblDistancia.AutoSize = true;
            this.lblDistancia.Location = new System.Drawing.Point(516, 31);
            this.lblDistancia.Name = "lblDistancia";
            this.lblDistancia.Size = new System.Drawing.Size(68, 13);
            this.lblDistancia.TabIndex = 14;
            this.lblDistancia.Text = "Distancia (m)";
            this.lblDistancia.Visible = false;
            // 
            // nudDistancia
            // 
            this.nudDistancia.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudDistancia.Location = new System.Drawing.Point(519, 48);
            this.nudDistancia.Maximum = new decimal(new int[] {
            9990,
            0,
            0,
            0});
            this.nudDistancia.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudDistancia.Name = "nudDistancia";
            this.nudDistancia.Size = new System.Drawing.Size(73, 20);
            this.nudDistancia.TabIndex = 4;
            this.nudDistancia.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudDistancia.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(36, 287);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(43, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Buscar:";
            // 
            // tbBuscar
            // 
            this.tbBuscar.Location = new System.Drawing.Point(81, 284);
            this.tbBuscar.MaxLength = 50;
            this.tbBuscar.Name = "tbBuscar";
            this.tbBuscar.Size = new System.Drawing.Size(227, 20);
            this.tbBuscar.TabIndex = 2;
            this.tbBuscar.TextChanged += new System.EventHandler(this.tbBuscar_TextChanged);
            // 
            // pbImagen
            // 
            this.pbImagen.BackColor = System.Drawing.Color.White;
            this.pbImagen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbImagen.Location = new System.Drawing.Point(364, 149);
            this.pbImagen.Name = "pbImagen";
            this.pbImagen.Size = new System.Drawing.Size(120, 96);
            this.pbImagen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbImagen.TabIndex = 9;
            this.pbImagen.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(361, 131);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Imagen";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(361, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Subcategoría";
            // 
            // lblNombre
            // 
            this.lblNombre.AutoSize = true;
            this.lblNombre.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNombre.Location = new System.Drawing.Point(361, 79);
            this.lblNombre.Name = "lblNombre";
            this.lblNombre.Size = new System.Drawing.Size(103, 13);
            this.lblNombre.TabIndex = 7;
            this.lblNombre.Text = "Nombre del ejercicio";
            // 
            // tbSubcategoria
            // 
            this.tbSubcategoria.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbSubcategoria.Location = new System.Drawing.Point(364, 48);
            this.tbSubcategoria.MaxLength = 50;
            this.tbSubcategoria.Name = "tbSubcategoria";
            this.tbSubcategoria.ReadOnly = true;
            this.tbSubcategoria.Size = new System.Drawing.Size(120, 20);
            this.tbSubcategoria.TabIndex = 3;
            this.tbSubcategoria.TabStop = false;
            // 
            // tbNombre
            // 
            this.tbNombre.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNombre.Location = new System.Drawing.Point(364, 96);
            this.tbNombre.MaxLength = 45;
            this.tbNombre.Name = "tbNombre";
            this.tbNombre.Size = new System.Drawing.Size(228, 20);
            this.tbNombre.TabIndex = 5;
            // 
            // btnVideo
            // 
            this.btnVideo.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnVideo.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnVideo.Location = new System.Drawing.Point(402, 268);
            this.btnVideo.Name = "btnVideo";
            this.btnVideo.Size = new System.Drawing.Size(153, 24);
            this.btnVideo.TabIndex = 8;
            this.btnVideo.Text = "Visualizar ejecución";
            this.btnVideo.UseVisualStyleBackColor = false;
            this.btnVideo.Click += new System.EventHandler(this.btnVideo_Click);
            // 
            // btnEliminar
            // 
            this.btnEliminar.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnEliminar.Enabled = false;
            this.btnEliminar.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEliminar.Location = new System.Drawing.Point(496, 199);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new System.Drawing.Size(96, 24);
            this.btnEliminar.TabIndex = 7;
            this.btnEliminar.Text = "Eliminar ejercicio";
            this.btnEliminar.UseVisualStyleBackColor = false;
            this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnModificar.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar.Location = new System.Drawing.Point(496, 174);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(96, 24);
            this.btnModificar.TabIndex = 6;
            this.btnModificar.Text = "Aplicar cambios";
            this.btnModificar.UseVisualStyleBackColor = false;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnReestablecer
            // 
            this.btnReestablecer.BackColor = System.Drawing.Color.Ivory;
            this.btnReestablecer.Location = new System.Drawing.Point(91, 386);
            this.btnReestablecer.Name = "btnReestablecer";
            this.btnReestablecer.Size = new System.Drawing.Size(192, 27);
            this.btnReestablecer.TabIndex = 15;
            this.btnReestablecer.Text = "Reestablecer ejercicios de origen";
            this.btnReestablecer.UseVisualStyleBackColor = false;
            this.btnReestablecer.Click += new System.EventHandler(this.btnReestablecer_Click);
            // 
            // fGestionEjercicios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(964, 420);
            this.Controls.Add(this.btnCatC);
            this.Controls.Add(this.gbDisponibles);
            this.Controls.Add(this.btnCatTT);
            this.Controls.Add(this.gbNuevo);
            this.Controls.Add(this.btnCatM);
            this.Controls.Add(this.btnCatP);
            this.Controls.Add(this.btnReestablecer);
            this.Controls.Add(this.btnVolver);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fGestionEjercicios";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gestión de ejercicios disponibles";
            this.Shown += new System.EventHandler(this.fGestionEjercicios_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTabla)).EndInit();
            this.gbNuevo.ResumeLayout(false);
            this.gbNuevo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDistanciaNuevo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImagenNuevo)).EndInit();
            this.gbDisponibles.ResumeLayout(false);
            this.gbDisponibles.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDistancia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImagen)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCatC;
        private System.Windows.Forms.Button btnCatTT;
        private System.Windows.Forms.Button btnCatM;
        private System.Windows.Forms.Button btnCatP;
        private System.Windows.Forms.DataGridView dgvTabla;
        private System.Windows.Forms.Button btnVolver;
        private System.Windows.Forms.GroupBox gbNuevo;
        private System.Windows.Forms.Button btnNuevo;
        private System.Windows.Forms.GroupBox gbDisponibles;
        private System.Windows.Forms.Button btnModificar;
        private System.Windows.Forms.Label lblNombre;
        private System.Windows.Forms.TextBox tbNombre;
        private System.Windows.Forms.PictureBox pbImagen;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnEliminar;
        private System.Windows.Forms.ComboBox cbSubcategoriaNuevo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbSubcategoria;
        private System.Windows.Forms.Button btnAddImagen;
        private System.Windows.Forms.PictureBox pbImagenNuevo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbNombreNuevo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbBuscar;
        private System.Windows.Forms.Label lblDistanciaNuevo;
        private System.Windows.Forms.NumericUpDown nudDistanciaNuevo;
        private System.Windows.Forms.Label lblDistancia;
        private System.Windows.Forms.NumericUpDown nudDistancia;
        private System.Windows.Forms.Button btnReestablecer;
        private System.Windows.Forms.Button btnVideo;
    }
}
