using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using System.Data.OleDb;

namespace MiveVio
{
    /// <summary>
    /// Impresión del resultado físico
    /// </summary>
    class rResultadoFisico
    {
        /// <summary>
        /// IDPlan 
        /// </summary>
        private int iIDPlan;

        /// <summary>
        /// Objetivo
        /// </summary>
        private string sObjetivo;

        /// <summary>
        /// Fecha del objetivo
        /// </summary>
        private string sFechaObjetivo;

        /// <summary>
        /// Documento de impresión
        /// </summary>
        private PrintDocument pdImpresion;

        /// <summary>
        /// Índice del competidor actual
        /// </summary>
        private int iCompetidor;

        /// <summary>
        /// ID del competidor actual
        /// </summary>
        private string sIDCompetidor;

        /// <summary>
        /// Número de competidores
        /// </summary>
        private int iNumCompetidores = 0;

        /// <summary>
        /// Resultados
        /// </summary>
        private string[] sResultado;

        /// <summary>
        /// Altura del ejercicio
        /// </summary>
        const int ALTURA_EJERCICIO = 80;

        /// <summary>
        /// Anchura de la fecha
        /// </summary>
        const int ANCHURA_FECHA = 113;

        /// <summary>
        /// Número máximo de ejercicios
        /// </summary>
        const int MAX_EJERCICIOS = 5;

        /// <summary>
        /// Número máximo de fechas
        /// </summary>
        const int MAX_FECHAS = 3;

        /// <summary>
        /// Fuente para el texto de los ejercicios
        /// </summary>
        private Font fEjercicios;

        /// <summary>
        /// Fuente para el texto del día
        /// </summary>
        private Font fDia;

        /// <summary>
        /// Fuente para el texto de los títulos
        /// </summary>
        private Font fTitulo;

        /// <summary>
        /// Fuente para el texto normal
        /// </summary>
        private Font fTexto;

        /// <summary>
        /// Fuente para el texto en negrita
        /// </summary>
        private Font fTextoNegrita;

        /// <summary>
        /// Fuente para la cabecera de la tabla
        /// </summary>
        private Font fCabecera;

        /// <summary>
        /// Fuente para celdas de tabla
        /// </summary>
        private Font fTabla;

        /// <summary>
        /// Fuente para celdas de tabla en negrita
        /// </summary>
        private Font fTablaNegrita;

        /// <summary>
        /// Fuente para los ejercicios de la tabla
        /// </summary>
        private Font fEjerciciosFT;

        /// <summary>
        /// Conexión con la base de datos
        /// </summary>
        private OleDbConnection dbConexion;

        /// <summary>
        /// Comando para acceder a la tabla de resultados de fuerza y velocidad
        /// </summary>
        private OleDbCommand dbComandoResultados;

        /// <summary>
        /// Adaptador de datos para acceder a la tabla de resultados de fuerza y velocidad
        /// </summary>
        private OleDbDataAdapter dbAdaptadorResultados;

        /// <summary>
        /// DataSet de resultados de fuerza y velocidad
        /// </summary>
        private DataSet dsResultados;

        /// <summary>
        /// DataView de resultados de fuerza y velocidad
        /// </summary>
        private DataView dvResultados;

        /// <summary>
        /// Comando para acceder a la tabla de tests de fuerza
        /// </summary>
        private OleDbCommand dbComandoTestFuerza;

        /// <summary>
        /// Adaptador de datos para acceder a la tabla de tests de fuerza
        /// </summary>
        private OleDbDataAdapter dbAdaptadorTestFuerza;

        /// <summary>
        /// DataSet de tests de fuerza
        /// </summary>
        private DataSet dsTestFuerza;

        /// <summary>
        /// DataView de tests de fuerza
        /// </summary>
        private DataView dvTestFuerza;

        /// <summary>
        /// Comando para acceder a la tabla de fechas para tests de fuerza
        /// </summary>
        private OleDbCommand dbComandoTestFechasFuerza;

        /// <summary>
        /// Adaptador de datos para acceder a la tabla de fechas para tests de fuerza
        /// </summary>
        private OleDbDataAdapter dbAdaptadorTestFechasFuerza;

        /// <summary>
        /// DataSet de fechas para tests de fuerza
        /// </summary>
        private DataSet dsTestFechasFuerza;

        /// <summary>
        /// DataView de fechas para tests de fuerza
        /// </summary>
        private DataView dvTestFechasFuerza;

        /// <summary>
        /// Comando para acceder a la tabla de ejercicios para tests de fuerza
        /// </summary>
        private OleDbCommand dbComandoTestEjerciciosFuerza;

        /// <summary>
        /// Adaptador de datos para acceder a la tabla de ejercicios para tests de fuerza
        /// </summary>
        private OleDbDataAdapter dbAdaptadorTestEjerciciosFuerza;

        /// <summary>
        /// DataSet de ejercicios para tests de fuerza
        /// </summary>
        private DataSet dsTestEjerciciosFuerza;

        /// <summary>
        /// DataView de ejercicios para tests de fuerza
        /// </summary>
        private DataView dvTestEjerciciosFuerza;

        /// <summary>
        /// Número de ejercicios a mostrar de fuerza
        /// </summary>
        private int iNumEjerciciosFuerza;

        /// <summary>
        /// Comando para acceder a la tabla de tests de velocidad
        /// </summary>
        private OleDbCommand dbComandoTestCarrera;

        /// <summary>
        /// Adaptador de datos para acceder a la tabla de tests de velocidad
        /// </summary>
        private OleDbDataAdapter dbAdaptadorTestCarrera;

        /// <summary>
        /// DataSet de tests de velocidad
        /// </summary>
        private DataSet dsTestCarrera;

        /// <summary>
        /// DataView de tests de velocidad
        /// </summary>
        private DataView dvTestCarrera;

        /// <summary>
        /// Comando para acceder a la tabla de fechas para tests de velocidad
        /// </summary>
        private OleDbCommand dbComandoTestFechasCarrera;

