/*
 * Builds the exercise-selection form, where category panels stack at one spot and every picture
 * grid shares the pbTT11 handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.DirectX.AudioVideoPlayback;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

namespace MiveVio
{
	partial class fSesion
	{
		/// <summary>
		/// Layout stays suspended while controls are added, then resumes once at the end.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fSesion));
            this.ilBarra = new System.Windows.Forms.ImageList(this.components);
            this.ttTooltip = new System.Windows.Forms.ToolTip(this.components);
            this.btnCatTT = new System.Windows.Forms.Button();
            this.btnVolver = new System.Windows.Forms.Button();
            this.btnCatP = new System.Windows.Forms.Button();
            this.pnlCatTT = new System.Windows.Forms.Panel();
            this.cbTecnicoTacticosCat = new System.Windows.Forms.ComboBox();
            this.cbTecnicoTacticos = new System.Windows.Forms.ComboBox();
            this.lblTTFila4 = new System.Windows.Forms.Label();
            this.lblTTFila3 = new System.Windows.Forms.Label();
            this.lblTTFila2 = new System.Windows.Forms.Label();
            this.lblTTDerecha = new System.Windows.Forms.Label();
            this.lblTTCol4 = new System.Windows.Forms.Label();
            this.lblTTCol3 = new System.Windows.Forms.Label();
            this.lblTTCol2 = new System.Windows.Forms.Label();
            this.lblTTCol1 = new System.Windows.Forms.Label();
            this.lblTTIzquierda = new System.Windows.Forms.Label();
            this.lblTTFila1 = new System.Windows.Forms.Label();
            this.pnlTablaTT = new MiveVio.DoubleBufferPanel();
            this.pbTT44 = new System.Windows.Forms.PictureBox();
            this.pbTT34 = new System.Windows.Forms.PictureBox();
            this.pbTT24 = new System.Windows.Forms.PictureBox();
            this.pbTT14 = new System.Windows.Forms.PictureBox();
            this.pbTT43 = new System.Windows.Forms.PictureBox();
            this.pbTT33 = new System.Windows.Forms.PictureBox();
            this.pbTT23 = new System.Windows.Forms.PictureBox();
            this.pbTT13 = new System.Windows.Forms.PictureBox();
            this.pbTT42 = new System.Windows.Forms.PictureBox();
            this.pbTT32 = new System.Windows.Forms.PictureBox();
            this.pbTT22 = new System.Windows.Forms.PictureBox();
            this.pbTT41 = new System.Windows.Forms.PictureBox();
            this.pbTT31 = new System.Windows.Forms.PictureBox();
            this.pbTT12 = new System.Windows.Forms.PictureBox();
            this.pbTT21 = new System.Windows.Forms.PictureBox();
            this.pbTT11 = new System.Windows.Forms.PictureBox();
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
            this.pnlCatM = new System.Windows.Forms.Panel();
            this.btnCatMSiguiente = new System.Windows.Forms.Button();
            this.btnCatMAnterior = new System.Windows.Forms.Button();
            this.lblCatMPag = new System.Windows.Forms.Label();
            this.pnlTablaM = new MiveVio.DoubleBufferPanel();
            this.pbM33 = new System.Windows.Forms.PictureBox();
            this.pbM23 = new System.Windows.Forms.PictureBox();
            this.pbM13 = new System.Windows.Forms.PictureBox();
            this.pbM32 = new System.Windows.Forms.PictureBox();
            this.pbM22 = new System.Windows.Forms.PictureBox();
            this.pbM12 = new System.Windows.Forms.PictureBox();
            this.pbM31 = new System.Windows.Forms.PictureBox();
            this.pbM21 = new System.Windows.Forms.PictureBox();
            this.pbM11 = new System.Windows.Forms.PictureBox();
            this.cbMusculacion = new System.Windows.Forms.ComboBox();
            this.pnlCatC = new System.Windows.Forms.Panel();
            this.btnCatCSiguiente = new System.Windows.Forms.Button();
            this.btnCatCAnterior = new System.Windows.Forms.Button();
            this.lblCatCPag = new System.Windows.Forms.Label();
            this.pnlTablaC = new MiveVio.DoubleBufferPanel();
            this.pbC22 = new System.Windows.Forms.PictureBox();
            this.pbC12 = new System.Windows.Forms.PictureBox();
            this.pbC21 = new System.Windows.Forms.PictureBox();
            this.pbC11 = new System.Windows.Forms.PictureBox();
            this.pnlCatP = new System.Windows.Forms.Panel();
            this.btnCatPSiguiente = new System.Windows.Forms.Button();
            this.btnCatPAnterior = new System.Windows.Forms.Button();
            this.lblCatPPag = new System.Windows.Forms.Label();
            this.pnlTablaP = new MiveVio.DoubleBufferPanel();
            this.pbP33 = new System.Windows.Forms.PictureBox();
            this.pbP23 = new System.Windows.Forms.PictureBox();
            this.pbP13 = new System.Windows.Forms.PictureBox();
            this.pbP32 = new System.Windows.Forms.PictureBox();
            this.pbP22 = new System.Windows.Forms.PictureBox();
            this.pbP12 = new System.Windows.Forms.PictureBox();
            this.pbP31 = new System.Windows.Forms.PictureBox();
            this.pbP21 = new System.Windows.Forms.PictureBox();
            this.pbP11 = new System.Windows.Forms.PictureBox();
            this.cbPliometricos = new System.Windows.Forms.ComboBox();
            this.pnlCombo = new System.Windows.Forms.Panel();
            this.pnlComboCont = new MiveVio.DoubleBufferPanel();
            this.pnlComboLista = new MiveVio.DoubleBufferPanel();
            this.btnComboQuitar = new System.Windows.Forms.Button();
            this.btnComboAbajo = new System.Windows.Forms.Button();
            this.btnComboArriba = new System.Windows.Forms.Button();
            this.lblCombo = new System.Windows.Forms.Label();
            this.btnComboCancelar = new System.Windows.Forms.Button();
            this.btnComboGuardar = new System.Windows.Forms.Button();
            this.btnCatM = new System.Windows.Forms.Button();
            this.btnCatC = new System.Windows.Forms.Button();
            this.pnlSesion = new System.Windows.Forms.Panel();
            this.lblTipoMaterialSel = new System.Windows.Forms.Label();
            this.cbTipoMaterialSel = new System.Windows.Forms.ComboBox();
            this.cbCargasSeleccion = new System.Windows.Forms.CheckBox();
            this.btnCargas = new System.Windows.Forms.Button();
            this.btnSesionEditarCombo = new System.Windows.Forms.Button();
            this.pnlEjerciciosCont = new MiveVio.DoubleBufferPanel();
            this.pnlEjercicios = new MiveVio.DoubleBufferPanel();
            this.btnSesionQuitar = new System.Windows.Forms.Button();
            this.btnSesionAbajo = new System.Windows.Forms.Button();
            this.btnSesionArriba = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.btnConfigurar = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.ilLista = new System.Windows.Forms.ImageList(this.components);
            this.btnImportar = new System.Windows.Forms.Button();
            this.ilTabla = new System.Windows.Forms.ImageList(this.components);
            this.lblSesiones = new System.Windows.Forms.Label();
            this.nudSesionesDia = new System.Windows.Forms.NumericUpDown();
            this.pnlSesiones = new System.Windows.Forms.Panel();
            this.pnlMaterial = new System.Windows.Forms.Panel();
            this.cbTipoMaterial = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pbAyuda = new System.Windows.Forms.PictureBox();

            this.pnlCatTT.SuspendLayout();
            this.pnlTablaTT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT44)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT34)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT43)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT42)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT41)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT11)).BeginInit();
            this.pnlAyuda.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbRaton3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRaton2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRaton1)).BeginInit();
            this.pnlCatM.SuspendLayout();
            this.pnlTablaM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbM33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbM23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbM13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbM32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbM22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbM12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbM31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbM21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbM11)).BeginInit();
            this.pnlCatC.SuspendLayout();
            this.pnlTablaC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbC22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbC12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbC21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbC11)).BeginInit();
            this.pnlCatP.SuspendLayout();
            this.pnlTablaP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbP33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbP23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbP13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbP32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbP22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbP12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbP31)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbP21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbP11)).BeginInit();
            this.pnlCombo.SuspendLayout();
            this.pnlComboCont.SuspendLayout();
            this.pnlSesion.SuspendLayout();
            this.pnlEjerciciosCont.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSesionesDia)).BeginInit();
            this.pnlSesiones.SuspendLayout();
            this.pnlMaterial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAyuda)).BeginInit();
            
            this.SuspendLayout();
            // 
            // ilBarra
            // 
            this.ilBarra.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilBarra.ImageStream")));
            this.ilBarra.TransparentColor = System.Drawing.Color.Transparent;
            this.ilBarra.Images.SetKeyName(0, "fl_arriba.png");
            this.ilBarra.Images.SetKeyName(1, "fl_abajo.png");
            this.ilBarra.Images.SetKeyName(2, "quitar.png");
            this.ilBarra.Images.SetKeyName(3, "fl_izq.png");
            this.ilBarra.Images.SetKeyName(4, "fl_der.png");
            // 
            // ttTooltip
            // 
            this.ttTooltip.AutoPopDelay = 10000;
            this.ttTooltip.InitialDelay = 1;
            this.ttTooltip.ReshowDelay = 1;
            // 
            // btnCatTT
            // 
            this.btnCatTT.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnCatTT.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCatTT.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.btnCatTT.Location = new System.Drawing.Point(516, 9);
            this.btnCatTT.Name = "btnCatTT";
            this.btnCatTT.Size = new System.Drawing.Size(121, 27);
            this.btnCatTT.TabIndex = 1;
            this.btnCatTT.Text = "Físico Técnicos";
            this.btnCatTT.UseVisualStyleBackColor = false;
            this.btnCatTT.Click += new System.EventHandler(this.btnCatTT_Click);
            this.btnCatTT.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnCatTT_KeyDown);
            // 
            // btnVolver
            // 
            this.btnVolver.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btnVolver.Location = new System.Drawing.Point(538, 498);
            this.btnVolver.Name = "btnVolver";
            this.btnVolver.Size = new System.Drawing.Size(144, 28);
            this.btnVolver.TabIndex = 30;
            this.btnVolver.Text = "Volver";
            this.btnVolver.UseVisualStyleBackColor = true;
            this.btnVolver.Click += new System.EventHandler(this.btnVolver_Click);
            // 
            // btnCatP
            // 
            this.btnCatP.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnCatP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCatP.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.btnCatP.Location = new System.Drawing.Point(642, 9);
            this.btnCatP.Name = "btnCatP";
            this.btnCatP.Size = new System.Drawing.Size(121, 27);
            this.btnCatP.TabIndex = 2;
            this.btnCatP.Text = "Pliométricos";
            this.btnCatP.UseVisualStyleBackColor = false;
            this.btnCatP.Click += new System.EventHandler(this.btnCatP_Click);
            this.btnCatP.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnCatTT_KeyDown);
            // 
            // pnlCatTT
            // 
            this.pnlCatTT.Controls.Add(this.cbTecnicoTacticosCat);
            this.pnlCatTT.Controls.Add(this.cbTecnicoTacticos);
            this.pnlCatTT.Controls.Add(this.lblTTFila4);
            this.pnlCatTT.Controls.Add(this.lblTTFila3);
            this.pnlCatTT.Controls.Add(this.lblTTFila2);
            this.pnlCatTT.Controls.Add(this.lblTTDerecha);
            this.pnlCatTT.Controls.Add(this.lblTTCol4);
            this.pnlCatTT.Controls.Add(this.lblTTCol3);
            this.pnlCatTT.Controls.Add(this.lblTTCol2);
            this.pnlCatTT.Controls.Add(this.lblTTCol1);
            this.pnlCatTT.Controls.Add(this.lblTTIzquierda);
            this.pnlCatTT.Controls.Add(this.lblTTFila1);
            this.pnlCatTT.Controls.Add(this.pnlTablaTT);
            this.pnlCatTT.Location = new System.Drawing.Point(508, 39);
            this.pnlCatTT.Name = "pnlCatTT";
            this.pnlCatTT.Size = new System.Drawing.Size(509, 388);
            this.pnlCatTT.TabIndex = 2;
            // 
            // cbTecnicoTacticosCat
            // 
            this.cbTecnicoTacticosCat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTecnicoTacticosCat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.cbTecnicoTacticosCat.FormattingEnabled = true;
            this.cbTecnicoTacticosCat.Items.AddRange(new object[] {
            "TÉCNICAS",
            "BLOQUEOS",
            "DESPLAZAR"});
            this.cbTecnicoTacticosCat.Location = new System.Drawing.Point(40, 13);
            this.cbTecnicoTacticosCat.Name = "cbTecnicoTacticosCat";
            this.cbTecnicoTacticosCat.Size = new System.Drawing.Size(211, 24);
            this.cbTecnicoTacticosCat.TabIndex = 2;
            this.cbTecnicoTacticosCat.SelectedIndexChanged += new System.EventHandler(this.cbTecnicoTacticosCat_SelectedIndexChanged);
            // 
            // cbTecnicoTacticos
            // 
            this.cbTecnicoTacticos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTecnicoTacticos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.cbTecnicoTacticos.FormattingEnabled = true;
            this.cbTecnicoTacticos.Location = new System.Drawing.Point(267, 13);
            this.cbTecnicoTacticos.Name = "cbTecnicoTacticos";
            this.cbTecnicoTacticos.Size = new System.Drawing.Size(211, 24);
            this.cbTecnicoTacticos.TabIndex = 2;
            this.cbTecnicoTacticos.SelectedIndexChanged += new System.EventHandler(this.cbTecnicoTacticos_SelectedIndexChanged);
            // 
            // lblTTFila4
            // 
            this.lblTTFila4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblTTFila4.ForeColor = System.Drawing.Color.DimGray;
            this.lblTTFila4.Location = new System.Drawing.Point(-12, 320);
            this.lblTTFila4.Name = "lblTTFila4";
            this.lblTTFila4.Size = new System.Drawing.Size(100, 23);
            this.lblTTFila4.TabIndex = 1;
            this.lblTTFila4.Text = "BAJADA";
            this.lblTTFila4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTTFila3
            // 
            this.lblTTFila3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblTTFila3.ForeColor = System.Drawing.Color.DimGray;
            this.lblTTFila3.Location = new System.Drawing.Point(-12, 247);
            this.lblTTFila3.Name = "lblTTFila3";
            this.lblTTFila3.Size = new System.Drawing.Size(100, 23);
            this.lblTTFila3.TabIndex = 1;
            this.lblTTFila3.Text = "SIMULTÁNEA";
            this.lblTTFila3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTTFila2
            // 
            this.lblTTFila2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblTTFila2.ForeColor = System.Drawing.Color.DimGray;
            this.lblTTFila2.Location = new System.Drawing.Point(-12, 178);
            this.lblTTFila2.Name = "lblTTFila2";
            this.lblTTFila2.Size = new System.Drawing.Size(100, 23);
            this.lblTTFila2.TabIndex = 1;
            this.lblTTFila2.Text = "ANTICIPACIÓN";
            this.lblTTFila2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTTDerecha
            // 
            this.lblTTDerecha.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblTTDerecha.ForeColor = System.Drawing.Color.DimGray;
            this.lblTTDerecha.Location = new System.Drawing.Point(327, 40);
            this.lblTTDerecha.Name = "lblTTDerecha";
            this.lblTTDerecha.Size = new System.Drawing.Size(100, 23);
            this.lblTTDerecha.TabIndex = 1;
            this.lblTTDerecha.Text = "DERECHA";
            this.lblTTDerecha.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTTCol4
            // 
            this.lblTTCol4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblTTCol4.ForeColor = System.Drawing.Color.DimGray;
            this.lblTTCol4.Location = new System.Drawing.Point(375, 57);
            this.lblTTCol4.Name = "lblTTCol4";
            this.lblTTCol4.Size = new System.Drawing.Size(100, 23);
            this.lblTTCol4.TabIndex = 1;
            this.lblTTCol4.Text = "Adelantada";
            this.lblTTCol4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTTCol3
            // 
            this.lblTTCol3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblTTCol3.ForeColor = System.Drawing.Color.DimGray;
            this.lblTTCol3.Location = new System.Drawing.Point(282, 57);
            this.lblTTCol3.Name = "lblTTCol3";
            this.lblTTCol3.Size = new System.Drawing.Size(100, 23);
            this.lblTTCol3.TabIndex = 1;
            this.lblTTCol3.Text = "Atrasada";
            this.lblTTCol3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTTCol2
            // 
            this.lblTTCol2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblTTCol2.ForeColor = System.Drawing.Color.DimGray;
            this.lblTTCol2.Location = new System.Drawing.Point(183, 57);
            this.lblTTCol2.Name = "lblTTCol2";
            this.lblTTCol2.Size = new System.Drawing.Size(100, 23);
            this.lblTTCol2.TabIndex = 1;
            this.lblTTCol2.Text = "Adelantada";
            this.lblTTCol2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTTCol1
            // 
            this.lblTTCol1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblTTCol1.ForeColor = System.Drawing.Color.DimGray;
            this.lblTTCol1.Location = new System.Drawing.Point(90, 57);
            this.lblTTCol1.Name = "lblTTCol1";
            this.lblTTCol1.Size = new System.Drawing.Size(100, 23);
            this.lblTTCol1.TabIndex = 1;
            this.lblTTCol1.Text = "Atrasada";
            this.lblTTCol1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTTIzquierda
            // 
            this.lblTTIzquierda.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblTTIzquierda.ForeColor = System.Drawing.Color.DimGray;
            this.lblTTIzquierda.Location = new System.Drawing.Point(136, 40);
            this.lblTTIzquierda.Name = "lblTTIzquierda";
            this.lblTTIzquierda.Size = new System.Drawing.Size(100, 23);
            this.lblTTIzquierda.TabIndex = 1;
            this.lblTTIzquierda.Text = "IZQUIERDA";
            this.lblTTIzquierda.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTTFila1
            // 
            this.lblTTFila1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblTTFila1.ForeColor = System.Drawing.Color.DimGray;
            this.lblTTFila1.Location = new System.Drawing.Point(-12, 105);
            this.lblTTFila1.Name = "lblTTFila1";
            this.lblTTFila1.Size = new System.Drawing.Size(100, 23);
            this.lblTTFila1.TabIndex = 1;
            this.lblTTFila1.Text = "ATAQUE";
            this.lblTTFila1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlTablaTT
            // 
            this.pnlTablaTT.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlTablaTT.Controls.Add(this.pbTT44);
            this.pnlTablaTT.Controls.Add(this.pbTT34);
            this.pnlTablaTT.Controls.Add(this.pbTT24);
            this.pnlTablaTT.Controls.Add(this.pbTT14);
            this.pnlTablaTT.Controls.Add(this.pbTT43);
            this.pnlTablaTT.Controls.Add(this.pbTT33);
            this.pnlTablaTT.Controls.Add(this.pbTT23);
            this.pnlTablaTT.Controls.Add(this.pbTT13);
            this.pnlTablaTT.Controls.Add(this.pbTT42);
            this.pnlTablaTT.Controls.Add(this.pbTT32);
            this.pnlTablaTT.Controls.Add(this.pbTT22);
            this.pnlTablaTT.Controls.Add(this.pbTT41);
            this.pnlTablaTT.Controls.Add(this.pbTT31);
            this.pnlTablaTT.Controls.Add(this.pbTT12);
            this.pnlTablaTT.Controls.Add(this.pbTT21);
            this.pnlTablaTT.Controls.Add(this.pbTT11);
            this.pnlTablaTT.Location = new System.Drawing.Point(88, 78);
            this.pnlTablaTT.Name = "pnlTablaTT";
            this.pnlTablaTT.Size = new System.Drawing.Size(388, 292);
            this.pnlTablaTT.TabIndex = 0;
            // 
            // pbTT44
            // 
            this.pbTT44.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbTT44.Location = new System.Drawing.Point(288, 216);
            this.pbTT44.Name = "pbTT44";
            this.pbTT44.Size = new System.Drawing.Size(96, 72);
            this.pbTT44.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbTT44.TabIndex = 0;
            this.pbTT44.TabStop = false;
            this.pbTT44.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbTT44.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbTT44.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbTT44.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbTT34
            // 
            this.pbTT34.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbTT34.Location = new System.Drawing.Point(288, 144);
            this.pbTT34.Name = "pbTT34";
            this.pbTT34.Size = new System.Drawing.Size(96, 72);
            this.pbTT34.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbTT34.TabIndex = 0;
            this.pbTT34.TabStop = false;
            this.pbTT34.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbTT34.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbTT34.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbTT34.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbTT24
            // 
            this.pbTT24.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbTT24.Location = new System.Drawing.Point(288, 72);
            this.pbTT24.Name = "pbTT24";
            this.pbTT24.Size = new System.Drawing.Size(96, 72);
            this.pbTT24.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbTT24.TabIndex = 0;
            this.pbTT24.TabStop = false;
            this.pbTT24.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbTT24.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbTT24.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbTT24.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbTT14
            // 
            this.pbTT14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbTT14.Location = new System.Drawing.Point(288, 0);
            this.pbTT14.Name = "pbTT14";
            this.pbTT14.Size = new System.Drawing.Size(96, 72);
            this.pbTT14.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbTT14.TabIndex = 0;
            this.pbTT14.TabStop = false;
            this.pbTT14.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbTT14.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbTT14.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbTT14.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbTT43
            // 
            this.pbTT43.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbTT43.Location = new System.Drawing.Point(192, 216);
            this.pbTT43.Name = "pbTT43";
            this.pbTT43.Size = new System.Drawing.Size(96, 72);
            this.pbTT43.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbTT43.TabIndex = 0;
            this.pbTT43.TabStop = false;
            this.pbTT43.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbTT43.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbTT43.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbTT43.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbTT33
            // 
            this.pbTT33.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbTT33.Location = new System.Drawing.Point(192, 144);
            this.pbTT33.Name = "pbTT33";
            this.pbTT33.Size = new System.Drawing.Size(96, 72);
            this.pbTT33.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbTT33.TabIndex = 0;
            this.pbTT33.TabStop = false;
            this.pbTT33.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbTT33.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbTT33.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbTT33.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbTT23
            // 
            this.pbTT23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbTT23.Location = new System.Drawing.Point(192, 72);
            this.pbTT23.Name = "pbTT23";
            this.pbTT23.Size = new System.Drawing.Size(96, 72);
            this.pbTT23.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbTT23.TabIndex = 0;
            this.pbTT23.TabStop = false;
            this.pbTT23.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbTT23.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbTT23.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbTT23.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbTT13
            // 
            this.pbTT13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbTT13.Location = new System.Drawing.Point(192, 0);
            this.pbTT13.Name = "pbTT13";
            this.pbTT13.Size = new System.Drawing.Size(96, 72);
            this.pbTT13.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbTT13.TabIndex = 0;
            this.pbTT13.TabStop = false;
            this.pbTT13.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbTT13.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbTT13.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbTT13.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbTT42
            // 
            this.pbTT42.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbTT42.Location = new System.Drawing.Point(96, 216);
            this.pbTT42.Name = "pbTT42";
            this.pbTT42.Size = new System.Drawing.Size(96, 72);
            this.pbTT42.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbTT42.TabIndex = 0;
            this.pbTT42.TabStop = false;
            this.pbTT42.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbTT42.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbTT42.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbTT42.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbTT32
            // 
            this.pbTT32.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbTT32.Location = new System.Drawing.Point(96, 144);
            this.pbTT32.Name = "pbTT32";
            this.pbTT32.Size = new System.Drawing.Size(96, 72);
            this.pbTT32.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbTT32.TabIndex = 0;
            this.pbTT32.TabStop = false;
            this.pbTT32.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbTT32.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbTT32.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbTT32.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbTT22
            // 
            this.pbTT22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbTT22.Location = new System.Drawing.Point(96, 72);
            this.pbTT22.Name = "pbTT22";
            this.pbTT22.Size = new System.Drawing.Size(96, 72);
            this.pbTT22.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbTT22.TabIndex = 0;
            this.pbTT22.TabStop = false;
            this.pbTT22.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbTT22.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbTT22.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbTT22.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbTT41
            // 
            this.pbTT41.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbTT41.Location = new System.Drawing.Point(0, 216);
            this.pbTT41.Name = "pbTT41";
            this.pbTT41.Size = new System.Drawing.Size(96, 72);
            this.pbTT41.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbTT41.TabIndex = 0;
            this.pbTT41.TabStop = false;
            this.pbTT41.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbTT41.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbTT41.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbTT41.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbTT31
            // 
            this.pbTT31.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbTT31.Location = new System.Drawing.Point(0, 144);
            this.pbTT31.Name = "pbTT31";
            this.pbTT31.Size = new System.Drawing.Size(96, 72);
            this.pbTT31.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbTT31.TabIndex = 0;
            this.pbTT31.TabStop = false;
            this.pbTT31.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbTT31.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbTT31.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbTT31.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbTT12
            // 
            this.pbTT12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbTT12.Location = new System.Drawing.Point(96, 0);
            this.pbTT12.Name = "pbTT12";
            this.pbTT12.Size = new System.Drawing.Size(96, 72);
            this.pbTT12.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbTT12.TabIndex = 0;
            this.pbTT12.TabStop = false;
            this.pbTT12.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbTT12.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbTT12.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbTT12.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbTT21
            // 
            this.pbTT21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbTT21.Location = new System.Drawing.Point(0, 72);
            this.pbTT21.Name = "pbTT21";
            this.pbTT21.Size = new System.Drawing.Size(96, 72);
            this.pbTT21.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbTT21.TabIndex = 0;
            this.pbTT21.TabStop = false;
            this.pbTT21.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbTT21.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbTT21.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbTT21.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbTT11
            // 
            this.pbTT11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbTT11.Location = new System.Drawing.Point(0, 0);
            this.pbTT11.Name = "pbTT11";
            this.pbTT11.Size = new System.Drawing.Size(96, 72);
            this.pbTT11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbTT11.TabIndex = 0;
            this.pbTT11.TabStop = false;
            this.pbTT11.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbTT11.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbTT11.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbTT11.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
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
            this.pnlAyuda.Location = new System.Drawing.Point(508, 39);
            this.pnlAyuda.Name = "pnlAyuda";
            this.pnlAyuda.Size = new System.Drawing.Size(509, 388);
            this.pnlAyuda.TabIndex = 72;
            // 
            // pbRaton3
            // 
            this.pbRaton3.BackColor = System.Drawing.Color.Transparent;
            this.pbRaton3.Image = ((System.Drawing.Image)(resources.GetObject("pbRaton3.Image")));
            this.pbRaton3.Location = new System.Drawing.Point(46, 234);
            this.pbRaton3.Name = "pbRaton3";
            this.pbRaton3.Size = new System.Drawing.Size(24, 40);
            this.pbRaton3.TabIndex = 2;
            this.pbRaton3.TabStop = false;
            // 
            // pbRaton2
            // 
            this.pbRaton2.BackColor = System.Drawing.Color.Transparent;
            this.pbRaton2.Image = ((System.Drawing.Image)(resources.GetObject("pbRaton2.Image")));
            this.pbRaton2.Location = new System.Drawing.Point(46, 171);
            this.pbRaton2.Name = "pbRaton2";
            this.pbRaton2.Size = new System.Drawing.Size(24, 40);
            this.pbRaton2.TabIndex = 2;
            this.pbRaton2.TabStop = false;
            // 
            // pbRaton1
            // 
            this.pbRaton1.BackColor = System.Drawing.Color.Transparent;
            this.pbRaton1.Image = ((System.Drawing.Image)(resources.GetObject("pbRaton1.Image")));
            this.pbRaton1.Location = new System.Drawing.Point(46, 106);
            this.pbRaton1.Name = "pbRaton1";
            this.pbRaton1.Size = new System.Drawing.Size(24, 40);
            this.pbRaton1.TabIndex = 2;
            this.pbRaton1.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.label7.Location = new System.Drawing.Point(116, 258);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(356, 18);
            this.label7.TabIndex = 1;
            this.label7.Text = "Añadir ejercicio a una combinación (Físico Técnicos)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.label6.Location = new System.Drawing.Point(116, 193);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(165, 18);
            this.label6.TabIndex = 1;
            this.label6.Text = "Añadir ejercicio a la lista";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.label5.Location = new System.Drawing.Point(116, 128);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(220, 18);
            this.label5.TabIndex = 1;
            this.label5.Text = "Visualizar ejecución del ejercicio";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(87, 235);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(160, 18);
            this.label4.TabIndex = 0;
            this.label4.Text = "BOTÓN DERECHO:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(87, 170);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(168, 18);
            this.label3.TabIndex = 0;
            this.label3.Text = "BOTÓN IZQUIERDO:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(87, 105);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 18);
            this.label2.TabIndex = 0;
            this.label2.Text = "DOBLE CLIC:";
            // 
            // pnlCatM
            // 
            this.pnlCatM.Controls.Add(this.btnCatMSiguiente);
            this.pnlCatM.Controls.Add(this.btnCatMAnterior);
            this.pnlCatM.Controls.Add(this.lblCatMPag);
            this.pnlCatM.Controls.Add(this.pnlTablaM);
            this.pnlCatM.Controls.Add(this.cbMusculacion);
            this.pnlCatM.Location = new System.Drawing.Point(511, 38);
            this.pnlCatM.Name = "pnlCatM";
            this.pnlCatM.Size = new System.Drawing.Size(505, 389);
            this.pnlCatM.TabIndex = 10;
            // 
            // btnCatMSiguiente
            // 
            this.btnCatMSiguiente.BackColor = System.Drawing.Color.White;
            this.btnCatMSiguiente.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCatMSiguiente.ImageIndex = 4;
            this.btnCatMSiguiente.ImageList = this.ilBarra;
            this.btnCatMSiguiente.Location = new System.Drawing.Point(277, 358);
            this.btnCatMSiguiente.Name = "btnCatMSiguiente";
            this.btnCatMSiguiente.Size = new System.Drawing.Size(25, 25);
            this.btnCatMSiguiente.TabIndex = 7;
            this.btnCatMSiguiente.UseVisualStyleBackColor = false;
            this.btnCatMSiguiente.Click += new System.EventHandler(this.btnCatMSiguiente_Click);
            // 
            // btnCatMAnterior
            // 
            this.btnCatMAnterior.BackColor = System.Drawing.Color.White;
            this.btnCatMAnterior.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCatMAnterior.ImageIndex = 3;
            this.btnCatMAnterior.ImageList = this.ilBarra;
            this.btnCatMAnterior.Location = new System.Drawing.Point(201, 358);
            this.btnCatMAnterior.Name = "btnCatMAnterior";
            this.btnCatMAnterior.Size = new System.Drawing.Size(25, 25);
            this.btnCatMAnterior.TabIndex = 6;
            this.btnCatMAnterior.UseVisualStyleBackColor = false;
            this.btnCatMAnterior.Click += new System.EventHandler(this.btnCatMAnterior_Click);
            // 
            // lblCatMPag
            // 
            this.lblCatMPag.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblCatMPag.Location = new System.Drawing.Point(218, 359);
            this.lblCatMPag.Name = "lblCatMPag";
            this.lblCatMPag.Size = new System.Drawing.Size(70, 23);
            this.lblCatMPag.TabIndex = 8;
            this.lblCatMPag.Text = "1 / 1";
            this.lblCatMPag.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlTablaM
            // 
            this.pnlTablaM.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlTablaM.Controls.Add(this.pbM33);
            this.pnlTablaM.Controls.Add(this.pbM23);
            this.pnlTablaM.Controls.Add(this.pbM13);
            this.pnlTablaM.Controls.Add(this.pbM32);
            this.pnlTablaM.Controls.Add(this.pbM22);
            this.pnlTablaM.Controls.Add(this.pbM12);
            this.pnlTablaM.Controls.Add(this.pbM31);
            this.pnlTablaM.Controls.Add(this.pbM21);
            this.pnlTablaM.Controls.Add(this.pbM11);
            this.pnlTablaM.Location = new System.Drawing.Point(70, 54);
            this.pnlTablaM.Name = "pnlTablaM";
            this.pnlTablaM.Size = new System.Drawing.Size(364, 292);
            this.pnlTablaM.TabIndex = 4;
            // 
            // pbM33
            // 
            this.pbM33.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbM33.Location = new System.Drawing.Point(240, 192);
            this.pbM33.Name = "pbM33";
            this.pbM33.Size = new System.Drawing.Size(120, 96);
            this.pbM33.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbM33.TabIndex = 0;
            this.pbM33.TabStop = false;
            this.pbM33.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbM33.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbM33.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbM33.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbM23
            // 
            this.pbM23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbM23.Location = new System.Drawing.Point(240, 96);
            this.pbM23.Name = "pbM23";
            this.pbM23.Size = new System.Drawing.Size(120, 96);
            this.pbM23.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbM23.TabIndex = 0;
            this.pbM23.TabStop = false;
            this.pbM23.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbM23.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbM23.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbM23.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbM13
            // 
            this.pbM13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbM13.Location = new System.Drawing.Point(240, 0);
            this.pbM13.Name = "pbM13";
            this.pbM13.Size = new System.Drawing.Size(120, 96);
            this.pbM13.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbM13.TabIndex = 0;
            this.pbM13.TabStop = false;
            this.pbM13.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbM13.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbM13.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbM13.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbM32
            // 
            this.pbM32.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbM32.Location = new System.Drawing.Point(120, 192);
            this.pbM32.Name = "pbM32";
            this.pbM32.Size = new System.Drawing.Size(120, 96);
            this.pbM32.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbM32.TabIndex = 0;
            this.pbM32.TabStop = false;
            this.pbM32.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbM32.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbM32.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbM32.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbM22
            // 
            this.pbM22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbM22.Location = new System.Drawing.Point(120, 96);
            this.pbM22.Name = "pbM22";
            this.pbM22.Size = new System.Drawing.Size(120, 96);
            this.pbM22.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbM22.TabIndex = 0;
            this.pbM22.TabStop = false;
            this.pbM22.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbM22.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbM22.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbM22.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbM12
            // 
            this.pbM12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbM12.Location = new System.Drawing.Point(120, 0);
            this.pbM12.Name = "pbM12";
            this.pbM12.Size = new System.Drawing.Size(120, 96);
            this.pbM12.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbM12.TabIndex = 0;
            this.pbM12.TabStop = false;
            this.pbM12.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbM12.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbM12.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbM12.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbM31
            // 
            this.pbM31.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbM31.Location = new System.Drawing.Point(0, 192);
            this.pbM31.Name = "pbM31";
            this.pbM31.Size = new System.Drawing.Size(120, 96);
            this.pbM31.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbM31.TabIndex = 0;
            this.pbM31.TabStop = false;
            this.pbM31.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbM31.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbM31.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbM31.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbM21
            // 
            this.pbM21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbM21.Location = new System.Drawing.Point(0, 96);
            this.pbM21.Name = "pbM21";
            this.pbM21.Size = new System.Drawing.Size(120, 96);
            this.pbM21.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbM21.TabIndex = 0;
            this.pbM21.TabStop = false;
            this.pbM21.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbM21.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbM21.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbM21.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbM11
            // 
            this.pbM11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbM11.Location = new System.Drawing.Point(0, 0);
            this.pbM11.Name = "pbM11";
            this.pbM11.Size = new System.Drawing.Size(120, 96);
            this.pbM11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbM11.TabIndex = 0;
            this.pbM11.TabStop = false;
            this.pbM11.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbM11.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbM11.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbM11.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // cbMusculacion
            // 
            this.cbMusculacion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMusculacion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.cbMusculacion.FormattingEnabled = true;
            this.cbMusculacion.Location = new System.Drawing.Point(58, 14);
            this.cbMusculacion.Name = "cbMusculacion";
            this.cbMusculacion.Size = new System.Drawing.Size(388, 24);
            this.cbMusculacion.TabIndex = 3;
            this.cbMusculacion.SelectedIndexChanged += new System.EventHandler(this.cbMusculacion_SelectedIndexChanged);
            // 
            // pnlCatC
            // 
            this.pnlCatC.Controls.Add(this.btnCatCSiguiente);
            this.pnlCatC.Controls.Add(this.btnCatCAnterior);
            this.pnlCatC.Controls.Add(this.lblCatCPag);
            this.pnlCatC.Controls.Add(this.pnlTablaC);
            this.pnlCatC.Location = new System.Drawing.Point(511, 39);
            this.pnlCatC.Name = "pnlCatC";
            this.pnlCatC.Size = new System.Drawing.Size(505, 388);
            this.pnlCatC.TabIndex = 12;
            // 
            // btnCatCSiguiente
            // 
            this.btnCatCSiguiente.BackColor = System.Drawing.Color.White;
            this.btnCatCSiguiente.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCatCSiguiente.ImageIndex = 4;
            this.btnCatCSiguiente.ImageList = this.ilBarra;
            this.btnCatCSiguiente.Location = new System.Drawing.Point(280, 293);
            this.btnCatCSiguiente.Name = "btnCatCSiguiente";
            this.btnCatCSiguiente.Size = new System.Drawing.Size(25, 25);
            this.btnCatCSiguiente.TabIndex = 10;
            this.btnCatCSiguiente.UseVisualStyleBackColor = false;
            this.btnCatCSiguiente.Click += new System.EventHandler(this.btnCatCSiguiente_Click);
            // 
            // btnCatCAnterior
            // 
            this.btnCatCAnterior.BackColor = System.Drawing.Color.White;
            this.btnCatCAnterior.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCatCAnterior.ImageIndex = 3;
            this.btnCatCAnterior.ImageList = this.ilBarra;
            this.btnCatCAnterior.Location = new System.Drawing.Point(204, 293);
            this.btnCatCAnterior.Name = "btnCatCAnterior";
            this.btnCatCAnterior.Size = new System.Drawing.Size(25, 25);
            this.btnCatCAnterior.TabIndex = 9;
            this.btnCatCAnterior.UseVisualStyleBackColor = false;
            this.btnCatCAnterior.Click += new System.EventHandler(this.btnCatCAnterior_Click);
            // 
            // lblCatCPag
            // 
            this.lblCatCPag.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblCatCPag.Location = new System.Drawing.Point(221, 294);
            this.lblCatCPag.Name = "lblCatCPag";
            this.lblCatCPag.Size = new System.Drawing.Size(70, 23);
            this.lblCatCPag.TabIndex = 11;
            this.lblCatCPag.Text = "1 / 1";
            this.lblCatCPag.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlTablaC
            // 
            this.pnlTablaC.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlTablaC.Controls.Add(this.pbC22);
            this.pnlTablaC.Controls.Add(this.pbC12);
            this.pnlTablaC.Controls.Add(this.pbC21);
            this.pnlTablaC.Controls.Add(this.pbC11);
            this.pnlTablaC.Location = new System.Drawing.Point(132, 78);
            this.pnlTablaC.Name = "pnlTablaC";
            this.pnlTablaC.Size = new System.Drawing.Size(244, 196);
            this.pnlTablaC.TabIndex = 5;
            // 
            // pbC22
            // 
            this.pbC22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbC22.Location = new System.Drawing.Point(120, 96);
            this.pbC22.Name = "pbC22";
            this.pbC22.Size = new System.Drawing.Size(120, 96);
            this.pbC22.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbC22.TabIndex = 0;
            this.pbC22.TabStop = false;
            this.pbC22.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbC22.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbC22.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbC22.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbC12
            // 
            this.pbC12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbC12.Location = new System.Drawing.Point(120, 0);
            this.pbC12.Name = "pbC12";
            this.pbC12.Size = new System.Drawing.Size(120, 96);
            this.pbC12.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbC12.TabIndex = 0;
            this.pbC12.TabStop = false;
            this.pbC12.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbC12.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbC12.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbC12.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbC21
            // 
            this.pbC21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbC21.Location = new System.Drawing.Point(0, 96);
            this.pbC21.Name = "pbC21";
            this.pbC21.Size = new System.Drawing.Size(120, 96);
            this.pbC21.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbC21.TabIndex = 0;
            this.pbC21.TabStop = false;
            this.pbC21.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbC21.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbC21.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbC21.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbC11
            // 
            this.pbC11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbC11.Location = new System.Drawing.Point(0, 0);
            this.pbC11.Name = "pbC11";
            this.pbC11.Size = new System.Drawing.Size(120, 96);
            this.pbC11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbC11.TabIndex = 0;
            this.pbC11.TabStop = false;
            this.pbC11.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbC11.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbC11.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbC11.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pnlCatP
            // 
            this.pnlCatP.Controls.Add(this.btnCatPSiguiente);
            this.pnlCatP.Controls.Add(this.btnCatPAnterior);
            this.pnlCatP.Controls.Add(this.lblCatPPag);
            this.pnlCatP.Controls.Add(this.pnlTablaP);
            this.pnlCatP.Controls.Add(this.cbPliometricos);
            this.pnlCatP.Location = new System.Drawing.Point(511, 40);
            this.pnlCatP.Name = "pnlCatP";
            this.pnlCatP.Size = new System.Drawing.Size(505, 387);
            this.pnlCatP.TabIndex = 11;
            // 
            // btnCatPSiguiente
            // 
            this.btnCatPSiguiente.BackColor = System.Drawing.Color.White;
            this.btnCatPSiguiente.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCatPSiguiente.ImageIndex = 4;
            this.btnCatPSiguiente.ImageList = this.ilBarra;
            this.btnCatPSiguiente.Location = new System.Drawing.Point(277, 356);
            this.btnCatPSiguiente.Name = "btnCatPSiguiente";
            this.btnCatPSiguiente.Size = new System.Drawing.Size(25, 25);
            this.btnCatPSiguiente.TabIndex = 7;
            this.btnCatPSiguiente.UseVisualStyleBackColor = false;
            this.btnCatPSiguiente.Click += new System.EventHandler(this.btnCatPSiguiente_Click);
            // 
            // btnCatPAnterior
            // 
            this.btnCatPAnterior.BackColor = System.Drawing.Color.White;
            this.btnCatPAnterior.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCatPAnterior.ImageIndex = 3;
            this.btnCatPAnterior.ImageList = this.ilBarra;
            this.btnCatPAnterior.Location = new System.Drawing.Point(201, 356);
            this.btnCatPAnterior.Name = "btnCatPAnterior";
            this.btnCatPAnterior.Size = new System.Drawing.Size(25, 25);
            this.btnCatPAnterior.TabIndex = 6;
            this.btnCatPAnterior.UseVisualStyleBackColor = false;
            this.btnCatPAnterior.Click += new System.EventHandler(this.btnCatPAnterior_Click);
            // 
            // lblCatPPag
            // 
            this.lblCatPPag.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblCatPPag.Location = new System.Drawing.Point(218, 357);
            this.lblCatPPag.Name = "lblCatPPag";
            this.lblCatPPag.Size = new System.Drawing.Size(70, 23);
            this.lblCatPPag.TabIndex = 8;
            this.lblCatPPag.Text = "1 / 1";
            this.lblCatPPag.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlTablaP
            // 
            this.pnlTablaP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlTablaP.Controls.Add(this.pbP33);
            this.pnlTablaP.Controls.Add(this.pbP23);
            this.pnlTablaP.Controls.Add(this.pbP13);
            this.pnlTablaP.Controls.Add(this.pbP32);
            this.pnlTablaP.Controls.Add(this.pbP22);
            this.pnlTablaP.Controls.Add(this.pbP12);
            this.pnlTablaP.Controls.Add(this.pbP31);
            this.pnlTablaP.Controls.Add(this.pbP21);
            this.pnlTablaP.Controls.Add(this.pbP11);
            this.pnlTablaP.Location = new System.Drawing.Point(70, 52);
            this.pnlTablaP.Name = "pnlTablaP";
            this.pnlTablaP.Size = new System.Drawing.Size(364, 292);
            this.pnlTablaP.TabIndex = 4;
            // 
            // pbP33
            // 
            this.pbP33.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbP33.Location = new System.Drawing.Point(240, 192);
            this.pbP33.Name = "pbP33";
            this.pbP33.Size = new System.Drawing.Size(120, 96);
            this.pbP33.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbP33.TabIndex = 0;
            this.pbP33.TabStop = false;
            this.pbP33.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbP33.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbP33.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbP33.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbP23
            // 
            this.pbP23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbP23.Location = new System.Drawing.Point(240, 96);
            this.pbP23.Name = "pbP23";
            this.pbP23.Size = new System.Drawing.Size(120, 96);
            this.pbP23.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbP23.TabIndex = 0;
            this.pbP23.TabStop = false;
            this.pbP23.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbP23.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbP23.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbP23.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbP13
            // 
            this.pbP13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbP13.Location = new System.Drawing.Point(240, 0);
            this.pbP13.Name = "pbP13";
            this.pbP13.Size = new System.Drawing.Size(120, 96);
            this.pbP13.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbP13.TabIndex = 0;
            this.pbP13.TabStop = false;
            this.pbP13.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbP13.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbP13.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbP13.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbP32
            // 
            this.pbP32.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbP32.Location = new System.Drawing.Point(120, 192);
            this.pbP32.Name = "pbP32";
            this.pbP32.Size = new System.Drawing.Size(120, 96);
            this.pbP32.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbP32.TabIndex = 0;
            this.pbP32.TabStop = false;
            this.pbP32.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbP32.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbP32.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbP32.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbP22
            // 
            this.pbP22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbP22.Location = new System.Drawing.Point(120, 96);
            this.pbP22.Name = "pbP22";
            this.pbP22.Size = new System.Drawing.Size(120, 96);
            this.pbP22.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbP22.TabIndex = 0;
            this.pbP22.TabStop = false;
            this.pbP22.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbP22.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbP22.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbP22.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbP12
            // 
            this.pbP12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbP12.Location = new System.Drawing.Point(120, 0);
            this.pbP12.Name = "pbP12";
            this.pbP12.Size = new System.Drawing.Size(120, 96);
            this.pbP12.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbP12.TabIndex = 0;
            this.pbP12.TabStop = false;
            this.pbP12.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbP12.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbP12.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbP12.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbP31
            // 
            this.pbP31.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbP31.Location = new System.Drawing.Point(0, 192);
            this.pbP31.Name = "pbP31";
            this.pbP31.Size = new System.Drawing.Size(120, 96);
            this.pbP31.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbP31.TabIndex = 0;
            this.pbP31.TabStop = false;
            this.pbP31.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbP31.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbP31.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbP31.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbP21
            // 
            this.pbP21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbP21.Location = new System.Drawing.Point(0, 96);
            this.pbP21.Name = "pbP21";
            this.pbP21.Size = new System.Drawing.Size(120, 96);
            this.pbP21.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbP21.TabIndex = 0;
            this.pbP21.TabStop = false;
            this.pbP21.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbP21.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbP21.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbP21.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // pbP11
            // 
            this.pbP11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbP11.Location = new System.Drawing.Point(0, 0);
            this.pbP11.Name = "pbP11";
            this.pbP11.Size = new System.Drawing.Size(120, 96);
            this.pbP11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbP11.TabIndex = 0;
            this.pbP11.TabStop = false;
            this.pbP11.DoubleClick += new System.EventHandler(this.pbTT11_DoubleClick);
            this.pbP11.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbTT11_MouseClick);
            this.pbP11.MouseEnter += new System.EventHandler(this.pbTT11_MouseEnter);
            this.pbP11.MouseLeave += new System.EventHandler(this.pbTT11_MouseLeave);
            // 
            // cbPliometricos
            // 
            this.cbPliometricos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPliometricos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.cbPliometricos.FormattingEnabled = true;
            this.cbPliometricos.Location = new System.Drawing.Point(58, 12);
            this.cbPliometricos.Name = "cbPliometricos";
            this.cbPliometricos.Size = new System.Drawing.Size(388, 24);
            this.cbPliometricos.TabIndex = 3;
            this.cbPliometricos.SelectedIndexChanged += new System.EventHandler(this.cbPliometricos_SelectedIndexChanged);
            // 
            // pnlCombo
            // 
            this.pnlCombo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlCombo.Controls.Add(this.pnlComboCont);
            this.pnlCombo.Controls.Add(this.btnComboQuitar);
            this.pnlCombo.Controls.Add(this.btnComboAbajo);
            this.pnlCombo.Controls.Add(this.btnComboArriba);
            this.pnlCombo.Controls.Add(this.lblCombo);
            this.pnlCombo.Controls.Add(this.btnComboCancelar);
            this.pnlCombo.Controls.Add(this.btnComboGuardar);
            this.pnlCombo.Location = new System.Drawing.Point(-2, -4);
            this.pnlCombo.Name = "pnlCombo";
            this.pnlCombo.Size = new System.Drawing.Size(504, 488);
            this.pnlCombo.TabIndex = 9;
            // 
            // pnlComboCont
            // 
            this.pnlComboCont.AutoScroll = true;
            this.pnlComboCont.AutoScrollMinSize = new System.Drawing.Size(1, 1);
            this.pnlComboCont.BackColor = System.Drawing.Color.Transparent;
            this.pnlComboCont.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlComboCont.Controls.Add(this.pnlComboLista);
            this.pnlComboCont.Location = new System.Drawing.Point(31, 63);
            this.pnlComboCont.Name = "pnlComboCont";
            this.pnlComboCont.Size = new System.Drawing.Size(440, 320);
            this.pnlComboCont.TabIndex = 11;
            // 
            // pnlComboLista
            // 
            this.pnlComboLista.BackColor = System.Drawing.Color.Linen;
            this.pnlComboLista.Location = new System.Drawing.Point(-1, -1);
            this.pnlComboLista.Name = "pnlComboLista";
            this.pnlComboLista.Size = new System.Drawing.Size(422, 320);
            this.pnlComboLista.TabIndex = 0;
            this.pnlComboLista.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlComboLista_Paint);
            this.pnlComboLista.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlComboLista_MouseClick);
            // 
            // btnComboQuitar
            // 
            this.btnComboQuitar.BackColor = System.Drawing.Color.White;
            this.btnComboQuitar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnComboQuitar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnComboQuitar.ImageIndex = 2;
            this.btnComboQuitar.ImageList = this.ilBarra;
            this.btnComboQuitar.Location = new System.Drawing.Point(276, 398);
            this.btnComboQuitar.Name = "btnComboQuitar";
            this.btnComboQuitar.Size = new System.Drawing.Size(34, 29);
            this.btnComboQuitar.TabIndex = 10;
            this.btnComboQuitar.UseVisualStyleBackColor = false;
            this.btnComboQuitar.Click += new System.EventHandler(this.btnComboQuitar_Click);
            // 
            // btnComboAbajo
            // 
            this.btnComboAbajo.BackColor = System.Drawing.Color.White;
            this.btnComboAbajo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnComboAbajo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnComboAbajo.ImageIndex = 1;
            this.btnComboAbajo.ImageList = this.ilBarra;
            this.btnComboAbajo.Location = new System.Drawing.Point(236, 398);
            this.btnComboAbajo.Name = "btnComboAbajo";
            this.btnComboAbajo.Size = new System.Drawing.Size(34, 29);
            this.btnComboAbajo.TabIndex = 9;
            this.btnComboAbajo.UseVisualStyleBackColor = false;
            this.btnComboAbajo.Click += new System.EventHandler(this.btnComboAbajo_Click);
            // 
            // btnComboArriba
            // 
            this.btnComboArriba.BackColor = System.Drawing.Color.White;
            this.btnComboArriba.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnComboArriba.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnComboArriba.ImageIndex = 0;
            this.btnComboArriba.ImageList = this.ilBarra;
            this.btnComboArriba.Location = new System.Drawing.Point(196, 398);
            this.btnComboArriba.Name = "btnComboArriba";
            this.btnComboArriba.Size = new System.Drawing.Size(34, 29);
            this.btnComboArriba.TabIndex = 8;
            this.btnComboArriba.UseVisualStyleBackColor = false;
            this.btnComboArriba.Click += new System.EventHandler(this.btnComboArriba_Click);
            // 
            // lblCombo
            // 
            this.lblCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lblCombo.ForeColor = System.Drawing.Color.Red;
            this.lblCombo.Location = new System.Drawing.Point(71, 31);
            this.lblCombo.Name = "lblCombo";
            this.lblCombo.Size = new System.Drawing.Size(358, 25);
            this.lblCombo.TabIndex = 6;
            this.lblCombo.Text = "Combinación";
            this.lblCombo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnComboCancelar
            // 
            this.btnComboCancelar.BackColor = System.Drawing.Color.Linen;
            this.btnComboCancelar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnComboCancelar.Location = new System.Drawing.Point(253, 442);
            this.btnComboCancelar.Name = "btnComboCancelar";
            this.btnComboCancelar.Size = new System.Drawing.Size(150, 29);
            this.btnComboCancelar.TabIndex = 7;
            this.btnComboCancelar.Text = "Volver";
            this.btnComboCancelar.UseVisualStyleBackColor = false;
            this.btnComboCancelar.Click += new System.EventHandler(this.btnComboCancelar_Click);
            // 
            // btnComboGuardar
            // 
            this.btnComboGuardar.BackColor = System.Drawing.Color.Linen;
            this.btnComboGuardar.Enabled = false;
            this.btnComboGuardar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnComboGuardar.Location = new System.Drawing.Point(98, 442);
            this.btnComboGuardar.Name = "btnComboGuardar";
            this.btnComboGuardar.Size = new System.Drawing.Size(150, 29);
            this.btnComboGuardar.TabIndex = 7;
            this.btnComboGuardar.Text = "Guardar combinación";
            this.btnComboGuardar.UseVisualStyleBackColor = false;
            this.btnComboGuardar.Click += new System.EventHandler(this.btnComboGuardar_Click);
            // 
            // btnCatM
            // 
            this.btnCatM.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnCatM.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCatM.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.btnCatM.Location = new System.Drawing.Point(768, 9);
            this.btnCatM.Name = "btnCatM";
            this.btnCatM.Size = new System.Drawing.Size(121, 27);
            this.btnCatM.TabIndex = 3;
            this.btnCatM.Text = "Musculación";
            this.btnCatM.UseVisualStyleBackColor = false;
            this.btnCatM.Click += new System.EventHandler(this.btnCatM_Click);
            this.btnCatM.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnCatTT_KeyDown);
            // 
            // btnCatC
            // 
            this.btnCatC.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnCatC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCatC.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.btnCatC.Location = new System.Drawing.Point(894, 9);
            this.btnCatC.Name = "btnCatC";
            this.btnCatC.Size = new System.Drawing.Size(121, 27);
            this.btnCatC.TabIndex = 4;
            this.btnCatC.Text = "Carrera";
            this.btnCatC.UseVisualStyleBackColor = false;
            this.btnCatC.Click += new System.EventHandler(this.btnCatC_Click);
            this.btnCatC.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnCatTT_KeyDown);
            // 
            // pnlSesion
            // 
            this.pnlSesion.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlSesion.Controls.Add(this.lblTipoMaterialSel);
            this.pnlSesion.Controls.Add(this.cbTipoMaterialSel);
            this.pnlSesion.Controls.Add(this.cbCargasSeleccion);
            this.pnlSesion.Controls.Add(this.btnCargas);
            this.pnlSesion.Controls.Add(this.btnSesionEditarCombo);
            this.pnlSesion.Controls.Add(this.pnlEjerciciosCont);
            this.pnlSesion.Controls.Add(this.btnSesionQuitar);
            this.pnlSesion.Controls.Add(this.btnSesionAbajo);
            this.pnlSesion.Controls.Add(this.btnSesionArriba);
            this.pnlSesion.Controls.Add(this.label11);
            this.pnlSesion.Location = new System.Drawing.Point(-2, -4);
            this.pnlSesion.Name = "pnlSesion";
            this.pnlSesion.Size = new System.Drawing.Size(504, 488);
            this.pnlSesion.TabIndex = 8;
            // 
            // lblTipoMaterialSel
            // 
            this.lblTipoMaterialSel.AutoSize = true;
            this.lblTipoMaterialSel.Location = new System.Drawing.Point(377, 440);
            this.lblTipoMaterialSel.Name = "lblTipoMaterialSel";
            this.lblTipoMaterialSel.Size = new System.Drawing.Size(47, 13);
            this.lblTipoMaterialSel.TabIndex = 18;
            this.lblTipoMaterialSel.Text = "Material:";
            this.lblTipoMaterialSel.Visible = false;
            // 
            // cbTipoMaterialSel
            // 
            this.cbTipoMaterialSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTipoMaterialSel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cbTipoMaterialSel.FormattingEnabled = true;
            this.cbTipoMaterialSel.Items.AddRange(new object[] {
            "Peto",
            "Pao",
            "Mit",
            "Manopla",
            "Saco",
            "Gomas",
            "Sin material"});
            this.cbTipoMaterialSel.Location = new System.Drawing.Point(345, 456);
            this.cbTipoMaterialSel.Name = "cbTipoMaterialSel";
            this.cbTipoMaterialSel.Size = new System.Drawing.Size(113, 21);
            this.cbTipoMaterialSel.TabIndex = 6;
            this.cbTipoMaterialSel.Visible = false;
            this.cbTipoMaterialSel.SelectedIndexChanged += new System.EventHandler(this.cbTipoMaterialSel_SelectedIndexChanged);
            // 
            // cbCargasSeleccion
            // 
            this.cbCargasSeleccion.AutoSize = true;
            this.cbCargasSeleccion.Location = new System.Drawing.Point(449, 11);
            this.cbCargasSeleccion.Name = "cbCargasSeleccion";
            this.cbCargasSeleccion.Size = new System.Drawing.Size(15, 14);
            this.cbCargasSeleccion.TabIndex = 8;
            this.cbCargasSeleccion.TabStop = false;
            this.cbCargasSeleccion.UseVisualStyleBackColor = true;
            this.cbCargasSeleccion.CheckedChanged += new System.EventHandler(this.cbCargasSeleccion_CheckedChanged);
            // 
            // btnCargas
            // 
            this.btnCargas.Enabled = false;
            this.btnCargas.Location = new System.Drawing.Point(IMAGEN_Y, 434);
            this.btnCargas.Name = "btnCargas";
            this.btnCargas.Size = new System.Drawing.Size(113, 24);
            this.btnCargas.TabIndex = 1;
            this.btnCargas.Text = "Cargas...";
            this.btnCargas.UseVisualStyleBackColor = true;
            this.btnCargas.Click += new System.EventHandler(this.btnCargas_Click);
            // 
            // btnSesionEditarCombo
            // 
            this.btnSesionEditarCombo.Enabled = false;
            this.btnSesionEditarCombo.Location = new System.Drawing.Point(IMAGEN_Y, 457);
            this.btnSesionEditarCombo.Name = "btnSesionEditarCombo";
            this.btnSesionEditarCombo.Size = new System.Drawing.Size(113, 24);
            this.btnSesionEditarCombo.TabIndex = 2;
            this.btnSesionEditarCombo.Text = "Ver combinación...";
            this.btnSesionEditarCombo.UseVisualStyleBackColor = true;
            this.btnSesionEditarCombo.Click += new System.EventHandler(this.btnSesionEditarCombo_Click);
            // 
            // pnlEjerciciosCont
            // 
            this.pnlEjerciciosCont.AutoScroll = true;
            this.pnlEjerciciosCont.AutoScrollMinSize = new System.Drawing.Size(1, 1);
            this.pnlEjerciciosCont.BackColor = System.Drawing.Color.Transparent;
            this.pnlEjerciciosCont.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlEjerciciosCont.Controls.Add(this.pnlEjercicios);
            this.pnlEjerciciosCont.Location = new System.Drawing.Point(12, 31);
            this.pnlEjerciciosCont.Name = "pnlEjerciciosCont";
            this.pnlEjerciciosCont.Size = new System.Drawing.Size(473, 400);
            this.pnlEjerciciosCont.TabIndex = 6;
            // 
            // pnlEjercicios
            // 
            this.pnlEjercicios.BackColor = System.Drawing.Color.White;
            this.pnlEjercicios.Location = new System.Drawing.Point(-1, -1);
            this.pnlEjercicios.Name = "pnlEjercicios";
            this.pnlEjercicios.Size = new System.Drawing.Size(455, 400);
            this.pnlEjercicios.TabIndex = 0;
            this.pnlEjercicios.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlEjercicios_Paint);
            this.pnlEjercicios.DoubleClick += new System.EventHandler(this.pnlEjercicios_DoubleClick);
            this.pnlEjercicios.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlEjercicios_MouseClick);
            this.pnlEjercicios.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlEjercicios_MouseMove);
            // 
            // btnSesionQuitar
            // 
            this.btnSesionQuitar.BackColor = System.Drawing.Color.White;
            this.btnSesionQuitar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSesionQuitar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSesionQuitar.ImageIndex = 2;
            this.btnSesionQuitar.ImageList = this.ilBarra;
            this.btnSesionQuitar.Location = new System.Drawing.Point(274, 444);
            this.btnSesionQuitar.Name = "btnSesionQuitar";
            this.btnSesionQuitar.Size = new System.Drawing.Size(34, 29);
            this.btnSesionQuitar.TabIndex = 5;
            this.btnSesionQuitar.UseVisualStyleBackColor = false;
            this.btnSesionQuitar.Click += new System.EventHandler(this.btnQuitar_Click);
            // 
            // btnSesionAbajo
            // 
            this.btnSesionAbajo.BackColor = System.Drawing.Color.White;
            this.btnSesionAbajo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSesionAbajo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSesionAbajo.ImageIndex = 1;
            this.btnSesionAbajo.ImageList = this.ilBarra;
            this.btnSesionAbajo.Location = new System.Drawing.Point(234, 444);
            this.btnSesionAbajo.Name = "btnSesionAbajo";
            this.btnSesionAbajo.Size = new System.Drawing.Size(34, 29);
            this.btnSesionAbajo.TabIndex = 4;
            this.btnSesionAbajo.UseVisualStyleBackColor = false;
            this.btnSesionAbajo.Click += new System.EventHandler(this.btnAbajo_Click);
            // 
            // btnSesionArriba
            // 
            this.btnSesionArriba.BackColor = System.Drawing.Color.White;
            this.btnSesionArriba.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSesionArriba.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSesionArriba.ImageIndex = 0;
            this.btnSesionArriba.ImageList = this.ilBarra;
            this.btnSesionArriba.Location = new System.Drawing.Point(194, 444);
            this.btnSesionArriba.Name = "btnSesionArriba";
            this.btnSesionArriba.Size = new System.Drawing.Size(34, 29);
            this.btnSesionArriba.TabIndex = 3;
            this.btnSesionArriba.UseVisualStyleBackColor = false;
            this.btnSesionArriba.Click += new System.EventHandler(this.btnArriba_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.label11.Location = new System.Drawing.Point(196, 6);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(86, 20);
            this.label11.TabIndex = 3;
            this.label11.Text = "Ejercicios";
            // 
            // btnConfigurar
            // 
            this.btnConfigurar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btnConfigurar.Location = new System.Drawing.Point(688, 498);
            this.btnConfigurar.Name = "btnConfigurar";
            this.btnConfigurar.Size = new System.Drawing.Size(144, 28);
            this.btnConfigurar.TabIndex = 31;
            this.btnConfigurar.Text = "Asignar nuevas cargas";
            this.btnConfigurar.UseVisualStyleBackColor = true;
            this.btnConfigurar.Click += new System.EventHandler(this.btnAsignar_Click);
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btnOK.Location = new System.Drawing.Point(839, 498);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(144, 28);
            this.btnOK.TabIndex = 32;
            this.btnOK.Text = "Confirmar ejercicios";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ilLista
            // 
            this.ilLista.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilLista.ImageStream")));
            this.ilLista.TransparentColor = System.Drawing.Color.Transparent;
            this.ilLista.Images.SetKeyName(0, "check.png");
            // 
            // btnImportar
            // 
            this.btnImportar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btnImportar.ForeColor = System.Drawing.Color.Brown;
            this.btnImportar.Location = new System.Drawing.Point(121, 498);
            this.btnImportar.Name = "btnImportar";
            this.btnImportar.Size = new System.Drawing.Size(240, 28);
            this.btnImportar.TabIndex = 29;
            this.btnImportar.TabStop = false;
            this.btnImportar.Text = "Importar lista de ejercicios de otro día";
            this.btnImportar.UseVisualStyleBackColor = true;
            this.btnImportar.Click += new System.EventHandler(this.btnImportar_Click);
            // 
            // ilTabla
            // 
            this.ilTabla.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilTabla.ImageStream")));
            this.ilTabla.TransparentColor = System.Drawing.Color.Transparent;
            this.ilTabla.Images.SetKeyName(0, "EMP.jpg");
            this.ilTabla.Images.SetKeyName(1, "ERR.jpg");
            // 
            // lblSesiones
            // 
            this.lblSesiones.AutoSize = true;
            this.lblSesiones.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lblSesiones.Location = new System.Drawing.Point(6, 12);
            this.lblSesiones.Name = "lblSesiones";
            this.lblSesiones.Size = new System.Drawing.Size(189, 18);
            this.lblSesiones.TabIndex = 13;
            this.lblSesiones.Text = "Sesiones de trabajo del día:";
            // 
            // nudSesionesDia
            // 
            this.nudSesionesDia.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.nudSesionesDia.Location = new System.Drawing.Point(201, 7);
            this.nudSesionesDia.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudSesionesDia.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSesionesDia.Name = "nudSesionesDia";
            this.nudSesionesDia.Size = new System.Drawing.Size(39, 29);
            this.nudSesionesDia.TabIndex = 14;
            this.nudSesionesDia.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSesionesDia.ValueChanged += new System.EventHandler(this.nudSesionesDia_ValueChanged);
            // 
            // pnlSesiones
            // 
            this.pnlSesiones.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlSesiones.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSesiones.Controls.Add(this.nudSesionesDia);
            this.pnlSesiones.Controls.Add(this.lblSesiones);
            this.pnlSesiones.Location = new System.Drawing.Point(508, 438);
            this.pnlSesiones.Name = "pnlSesiones";
            this.pnlSesiones.Size = new System.Drawing.Size(251, 45);
            this.pnlSesiones.TabIndex = 15;
            // 
            // pnlMaterial
            // 
            this.pnlMaterial.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlMaterial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMaterial.Controls.Add(this.cbTipoMaterial);
            this.pnlMaterial.Controls.Add(this.label1);
            this.pnlMaterial.Location = new System.Drawing.Point(797, 438);
            this.pnlMaterial.Name = "pnlMaterial";
            this.pnlMaterial.Size = new System.Drawing.Size(212, 45);
            this.pnlMaterial.TabIndex = 16;
            // 
            // cbTipoMaterial
            // 
            this.cbTipoMaterial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTipoMaterial.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.cbTipoMaterial.FormattingEnabled = true;
            this.cbTipoMaterial.Items.AddRange(new object[] {
            "Peto",
            "Pao",
            "Mit",
            "Manopla",
            "Saco",
            "Gomas",
            "Sin material"});
            this.cbTipoMaterial.Location = new System.Drawing.Point(78, 8);
            this.cbTipoMaterial.Name = "cbTipoMaterial";
            this.cbTipoMaterial.Size = new System.Drawing.Size(124, 28);
            this.cbTipoMaterial.TabIndex = 17;
            this.cbTipoMaterial.SelectedIndexChanged += new System.EventHandler(this.cbTipoMaterial_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.label1.Location = new System.Drawing.Point(8, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(IMAGEN_X, 18);
            this.label1.TabIndex = 13;
            this.label1.Text = "Material:";
            // 
            // pbAyuda
            // 
            this.pbAyuda.BackColor = System.Drawing.Color.Transparent;
            this.pbAyuda.Image = ((System.Drawing.Image)(resources.GetObject("pbAyuda.Image")));
            this.pbAyuda.Location = new System.Drawing.Point(762, 444);
            this.pbAyuda.Name = "pbAyuda";
            this.pbAyuda.Size = new System.Drawing.Size(32, 32);
            this.pbAyuda.TabIndex = 71;
            this.pbAyuda.TabStop = false;
            this.pbAyuda.MouseEnter += new System.EventHandler(this.pbAyuda_MouseEnter);
            this.pbAyuda.MouseLeave += new System.EventHandler(this.pbAyuda_MouseLeave);
            // 
            // fSesion
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1018, 532);
            this.Controls.Add(this.pbAyuda);
            this.Controls.Add(this.pnlMaterial);
            this.Controls.Add(this.pnlSesiones);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnImportar);
            this.Controls.Add(this.btnConfigurar);
            this.Controls.Add(this.btnVolver);
            this.Controls.Add(this.btnCatC);
            this.Controls.Add(this.btnCatTT);
            this.Controls.Add(this.btnCatM);
            this.Controls.Add(this.btnCatP);
            this.Controls.Add(this.pnlSesion);
            this.Controls.Add(this.pnlCombo);
            this.Controls.Add(this.pnlAyuda);
            this.Controls.Add(this.pnlCatTT);
            this.Controls.Add(this.pnlCatP);
            this.Controls.Add(this.pnlCatC);
            this.Controls.Add(this.pnlCatM);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fSesion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Selección de ejercicios";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fSesion_FormClosed);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.fSesion_Paint);
            this.pnlCatTT.ResumeLayout(false);
            this.pnlTablaTT.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbTT44)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT34)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT43)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT42)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT41)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTT11)).EndInit();
            this.pnlAyuda.ResumeLayout(false);
            this.pnlAyuda.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbRaton3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRaton2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRaton1)).EndInit();
            this.pnlCatM.ResumeLayout(false);
            this.pnlTablaM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbM33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbM23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbM13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbM32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbM22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbM12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbM31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbM21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbM11)).EndInit();
            this.pnlCatC.ResumeLayout(false);
            this.pnlTablaC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbC22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbC12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbC21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbC11)).EndInit();
            this.pnlCatP.ResumeLayout(false);
            this.pnlTablaP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbP33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbP23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbP13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbP32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbP22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbP12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbP31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbP21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbP11)).EndInit();
            this.pnlCombo.ResumeLayout(false);
            this.pnlComboCont.ResumeLayout(false);
            this.pnlSesion.ResumeLayout(false);
            this.pnlSesion.PerformLayout();
            this.pnlEjerciciosCont.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudSesionesDia)).EndInit();
            this.pnlSesiones.ResumeLayout(false);
            this.pnlSesiones.PerformLayout();
            this.pnlMaterial.ResumeLayout(false);
            this.pnlMaterial.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAyuda)).EndInit();
            this.ResumeLayout(false);
		}		
	}
}