        /// <summary>
        /// Adaptador de datos para acceder a la tabla de fechas para tests de velocidad
        /// </summary>
        private OleDbDataAdapter dbAdaptadorTestFechasCarrera;

        /// <summary>
        /// DataSet de fechas para tests de velocidad
        /// </summary>
        private DataSet dsTestFechasCarrera;

        /// <summary>
        /// DataView de fechas para tests de velocidad
        /// </summary>
        private DataView dvTestFechasCarrera;

        /// <summary>
        /// Número de fechas a mostrar de fuerza
        /// </summary>
        private int iNumFechasFuerza;

        /// <summary>
        /// Número de fechas a mostrar de velocidad
        /// </summary>
        private int iNumFechasCarrera;

        /// <summary>
        /// Offset de fechas para fuerza
        /// </summary>
        private int iIncFechaFuerza;

        /// <summary>
        /// Offset de fechas para velocidad
        /// </summary>
        private int iIncFechaCarrera;

        /// <summary>
        /// Comando para acceder a la tabla de ejercicios para tests de velocidad
        /// </summary>
        private OleDbCommand dbComandoTestEjerciciosCarrera;

        /// <summary>
        /// Adaptador de datos para acceder a la tabla de ejercicios para tests de velocidad
        /// </summary>
        private OleDbDataAdapter dbAdaptadorTestEjerciciosCarrera;

        /// <summary>
        /// DataSet de ejercicios para tests de velocidad
        /// </summary>
        private DataSet dsTestEjerciciosCarrera;

        /// <summary>
        /// DataView de ejercicios para tests de carrera
        /// </summary>
        private DataView dvTestEjerciciosCarrera;

        /// <summary>
        /// Número de ejercicios a mostrar de velocidad
        /// </summary>
        private int iNumEjerciciosCarrera;

        /// <summary>
        /// Comando para acceder a la tabla de competidores
        /// </summary>
        private OleDbCommand dbComandoCompetidores;

        /// <summary>
        /// Adaptador de datos para acceder a la tabla de competidores
        /// </summary>
        private OleDbDataAdapter dbAdaptadorCompetidores;

        /// <summary>
        /// DataSet de competidores
        /// </summary>
        private DataSet dsCompetidores;

        /// <summary>
        /// DataView de competidores
        /// </summary>
        private DataView dvCompetidores;

        /// <summary>
        /// Comando para acceder a la tabla de entrenadores 
        /// </summary>
        private OleDbCommand dbComandoEntrenadores;

        /// <summary>
        /// Adaptador de datos para acceder a la tabla de entrenadores 
        /// </summary>
        private OleDbDataAdapter dbAdaptadorEntrenadores;

        /// <summary>
        /// DataSet de entrenadores 
        /// </summary>
        private DataSet dsEntrenadores;

        /// <summary>
        /// DataView de entrenadores 
        /// </summary>
        private DataView dvEntrenadores;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="IDPlan">IDPlan</param>
        /// <param name="Objetivo">Objetivo</param>
        /// <param name="FechaObjetivo">Fecha del objetivo</param>
        public rResultadoFisico(int IDPlan, string Objetivo, string FechaObjetivo)
        {
            // Guardar parámetros
            iIDPlan = IDPlan;
            sObjetivo = Objetivo;
            sFechaObjetivo = FechaObjetivo;


            // Crear y configurar el documento
            pdImpresion = new PrintDocument();
            // Copies the application's printer choice, so preview and print target the same
            // device.
            pdImpresion.PrinterSettings = Global.pdImpresora.PrinterSettings;

            // Asignar eventos
            pdImpresion.BeginPrint += new PrintEventHandler(this.pdImpresion_BeginPrint);
            pdImpresion.PrintPage += new PrintPageEventHandler(this.pdImpresion_PrintPage);

            // Crear fuentes para la impresión
            fEjercicios = new Font("Palatino Linotype", 12);
            fDia = new Font("Palatino Linotype", 12, FontStyle.Bold | FontStyle.Underline);
            fTitulo = new Font("Palatino Linotype", 14, FontStyle.Bold);
            fCabecera = new Font("Palatino Linotype", 12);
            fTexto = new Font("Palatino Linotype", 8);
            fTextoNegrita = new Font("Palatino Linotype", 8, FontStyle.Bold);
            fTabla = new Font("Arial", 5);
            fTablaNegrita = new Font("Arial", 6, FontStyle.Bold);
            fEjerciciosFT = new Font("Palatino Linotype", 5);

            // Inicializar vector de resultados
            sResultado = new string[9];
            sResultado[0] = "Medalla de Oro";
            sResultado[1] = "Medalla de Plata";
            sResultado[2] = "Medalla de Bronce";
            sResultado[3] = "4º puesto";
            sResultado[4] = "5º puesto";
            sResultado[5] = "6º puesto";
            sResultado[6] = "7º puesto";
            sResultado[7] = "8º puesto";
            sResultado[8] = "< 8º puesto";


            // Crear la conexión con la BD y obtener los datos
            ObtenerDatosBD();
        }

        /// <summary>
        /// Inicio de la impresión
        /// </summary>
        private void pdImpresion_BeginPrint(object sender, PrintEventArgs e)
        {
            ImpresionInicio();
        }

        /// <summary>
        /// Impresión de una página
        /// </summary>
        private void pdImpresion_PrintPage(object sender, PrintPageEventArgs e)
        {
            ImpresionPagina(e);
        }

        /// <summary>
        /// Obtiene los datos de la base de datos.
        /// </summary>
        private void ObtenerDatosBD()
        {
            // On any data error, the message is shown and the fields filled before the failure
            // stay set. The rest stay null, so later printing or LiberarBD would fail on them.
            try
            {
                // Primero comprobamos si la conexión no está abierta
                if (dbConexion == null)
                {
                    dbConexion = new OleDbConnection(Global.sConexionBD);
                    dbConexion.Open();
                }

                // Tabla de resultados
                dbComandoResultados = new OleDbCommand("SELECT * FROM PlanesResultados WHERE IDPlan = " + iIDPlan.ToString() +
                                                       " ORDER BY Resultado", dbConexion);
                dbAdaptadorResultados = new OleDbDataAdapter(dbComandoResultados);
                dsResultados = new DataSet();
                dbAdaptadorResultados.Fill(dsResultados);
                dvResultados = dsResultados.Tables[0].DefaultView;
                // One page is printed per result row of the plan.
                iNumCompetidores = dvResultados.Count;

                // Tabla de registro de los tests de fuerza
                dbComandoTestFuerza = new OleDbCommand("SELECT * FROM PlanesCompetidorTestFuerza WHERE IDPlan = " + iIDPlan.ToString(), dbConexion);
                dbAdaptadorTestFuerza = new OleDbDataAdapter(dbComandoTestFuerza);
                dsTestFuerza = new DataSet();
                dbAdaptadorTestFuerza.Fill(dsTestFuerza);
                dvTestFuerza = dsTestFuerza.Tables[0].DefaultView;

                // Sacar lista de fechas de fuerza a utilizar
                dbComandoTestFechasFuerza = new OleDbCommand("SELECT DISTINCT Fecha FROM PlanesCompetidorTestFuerza WHERE IDPlan = " + iIDPlan.ToString(), dbConexion);
                dbAdaptadorTestFechasFuerza = new OleDbDataAdapter(dbComandoTestFechasFuerza);
                dsTestFechasFuerza = new DataSet();
                dbAdaptadorTestFechasFuerza.Fill(dsTestFechasFuerza);
                dvTestFechasFuerza = dsTestFechasFuerza.Tables[0].DefaultView;
                iNumFechasFuerza = dvTestFechasFuerza.Count;
                iIncFechaFuerza = 0;

                // Only the last MAX_FECHAS dates are charted. The offset skips the earlier rows.
                // For example, 5 distinct dates give an offset of 2 and a count of 3, so rows 2, 3
                // and 4 are shown. This relies on the DISTINCT query returning dates in
                // chronological order.
                if (iNumFechasFuerza > MAX_FECHAS)
                {
                    iIncFechaFuerza = iNumFechasFuerza - MAX_FECHAS;
                    iNumFechasFuerza = MAX_FECHAS;
                }


                // Sacar lista de ejercicios de fuerza a utilizar
                dbComandoTestEjerciciosFuerza = new OleDbCommand("SELECT DISTINCT CodigoEjercicio FROM PlanesCompetidorTestFuerza WHERE IDPlan = " + iIDPlan.ToString(), dbConexion);
                dbAdaptadorTestEjerciciosFuerza = new OleDbDataAdapter(dbComandoTestEjerciciosFuerza);
                dsTestEjerciciosFuerza = new DataSet();
                dbAdaptadorTestEjerciciosFuerza.Fill(dsTestEjerciciosFuerza);
                dvTestEjerciciosFuerza = dsTestEjerciciosFuerza.Tables[0].DefaultView;
                // Strength exercises are not capped by MAX_EJERCICIOS. They are all merged into
                // the three fixed rows below, so the count does not affect the layout.
                iNumEjerciciosFuerza = dvTestEjerciciosFuerza.Count;


                // Tabla de registro de los tests de velocidad
                dbComandoTestCarrera = new OleDbCommand("SELECT * FROM PlanesCompetidorTestVelocidad WHERE IDPlan = " + iIDPlan.ToString(), dbConexion);
                dbAdaptadorTestCarrera = new OleDbDataAdapter(dbComandoTestCarrera);
                dsTestCarrera = new DataSet();
                dbAdaptadorTestCarrera.Fill(dsTestCarrera);
                dvTestCarrera = dsTestCarrera.Tables[0].DefaultView;

                // Sacar lista de fechas de carrera a utilizar
                dbComandoTestFechasCarrera = new OleDbCommand("SELECT DISTINCT Fecha FROM PlanesCompetidorTestVelocidad WHERE IDPlan = " + iIDPlan.ToString(), dbConexion);
                dbAdaptadorTestFechasCarrera = new OleDbDataAdapter(dbComandoTestFechasCarrera);
                dsTestFechasCarrera = new DataSet();
                dbAdaptadorTestFechasCarrera.Fill(dsTestFechasCarrera);
                dvTestFechasCarrera = dsTestFechasCarrera.Tables[0].DefaultView;
                iNumFechasCarrera = dvTestFechasCarrera.Count;
                iIncFechaCarrera = 0;

                // Same trimming as for strength. Run tests show at most MAX_FECHAS dates, the most
                // recent ones in row order.
                if (iNumFechasCarrera > MAX_FECHAS)
                {
                    iIncFechaCarrera = iNumFechasCarrera - MAX_FECHAS;
                    iNumFechasCarrera = MAX_FECHAS;
                }


                // Sacar lista de ejercicios de carrera a utilizar
                dbComandoTestEjerciciosCarrera = new OleDbCommand("SELECT DISTINCT CodigoEjercicio, Distancia FROM PlanesCompetidorTestVelocidad WHERE IDPlan = " + iIDPlan.ToString() +
                                                                                             " ORDER BY Distancia", dbConexion);
                dbAdaptadorTestEjerciciosCarrera = new OleDbDataAdapter(dbComandoTestEjerciciosCarrera);
                dsTestEjerciciosCarrera = new DataSet();
                dbAdaptadorTestEjerciciosCarrera.Fill(dsTestEjerciciosCarrera);
                dvTestEjerciciosCarrera = dsTestEjerciciosCarrera.Tables[0].DefaultView;
                // Distances are ordered ascending, so when more than MAX_EJERCICIOS exist, only
                // the shortest five are charted.
                iNumEjerciciosCarrera = Math.Min(dvTestEjerciciosCarrera.Count, MAX_EJERCICIOS);

                // Tabla de competidores
                dbComandoCompetidores = new OleDbCommand("SELECT * FROM Competidores", dbConexion);
                dbAdaptadorCompetidores = new OleDbDataAdapter(dbComandoCompetidores);
                dsCompetidores = new DataSet();
                dbAdaptadorCompetidores.Fill(dsCompetidores);
                dvCompetidores = dsCompetidores.Tables[0].DefaultView;

                // Obtener entrenador
                dbComandoEntrenadores = new OleDbCommand("SELECT Entrenadores.ID, Entrenadores.Nombre " +
                                                   "FROM Entrenadores, PlanesEntrenadores " +
                                                   "WHERE PlanesEntrenadores.IDPlan = " + iIDPlan.ToString() + " AND Entrenadores.ID = PlanesEntrenadores.IDEntrenador", dbConexion);
                dbAdaptadorEntrenadores = new OleDbDataAdapter(dbComandoEntrenadores);
                dsEntrenadores = new DataSet();
                dbAdaptadorEntrenadores.Fill(dsEntrenadores);
                dvEntrenadores = dsEntrenadores.Tables[0].DefaultView;
            }
            catch (Exception exc)
            {
                ErrorDatos(exc.Message);
            }
        }

        /// <summary>
        /// Libera memoria reservada para la base de datos.
        /// </summary>
        private void LiberarBD()
        {
            dbComandoCompetidores.Dispose();
            dbAdaptadorCompetidores.Dispose();
            dsCompetidores.Dispose();

            dbComandoEntrenadores.Dispose();
            dbAdaptadorEntrenadores.Dispose();
            dsEntrenadores.Dispose();

            dbComandoTestEjerciciosFuerza.Dispose();
            dbAdaptadorTestEjerciciosFuerza.Dispose();
            dsTestEjerciciosFuerza.Dispose();

            dbComandoTestFechasFuerza.Dispose();
            dbAdaptadorTestFechasFuerza.Dispose();
            dsTestFechasFuerza.Dispose();

            dbComandoTestFuerza.Dispose();
            dbAdaptadorTestFuerza.Dispose();
            dsTestFuerza.Dispose();

            dbComandoTestEjerciciosCarrera.Dispose();
            dbAdaptadorTestEjerciciosCarrera.Dispose();
            dsTestEjerciciosCarrera.Dispose();

            dbComandoTestFechasCarrera.Dispose();
            dbAdaptadorTestFechasCarrera.Dispose();
            dsTestFechasCarrera.Dispose();

            dbComandoTestCarrera.Dispose();
            dbAdaptadorTestCarrera.Dispose();
            dsTestCarrera.Dispose();

            dbComandoResultados.Dispose();
            dbAdaptadorResultados.Dispose();
            dsResultados.Dispose();

            dbConexion.Close();
            dbConexion.Dispose();
        }

        /// <summary>
        /// Informar de un error accediendo a los datos
        /// </summary>
        private void ErrorDatos(string sMensaje)
        {
            MessageBox.Show("Ha ocurrido un error accediendo a la base de datos: " + sMensaje, "Base de datos", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Inicio de impresión
        /// </summary>
        private void ImpresionInicio()
        {
            iCompetidor = 0;
        }

        /// <summary>
        /// Método encargado de imprimir una página
        /// </summary>
        /// <param name="e">Argumentos del evento PrintPageEventArgs</param>
        private void ImpresionPagina(PrintPageEventArgs e)
        {
            // Assumes another page follows until the last competitor is printed. The early return
            // on an empty plan and the check at the end both set it back to false.
            e.HasMorePages = true;

            // Crear herramienta para impresión
            Impresion iImp = new Impresion(e);

            // Marca de agua
            iImp.Web();

            // Logos
            iImp.Imagen(Global.sPathInformes + "rhd2.img", 833, 108, -60, -28);
            iImp.Imagen(Global.sPathInformes + "rhd1.img", 100, 84, -7, -7);


            // Indicaciones generales
            iImp.Texto("Conclusiones Físicas", fTitulo, Brushes.Black, 130, 16);
            iImp.Texto("Objetivo:", fCabecera, Brushes.Black, 132, 44);
            iImp.Texto(sObjetivo + "  (" + sFechaObjetivo + ")", fCabecera, Brushes.Gray, 210, 44);

            // Imagen del entrenador
            int iAnchura = (int)e.Graphics.MeasureString(dvEntrenadores[0][1].ToString(), fEjercicios).Width + 4;
            // Row 0 is taken as the plan's trainer. If the plan has no trainer, this throws before
            // the empty-plan check. The image is centred above the name, which is right-aligned to
            // the margin width.
            iImp.Imagen(Global.sPathEntrenadores + "pic" + dvEntrenadores[0][0].ToString() + ".img", 48, 64, e.PageBounds.X + e.MarginBounds.Width - iAnchura / 2 - 24, 4);
            iImp.TextoOriginal(dvEntrenadores[0][1].ToString(), fCabecera, Brushes.Gray, e.PageBounds.X + e.MarginBounds.Width - iAnchura, 74);


            int a, b, c, d, iXAnterior, iYAnterior;
            string s;
            int iPuntoY;

            // Imprimimos una página por cada competidor.
            if (iNumCompetidores == 0)
            {
                // With no competitors, a header-only page is printed.
                e.HasMorePages = false;
                LiberarBD();
                return;
            }


            // Imprimir datos del competidor y resultado
            // ID del competidor
            sIDCompetidor = dvResultados[iCompetidor][1].ToString();

            // Obtener nombre del competidor
            dvCompetidores.RowFilter = "ID = '" + sIDCompetidor + "'";
            string sNombre;
            if (dvCompetidores.Count > 0)
            {
                sNombre = dvCompetidores[0][1].ToString();
            }
            else
            {
                // The competitor is in the plan's results but no longer in the competitor table.
                sNombre = "(Excluido de la planificación)";
            }

            // Obtener resultado final
            int iResultadoFinal = int.Parse(dvResultados[iCompetidor][2].ToString()) - 1;



            a = 120;

            // Imagen del competidor
            iImp.Imagen(Global.sPathCompetidores + "pic" + sIDCompetidor + ".img", 48, 64, a + 12, 128 + 1);

            // Competidor y resultado
            iImp.TextoOriginal("Competidor:", fCabecera, Brushes.Black, a + 90, 128 + 8);
            iImp.TextoOriginal(sNombre, fCabecera, Brushes.Gray, a + 90 + 104, 128 + 8);
            iImp.TextoOriginal("Resultado:", fCabecera, Brushes.Black, a + 90, 128 + 36);
            iImp.TextoOriginal(sResultado[iResultadoFinal], fCabecera, Brushes.Gray, a + 90 + 104, 128 + 36);

            // Medallero
            iImp.Imagen(Global.sPathInformes + "rmd" + iResultadoFinal + ".img", 35, 40, a + 450, 128 + 14);

            // Borde de la tabla 1
            iImp.Cuadro(500, ALTURA_EJERCICIO, a, 128 - 6, Pens.Black);

            // Sombreado
            iImp.Sombreado(160, 60, a, 128 - 6 + 80, Brushes.WhiteSmoke);

            // Títulos de filas
            iImp.TextoCentradoEnPunto("Fuerza", fTexto, Brushes.Black, a + ALTURA_EJERCICIO, 212);
            iImp.TextoCentradoEnPunto("Velocidad", fTexto, Brushes.Black, a + ALTURA_EJERCICIO, 212 + 20);
            iImp.TextoCentradoEnPunto("Resistencia", fTexto, Brushes.Black, a + ALTURA_EJERCICIO, 212 + 40);

            // Tabla de filas
            iImp.Tabla(160, 60, 1, 3, a, 128 - 6 + 80, Pens.Black);

            // Resultados del competidor
            s = dvResultados[iCompetidor][3].ToString();
            iImp.TextoCentradoEnPunto(s[0] != 'x'? "Fuerza adecuada" : "Se presentaron síntomas de falta de fuerza", fTexto, s[0] != 'x'? Brushes.DarkBlue : Brushes.DarkRed, a + 330, 212);
            iImp.TextoCentradoEnPunto(s[1] != 'x' ? "Velocidad adecuada" : "Se presentaron síntomas de falta de velocidad", fTexto, s[1] != 'x' ? Brushes.DarkBlue : Brushes.DarkRed, a + 330, 232);
            iImp.TextoCentradoEnPunto(s[2] != 'x' ? "Resistencia adecuada" : "Se presentaron síntomas de falta de resistencia", fTexto, s[2] != 'x' ? Brushes.DarkBlue : Brushes.DarkRed, a + 330, 252);

            // Borde de la tabla 2
            iImp.Tabla(340, 60, 1, 3, a + 160, 128 - 6 + 80, Pens.Black);


            // Index 0 is the upper body, 1 the lower body and 2 the overall mean. Each date slot
            // holds a running sum plus a count, which become a mean later.
            int[][] iPuntoYFuerza = new int[3][];
            double[][] dMedidaFuerza = new double[3][];
            int[][] iFuerzaDatos = new int[3][];
            string sCodigoEjercicio;
            double dMedidaActual, dMaxMedida, dMinMedida, dMedidaFactor, dMedidaDelta;


            // Juntamos datos para el test de fuerza de los diversos ejercicios
            for (c = 0; c < 3; c++)
            {
                iPuntoYFuerza[c] = new int[iNumFechasFuerza];
                dMedidaFuerza[c] = new double[iNumFechasFuerza];
                iFuerzaDatos[c] = new int[iNumFechasFuerza];
            }

            for (d = 0; d < iNumEjerciciosFuerza; d++)
            {
                // Characters 1 to 3 of the exercise code select its group. The code must be at
                // least 4 characters long, or Substring throws.
                sCodigoEjercicio = dvTestEjerciciosFuerza[d][0].ToString().Substring(1, 3);

                // Recopilar datos de todas las fechas para el ejercicio actual
                for (b = 0; b < iNumFechasFuerza; b++)
                {
                    dvTestFuerza.RowFilter = "CodigoEjercicio = '" + dvTestEjerciciosFuerza[d][0].ToString() + "' " +
                                             "AND IDCompetidor = '" + sIDCompetidor + "' " +
                                             "AND Fecha = '" + Utiles.FormatoFecha(dvTestFechasFuerza[b + iIncFechaFuerza][0].ToString().Substring(0, 10)) + "'";

                    if (dvTestFuerza.Count > 0)
                    {
                        // Obtener medida
                        dMedidaActual = double.Parse(dvTestFuerza[0][3].ToString());

                        // Añadimos
                        dMedidaFuerza[2][b] += dMedidaActual;
                        iFuerzaDatos[2][b]++;

                        if (sCodigoEjercicio == "PIE")
                        {
                            dMedidaFuerza[1][b] += dMedidaActual;
                            iFuerzaDatos[1][b]++;
                        }
                        else if (sCodigoEjercicio == "BIC" || sCodigoEjercicio == "ESP" || sCodigoEjercicio == "HOM" || sCodigoEjercicio == "PEC" || sCodigoEjercicio == "TRI")
                        {
                            dMedidaFuerza[0][b] += dMedidaActual;
                            iFuerzaDatos[0][b]++;
                        }
                    }
                }
            }


            // Tabla
            a = 280;
            d = 280 + 50;


            // Creamos la tabla para la progresión en fuerza.
            iImp.Sombreado(160, 240, a - 160, d, Brushes.WhiteSmoke);
            iImp.Tabla(160 + ANCHURA_FECHA * iNumFechasFuerza, 240, 1, 3, a - 160, d, Pens.Gray);
            iImp.TextoCentradoEnPunto("Tren superior", fTextoNegrita, Brushes.Black, a - ALTURA_EJERCICIO, d + ALTURA_EJERCICIO / 2);
            iImp.TextoCentradoEnPunto("Tren inferior", fTextoNegrita, Brushes.Black, a - ALTURA_EJERCICIO, d + ALTURA_EJERCICIO + ALTURA_EJERCICIO / 2);
            iImp.TextoCentradoEnPunto("Media general", fTextoNegrita, Brushes.Black, a - ALTURA_EJERCICIO, d + ALTURA_EJERCICIO * 2 + ALTURA_EJERCICIO / 2);
            iImp.TextoCentradoEnPunto("PROGRESIÓN DE FUERZA", fTexto, Brushes.DarkRed, (ANCHURA_FECHA * iNumFechasFuerza + 160) / 2 + 120, d + 240 + 16);


            a = 280;
            iImp.Cuadro(ANCHURA_FECHA * iNumFechasFuerza, 240, a, d, Pens.Gray);
            for (b = 0; b < iNumFechasFuerza; b++)
            {
                iImp.Sombreado(ANCHURA_FECHA, 24, a, d - 24, Brushes.LightGray);
                iImp.Cuadro(ANCHURA_FECHA, 24, a, d - 24, Pens.Gray);
                iImp.TextoCentradoEnPunto(Utiles.FormatoFecha(dvTestFechasFuerza[b + iIncFechaFuerza][0].ToString().Substring(0, 10)), fTablaNegrita, Brushes.Black, a + ANCHURA_FECHA / 2, d - 12);
                iImp.Linea(a, d + 2, a, d + 240, Pens.Gray, true);
                a += ANCHURA_FECHA;
            }

            for (c = 0; c < 3; c++)
            {
                a = 280;

                // Obtener diferencia entre el máximo y el mínimo de esta serie
                dMaxMedida = double.MinValue;
                dMinMedida = double.MaxValue;
                for (b = 0; b < iNumFechasFuerza; b++)
                {
                    if (iFuerzaDatos[c][b] > 0)
                    {
                        // Calcular media
                        dMedidaFuerza[c][b] /= iFuerzaDatos[c][b];
                    }

                    // Mínimo
                    if (dMedidaFuerza[c][b] > 0 &&
                        dMedidaFuerza[c][b] < dMinMedida)
                    {
                        dMinMedida = dMedidaFuerza[c][b];
                    }

                    // Máximo
                    if (dMedidaFuerza[c][b] > 0 &&
                        dMedidaFuerza[c][b] > dMaxMedida)
                    {
                        dMaxMedida = dMedidaFuerza[c][b];
                    }
                }

                // If no slot has data, min and max stay at their sentinel values. The plot loop
                // then skips every slot, because none is greater than 0.
                dMedidaDelta = dMaxMedida - dMinMedida;


                for (b = 0; b < iNumFechasFuerza; b++)
                {
                    dMedidaActual = dMedidaFuerza[c][b];
                    iPuntoYFuerza[c][b] = 0;

                    if (dMedidaActual > 0)
                    {
                        // Calcular valor relativo al máximo y al mínimo
                        dMedidaFactor = dMedidaActual - dMinMedida;

                        if (dMedidaDelta > 0)
                        {
                            // Scales the value into a 40-unit band, where a higher weight gives a
                            // higher point on the page. For example, with min 50, max 70 and value
                            // 60, the factor is 20, so Y = d + 80 - 20 - 20 = d + 40.
                            dMedidaFactor = 40.0 * dMedidaFactor / dMedidaDelta;
                            iPuntoY = d + ALTURA_EJERCICIO - (int)dMedidaFactor - 20;
                        }
                        else
                        {
                            // With a single value, or all values equal, the point is centred in
                            // the row.
                            iPuntoY = d + 40;
                        }

                        // Dibujar punto
                        iImp.Circulo(a + ANCHURA_FECHA / 2, iPuntoY, 4, Brushes.Red);

                        // Escribir la cantidad de fuerza
                        iImp.TextoCentradoEnPunto(Math.Round(dMedidaActual, 2, MidpointRounding.AwayFromZero).ToString() + " kg", fTabla, Brushes.Red, a + ANCHURA_FECHA / 2, iPuntoY + 10);

                        // Guardar las coordenadas del punto
                        iPuntoYFuerza[c][b] = iPuntoY;
                    }

                    a += ANCHURA_FECHA;
                }

                // Pasamos a la siguiente fila
                d += ALTURA_EJERCICIO;
            }


            // Unimos las líneas
            if (iNumFechasFuerza > 1)
            {
                for (c = 0; c < 3; c++)
                {
                    a = 280;

                    iXAnterior = a + ANCHURA_FECHA / 2;
                    iYAnterior = iPuntoYFuerza[c][0];

                    // Joins consecutive points. A date with no value is skipped, and the line
                    // continues from the last point that had one, so gaps are bridged.
                    for (b = 1; b < iNumFechasFuerza; b++)
                    {
                        a += ANCHURA_FECHA;

                        if (iPuntoYFuerza[c][b] > 0)
                        {
                            if (iYAnterior > 0)
                            {
                                iImp.Linea(iXAnterior, iYAnterior, a + ANCHURA_FECHA / 2, iPuntoYFuerza[c][b], Pens.Red, false);
                            }

                            iXAnterior = a + ANCHURA_FECHA / 2;
                            iYAnterior = iPuntoYFuerza[c][b];
                        }
                    }

                    // This d change has no effect on drawing. The velocity section resets d to
                    // 650.
                    d += ALTURA_EJERCICIO;
                }
            }



            // Tabla para los test de velocidad
            int iColorCarrera = 0;
            int[][] iPuntoYCarrera = new int[iNumEjerciciosCarrera][];
            int[][] iMinutosCarrera = new int[iNumEjerciciosCarrera][];
            int[][] iSegundosCarrera = new int[iNumEjerciciosCarrera][];
            int[][] iMilisegundosCarrera = new int[iNumEjerciciosCarrera][];
            int[][] iTiempoCarrera = new int[iNumEjerciciosCarrera][];
            int[] iMetrosCarrera = new int[iNumEjerciciosCarrera];


            // Juntamos datos para el test de velocidad de los diversos ejercicios
            for (b = 0; b < iNumEjerciciosCarrera; b++)
            {
                iPuntoYCarrera[b] = new int[iNumFechasCarrera];
                iMinutosCarrera[b] = new int[iNumFechasCarrera];
                iSegundosCarrera[b] = new int[iNumFechasCarrera];
                iMilisegundosCarrera[b] = new int[iNumFechasCarrera];
                iTiempoCarrera[b] = new int[iNumFechasCarrera];

                for (c = 0; c < iNumFechasCarrera; c++)
                {
                    // The filter matches on Distancia, not on the exercise code. Two codes with
                    // the same distance would merge into the one row found first.
                    dvTestCarrera.RowFilter = "Distancia = " + dvTestEjerciciosCarrera[b][1].ToString() + " " +
                                              "AND IDCompetidor = '" + sIDCompetidor + "' " +
                                              "AND Fecha = '" + Utiles.FormatoFecha(dvTestFechasCarrera[c + iIncFechaCarrera][0].ToString().Substring(0, 10)) + "'";

                    if (dvTestCarrera.Count > 0)
                    {
                        // Recopilar datos del test
                        iMinutosCarrera[b][c] = int.Parse(dvTestCarrera[0][4].ToString());
                        iSegundosCarrera[b][c] = int.Parse(dvTestCarrera[0][5].ToString());
                        iMilisegundosCarrera[b][c] = int.Parse(dvTestCarrera[0][6].ToString());

                        // The time is built up in milliseconds. For example, 1:05.250 gives 60000
                        // + 5000 + 250 = 65250. A time of 0 is treated as "no test".
                        iTiempoCarrera[b][c] = iMinutosCarrera[b][c] * 60000 +
                                               iSegundosCarrera[b][c] * 1000 +
                                               iMilisegundosCarrera[b][c];
                    }
                }
            }


            Brush[] bCarrera = new Brush[3];
            bCarrera[0] = Brushes.Blue;
            bCarrera[1] = Brushes.Maroon;
            bCarrera[2] = Brushes.Green;
            Pen[] pCarrera = new Pen[3];
            pCarrera[0] = Pens.Blue;
            pCarrera[1] = Pens.Maroon;
            pCarrera[2] = Pens.Green;


            a = 280;
            d = 650;


            // Creamos la tabla para la progresión en velocidad.
            iImp.Sombreado(160, ALTURA_EJERCICIO * iNumEjerciciosCarrera, a - 160, d, Brushes.WhiteSmoke);
            iImp.Tabla(160 + ANCHURA_FECHA * iNumFechasCarrera, ALTURA_EJERCICIO * iNumEjerciciosCarrera, 1, iNumEjerciciosCarrera, a - 160, d, Pens.Gray);
            iImp.TextoCentradoEnPunto("PROGRESIÓN DE VELOCIDAD Y RESISTENCIA", fTexto, Brushes.DarkBlue, (ANCHURA_FECHA * iNumFechasCarrera + 160) / 2 + 120, d + ALTURA_EJERCICIO * iNumEjerciciosCarrera + 16);


            a = 280;
            iImp.Cuadro(ANCHURA_FECHA * iNumFechasCarrera, ALTURA_EJERCICIO * iNumEjerciciosCarrera, a, d, Pens.Gray);
            for (c = 0; c < iNumFechasCarrera; c++)
            {
                iImp.Sombreado(ANCHURA_FECHA, 24, a, d - 24, Brushes.LightGray);
                iImp.Cuadro(ANCHURA_FECHA, 24, a, d - 24, Pens.Gray);
                iImp.TextoCentradoEnPunto(Utiles.FormatoFecha(dvTestFechasCarrera[c + iIncFechaCarrera][0].ToString().Substring(0, 10)), fTablaNegrita, Brushes.Black, a + ANCHURA_FECHA / 2, d - 12);
                iImp.Linea(a, d + 2, a, d + ALTURA_EJERCICIO * iNumEjerciciosCarrera, Pens.Gray, true);
                a += ANCHURA_FECHA;
            }

            for (b = 0; b < iNumEjerciciosCarrera; b++)
            {
                a = 280;
                iMetrosCarrera[b] = int.Parse(dvTestEjerciciosCarrera[b][1].ToString());

                // Obtener descripción del ejercicio
                string sDescripcion = "(" + iMetrosCarrera[b] + " m)";
                // Distances up to 100 m count as speed, 101–999 m as speed endurance, and 1000 m
                // or more as endurance. Each band gets its own colour from bCarrera and pCarrera.
                if (iMetrosCarrera[b] <= 100)
                {
                    s = "Velocidad";
                    iColorCarrera = 0;
                }
                else if (iMetrosCarrera[b] > 100 && iMetrosCarrera[b] < 1000)
                {
                    s = "Resistencia a la velocidad";
                    iColorCarrera = 1;
                }
                else
                {
                    s = "Resistencia";
                    iColorCarrera = 2;
                }

                // Indicamos el ejercicio
                iImp.TextoCentradoEnPunto(s, fTextoNegrita, Brushes.Black, a - ALTURA_EJERCICIO, d + ALTURA_EJERCICIO / 2 - 8);
                iImp.TextoCentradoEnPunto(sDescripcion, fTextoNegrita, Brushes.Black, a - ALTURA_EJERCICIO, d + ALTURA_EJERCICIO / 2 + 8);

                // Obtener diferencia entre el tiempo máximo y el mínimo de esta serie
                int iMinimo = int.MaxValue;
                int iMaximo = int.MinValue;

                for (c = 0; c < iNumFechasCarrera; c++)
                {
                    if (iTiempoCarrera[b][c] > 0 &&
                        iTiempoCarrera[b][c] < iMinimo)
                    {
                        iMinimo = iTiempoCarrera[b][c];
                    }

                    if (iTiempoCarrera[b][c] > 0 &&
                        iTiempoCarrera[b][c] > iMaximo)
                    {
                        iMaximo = iTiempoCarrera[b][c];
                    }
                }

                int iDelta = iMaximo - iMinimo;

                for (c = 0; c < iNumFechasCarrera; c++)
                {
                    int iActual = iTiempoCarrera[b][c];
                    iPuntoYCarrera[b][c] = 0;

                    if (iActual > 0)
                    {
                        // Calcular valor relativo al máximo y al mínimo
                        int iFactor = iActual - iMinimo;

                        if (iDelta > 0)
                        {
                            // Here the value is not inverted. A longer time is drawn lower, so an
                            // improving time rises on the page. For example, with min 60000, max
                            // 62000 and value 61000, the factor is 40*1000/2000 = 20, so Y = d +
                            // 40. The multiply is done before the divide, so that integer division
                            // keeps precision.
                            iFactor = 40 * iFactor / iDelta;
                            iPuntoY = d + iFactor + 20;
                        }
                        else
                        {
                            iPuntoY = d + 40;
                        }

                        // Dibujar punto
                        iImp.Circulo(a + ANCHURA_FECHA / 2, iPuntoY, 4, bCarrera[iColorCarrera]);

                        // Escribir el tiempo
                        iImp.TextoCentradoEnPunto(iMinutosCarrera[b][c] + ":" +
                                                  Utiles.FormatoS(iSegundosCarrera[b][c].ToString()) + "." +
                                                  Utiles.FormatoMS(iMilisegundosCarrera[b][c].ToString()), fTabla, bCarrera[iColorCarrera], a + ANCHURA_FECHA / 2, iPuntoY + 10);

                        // Guardar las coordenadas del punto
                        iPuntoYCarrera[b][c] = iPuntoY;
                    }

                    a += ANCHURA_FECHA;
                }

                // Pasamos a la siguiente fila
                d += ALTURA_EJERCICIO;
            }

            // Unimos las líneas
            if (iNumFechasCarrera > 0)
            {
                d = 650;

                for (b = 0; b < iNumEjerciciosCarrera; b++)
                {
                    a = 280;

                    iXAnterior = a + ANCHURA_FECHA / 2;
                    iYAnterior = iPuntoYCarrera[b][0];

                    for (c = 1; c < iNumFechasCarrera; c++)
                    {
                        a += ANCHURA_FECHA;

                        if (iPuntoYCarrera[b][c] > 0)
                        {
                            if (iYAnterior > 0)
                            {
                                // Picks the same colour band as the points of this row, so each
                                // line matches its markers.
                                if (iMetrosCarrera[b] <= 100)
                                {
                                    iColorCarrera = 0;
                                }
                                else if (iMetrosCarrera[b] > 100 && iMetrosCarrera[b] < 1000)
                                {
                                    iColorCarrera = 1;
                                }
                                else
                                {
                                    iColorCarrera = 2;
                                }

                                iImp.Linea(iXAnterior, iYAnterior, a + ANCHURA_FECHA / 2, iPuntoYCarrera[b][c], pCarrera[iColorCarrera], false);
                            }

                            iXAnterior = a + ANCHURA_FECHA / 2;
                            iYAnterior = iPuntoYCarrera[b][c];
                        }
                    }

                    d += ALTURA_EJERCICIO;
                }
            }



            // Siguiente competidor
            iCompetidor++;

            // Continuar impresiones
            if (iCompetidor == iNumCompetidores)
            {
                e.HasMorePages = false;
                // Disposes every command, adapter, data set and the connection after the last
                // page, so this object can print only once. A second Print or Preview run would
                // use disposed data views.
                LiberarBD();
            }

        }

        /// <summary>
        /// Previsualizar documento
        /// </summary>
        public void Previsualizar()
        {
            // Ajustar impresión
            pdImpresion.DocumentName = "MiveVio";
            pdImpresion.DefaultPageSettings.Landscape = false;
            pdImpresion.DefaultPageSettings.Margins.Left = 45;
            pdImpresion.DefaultPageSettings.Margins.Right = 40;
            pdImpresion.DefaultPageSettings.Margins.Top = 35;
            pdImpresion.DefaultPageSettings.Margins.Bottom = 25;
            // The margins are set here but are used only when the preview renders.
            // OpcionesImpresion does not set them, so printing without a preview keeps the
            // document's default page settings.
            pdImpresion.OriginAtMargins = true;

            // Crear ventana de previsualización
            PrintPreviewDialog ppPreview = new PrintPreviewDialog();
            ppPreview.Document = pdImpresion;
            ppPreview.ShowIcon = false;

            // Mostrarla
            try
            {
                ppPreview.ShowDialog();
            }
            catch (Exception ex) { MessageBox.Show("No se ha podido mostrar el informe: " + ex.Message, "Vista previa", MessageBoxButtons.OK, MessageBoxIcon.Error); }

            // Liberar recursos
            ppPreview.Dispose();
        }

        /// <summary>
        /// Método encargado de mostrar las opciones de impresión.
        /// No imprime, sólo muestra las opciones que le indicará al método Imprimir los parámetros de dicha impresión.
        /// </summary>
        /// <returns>Booleano indicando si se debe imprimir o no, basándose en si el usuario ha cancelado el diálogo de impresión.</returns>
        public bool OpcionesImpresion()
        {
            PrintDialog pdOpciones = new PrintDialog();
            pdOpciones.Document = pdImpresion;
            // The returned flag only reports what the user chose. Sending the job is left to the
            // caller.
            DialogResult dResultado = pdOpciones.ShowDialog();
            pdOpciones.Dispose();
            if (dResultado == DialogResult.Cancel)
            {
                return false;
            }

            return true;
        }
    }
}
