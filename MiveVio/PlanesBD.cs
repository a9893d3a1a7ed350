using System.Data.OleDb;
using System.Data;

namespace MiveVio
{
    //CLASE QUE CONTIENE FUNCIONALIDAD RELACIONADA CON LAS TABLAS DE PLANES DE LA BBDD.
    public static class PlanesBD
    {
        /// <summary>
        /// Loads plan iIDPlan and its trainers, daily exercises, technical-tactical sessions and
        /// test days. It returns 0 on success and -1 on any exception, including a missing plan
        /// row.
        /// </summary>
        public static int CargarPlanBD(out Planificacion pPlan, int iIDPlan)
        {
            Planificacion pnPlan = new Planificacion();
            // pPlan is assigned the filled plan only after every query succeeds, so on -1 the
            // caller gets this empty Planificacion and never a half-loaded one.
            pPlan = new Planificacion();
            OleDbConnection conexionBD = null;
            try
            {
                //Conectamos con la BBDD y obtenemos la información.
                conexionBD = new OleDbConnection(Global.sConexionBD);
                // Every read below uses column positions, not names, so the tables' column order
                // must match these indices.
                conexionBD.Open();
                //Obtenemos la información de la tabla principal de los planes.
                OleDbCommand sqlSelectComandPlan = new OleDbCommand("SELECT * FROM Planes WHERE ID = " + iIDPlan.ToString(), conexionBD);
                OleDbDataAdapter myDataAdapterPlan = new OleDbDataAdapter(sqlSelectComandPlan);
                //El DataSet nos servirá para tabular los datos.
                OleDbCommandBuilder sqlConstBuilderPlan = new OleDbCommandBuilder(myDataAdapterPlan);
                DataSet dsData = new DataSet();
                myDataAdapterPlan.Fill(dsData);
                //Pasamos la información recibida desde la BD al plan.
                pnPlan.sObjetivo = dsData.Tables[0].Rows[0][1].ToString();
                // Dates are stored as ToShortDateString text by GuardarPlanBD and parsed back
                // here, so both sides depend on the current culture's short date format.
                pnPlan.dtFechaInicio = System.DateTime.Parse(dsData.Tables[0].Rows[0][2].ToString());
                pnPlan.dtFechaObjetivo = System.DateTime.Parse(dsData.Tables[0].Rows[0][3].ToString());
                pnPlan.iNumDias = int.Parse(dsData.Tables[0].Rows[0][4].ToString());
                pnPlan.iDiaInicioFaseA = int.Parse(dsData.Tables[0].Rows[0][5].ToString());
                pnPlan.iDiaInicioFaseT = int.Parse(dsData.Tables[0].Rows[0][6].ToString());
                pnPlan.iDiaInicioFaseR = int.Parse(dsData.Tables[0].Rows[0][7].ToString());
                pnPlan.iDiaFinFaseA = int.Parse(dsData.Tables[0].Rows[0][8].ToString());
                pnPlan.iDiaFinFaseT = int.Parse(dsData.Tables[0].Rows[0][9].ToString());
                pnPlan.iDiaFinFaseR = int.Parse(dsData.Tables[0].Rows[0][10].ToString());
                // All per-day arrays are sized from iNumDias, so every Dia value read below must
                // lie in 0..iNumDias-1.
                pnPlan.sListaEjerciciosFT = new string[pnPlan.iNumDias];
                pnPlan.sListaEjerciciosFTSesion = new string[pnPlan.iNumDias];
                //Inicializamos las cargas.
                pnPlan.sListaEjerciciosFTCargasT = new string[pnPlan.iNumDias][];
                pnPlan.sListaEjerciciosFTCargasP = new string[pnPlan.iNumDias][];
                pnPlan.sListaEjerciciosFTCargasM = new string[pnPlan.iNumDias][];
                pnPlan.sListaEjerciciosFTCargasC = new string[pnPlan.iNumDias][];
                pnPlan.sListaEjerciciosFTCargasObservacionesT = new string[pnPlan.iNumDias][];
                pnPlan.sListaEjerciciosFTCargasObservacionesP = new string[pnPlan.iNumDias][];
                pnPlan.sListaEjerciciosFTCargasObservacionesM = new string[pnPlan.iNumDias][];
                pnPlan.sListaEjerciciosFTCargasObservacionesC = new string[pnPlan.iNumDias][];
                pnPlan.iListaEjerciciosFTMaterial = new int[pnPlan.iNumDias][];
                pnPlan.sListaSesionesTT = new string[pnPlan.iNumDias];
                pnPlan.bTestFuerza = new bool[pnPlan.iNumDias];
                pnPlan.bTestVelocidad = new bool[pnPlan.iNumDias];
                for (int k = 0; k < pnPlan.iNumDias; k++)
                {
                    // Each day holds at most 200 exercises. A day with more rows throws
                    // IndexOutOfRangeException, which makes the method return -1.
                    pnPlan.sListaEjerciciosFTCargasT[k] = new string[CTE.MAX];
                    pnPlan.sListaEjerciciosFTCargasP[k] = new string[CTE.MAX];
                    pnPlan.sListaEjerciciosFTCargasM[k] = new string[CTE.MAX];
                    pnPlan.sListaEjerciciosFTCargasC[k] = new string[CTE.MAX];
                    pnPlan.sListaEjerciciosFTCargasObservacionesT[k] = new string[CTE.MAX];
                    pnPlan.sListaEjerciciosFTCargasObservacionesP[k] = new string[CTE.MAX];
                    pnPlan.sListaEjerciciosFTCargasObservacionesM[k] = new string[CTE.MAX];
                    pnPlan.sListaEjerciciosFTCargasObservacionesC[k] = new string[CTE.MAX];
                    pnPlan.iListaEjerciciosFTMaterial[k] = new int[CTE.MAX];
                }
                //Obtenemos la información de la tabla de entrenadores para el plan.
                OleDbCommand sqlSelectComandPlanEnt = new OleDbCommand("SELECT * FROM PlanesEntrenadores WHERE IDPlan = " + iIDPlan.ToString() + " ORDER BY IDEntrenador", conexionBD);
                OleDbDataAdapter myDataAdapterPlanEnt = new OleDbDataAdapter(sqlSelectComandPlanEnt);
                //El DataSet nos servirá para tabular los datos.
                OleDbCommandBuilder sqlConstBuilderPlanEnt = new OleDbCommandBuilder(myDataAdapterPlanEnt);
                DataSet dsDataPlanEnt = new DataSet();
                myDataAdapterPlanEnt.Fill(dsDataPlanEnt);
                //El primero no necesita el separador de coma.
                pnPlan.sEntrenadores = dsDataPlanEnt.Tables[0].Rows[0][1].ToString();
                for (int k = 1; k < dsDataPlanEnt.Tables[0].Rows.Count; k++)
                {
                    // Builds a comma list in IDEntrenador order, e.g. rows 001 and 004 give
                    // "001,004", which is the format GuardarPlanBD splits.
                    pnPlan.sEntrenadores += "," + dsDataPlanEnt.Tables[0].Rows[k][1].ToString();
                }
                //Pasamos ahora a extraer los ejercicios personalizados de cada día.
                string sListaEjerciciosFT, sListaEjerciciosFTSesion;
                //Obtenemos la información de la tabla de ejercicios personalizados para este plan.
                OleDbCommand sqlSelectComandPED = new OleDbCommand("SELECT * FROM PlanesEjerciciosFisicoTecnicos WHERE IDPlan = " + iIDPlan.ToString() + " ORDER BY Dia, NumEjercicio", conexionBD);
                OleDbDataAdapter myDataAdapterPED = new OleDbDataAdapter(sqlSelectComandPED);
                //El DataSet nos servirá para tabular los datos.
                OleDbCommandBuilder sqlConstBuilderPED = new OleDbCommandBuilder(myDataAdapterPED);
                DataSet dsDataPED = new DataSet();
                myDataAdapterPED.Fill(dsDataPED);
                //Creamos un filtro
                DataView dv = new DataView();
                // The same DefaultView is reused, and each RowFilter below replaces the previous
                // day's filter.
                dv = dsDataPED.Tables[0].DefaultView;
                //Recorremos la lista de días.
                for (int k = 0; k < pnPlan.iNumDias; k++)
                {
                    //Asignamos el filtro de búsqueda.
                    dv.RowFilter = "Dia = " + k.ToString();
                    //De no haber resultados no seguiremos leyendo, pues no hay datos.
                    if (dv.Count != 0)
                    {
                        //Extraemos la información de esta fila.
                        sListaEjerciciosFT = dv[0][3].ToString();
                        // The session values of a day are concatenated with no separator, so each
                        // one has to be a single character. GuardarPlanBD reads them back by
                        // character position j.
                        sListaEjerciciosFTSesion = dv[0][4].ToString();
                        //Cargas pertinentes.
                        pnPlan.sListaEjerciciosFTCargasT[k][0] = dv[0][5].ToString();
                        pnPlan.sListaEjerciciosFTCargasObservacionesT[k][0] = dv[0][6].ToString();
                        pnPlan.sListaEjerciciosFTCargasP[k][0] = dv[0][7].ToString();
                        pnPlan.sListaEjerciciosFTCargasObservacionesP[k][0] = dv[0][8].ToString();
                        pnPlan.sListaEjerciciosFTCargasM[k][0] = dv[0][9].ToString();
                        pnPlan.sListaEjerciciosFTCargasObservacionesM[k][0] = dv[0][10].ToString();
                        pnPlan.sListaEjerciciosFTCargasC[k][0] = dv[0][11].ToString();
                        pnPlan.sListaEjerciciosFTCargasObservacionesC[k][0] = dv[0][12].ToString();
                        pnPlan.iListaEjerciciosFTMaterial[k][0] = int.Parse(dv[0][13].ToString());
                        //La posición 2 es la NumEjercicio.
                        for (int m = 1; m < dv.Count; m++)
                        {
                            // Exercise IDs are joined with commas in NumEjercicio order, so
                            // position m here matches the load slot m and the character m of the
                            // session string.
                            sListaEjerciciosFT += "," + dv[m][3].ToString();
                            // No comma is added here. For example, sessions "A","B","A" become
                            // "ABA".
                            sListaEjerciciosFTSesion += dv[m][4].ToString();
                            //Cargas pertinentes.
                            pnPlan.sListaEjerciciosFTCargasT[k][m] = dv[m][5].ToString();
                            pnPlan.sListaEjerciciosFTCargasObservacionesT[k][m] = dv[m][6].ToString();
                            pnPlan.sListaEjerciciosFTCargasP[k][m] = dv[m][7].ToString();
                            pnPlan.sListaEjerciciosFTCargasObservacionesP[k][m] = dv[m][8].ToString();
                            pnPlan.sListaEjerciciosFTCargasM[k][m] = dv[m][9].ToString();
                            pnPlan.sListaEjerciciosFTCargasObservacionesM[k][m] = dv[m][10].ToString();
                            pnPlan.sListaEjerciciosFTCargasC[k][m] = dv[m][11].ToString();
                            pnPlan.sListaEjerciciosFTCargasObservacionesC[k][m] = dv[m][12].ToString();
                            pnPlan.iListaEjerciciosFTMaterial[k][m] = int.Parse(dv[m][13].ToString());
                        }
                        pnPlan.sListaEjerciciosFT[k] = sListaEjerciciosFT;
                        pnPlan.sListaEjerciciosFTSesion[k] = sListaEjerciciosFTSesion;
                    }
                } //Fin del Which de cada día del plan.

                //Obtenemos la información de la tabla de sesiones técnico tácticas personalizadas para este plan.
                OleDbCommand sqlSelectComandPSTT = new OleDbCommand("SELECT * FROM PlanesSesionesTecnicoTacticas WHERE IDPlan = " + iIDPlan.ToString() + " ORDER BY Dia, NumSesion", conexionBD);
                OleDbDataAdapter myDataAdapterPSTT = new OleDbDataAdapter(sqlSelectComandPSTT);
                //El DataSet nos servirá para tabular los datos.
                OleDbCommandBuilder sqlConstBuilderPSTT = new OleDbCommandBuilder(myDataAdapterPSTT);
                DataSet dsDataPSTT = new DataSet();
                myDataAdapterPSTT.Fill(dsDataPSTT);
                //Creamos un filtro
                dv = new DataView();
                // The view is now bound to the technical-tactical table, and the filter is set
                // again for each day.
                dv = dsDataPSTT.Tables[0].DefaultView;
                //Recorremos la lista de días.
                string sTTS;
                for (int k = 0; k < pnPlan.iNumDias; k++)
                {
                    //Asignamos el filtro de búsqueda.
                    dv.RowFilter = "Dia = " + k.ToString();
                    //De no haber resultados no seguiremos leyendo, pues no hay datos.
                    if (dv.Count != 0)
                    {
                        //Extraemos la información de esta fila.
                        sTTS = dv[0][3].ToString();
                        //La posición 2 es la NumEjercicio.
                        for (int m = 1; m < dv.Count; m++)
                        {
                            // Session IDs are joined in NumSesion order, e.g. "3,8". Days without
                            // rows stay null.
                            sTTS += "," + dv[m][3].ToString();
                        }
                        pnPlan.sListaSesionesTT[k] = sTTS;
                    }
                } //Fin del Which de cada día del plan.

                //Obtenemos la información de la tabla de tests de fuerza personalizados para este plan.
                OleDbCommand sqlSelectComandPedTestFuerza = new OleDbCommand("SELECT * FROM PlanesTestFuerza WHERE IDPlan = " + iIDPlan.ToString() + " ORDER BY Dia", conexionBD);
                OleDbDataAdapter myDataAdapterPedTestFuerza = new OleDbDataAdapter(sqlSelectComandPedTestFuerza);
                //El DataSet nos servirá para tabular los datos.
                OleDbCommandBuilder sqlConstBuilderPedTestFuerza = new OleDbCommandBuilder(myDataAdapterPedTestFuerza);
                DataSet dsDataPedTestFuerza = new DataSet();
                myDataAdapterPedTestFuerza.Fill(dsDataPedTestFuerza);
                for (int k = 0; k < dsDataPedTestFuerza.Tables[0].Rows.Count; k++)
                {
                    // The Dia column is used directly as an array index. A Dia of iNumDias or more
                    // throws and makes the load return -1.
                    pnPlan.bTestFuerza[int.Parse(dsDataPedTestFuerza.Tables[0].Rows[k][1].ToString())] = true;
                }

                //Obtenemos la información de la tabla de tests de velocidad personalizados para este plan.
                OleDbCommand sqlSelectComandPedTestVelocidad = new OleDbCommand("SELECT * FROM PlanesTestVelocidad WHERE IDPlan = " + iIDPlan.ToString() + " ORDER BY Dia", conexionBD);
                OleDbDataAdapter myDataAdapterPedTestVelocidad = new OleDbDataAdapter(sqlSelectComandPedTestVelocidad);
                //El DataSet nos servirá para tabular los datos.
                OleDbCommandBuilder sqlConstBuilderPedTestVelocidad = new OleDbCommandBuilder(myDataAdapterPedTestVelocidad);
                DataSet dsDataPedTestVelocidad = new DataSet();
                myDataAdapterPedTestVelocidad.Fill(dsDataPedTestVelocidad);
                for (int k = 0; k < dsDataPedTestVelocidad.Tables[0].Rows.Count; k++)
                {
                    // Same rule as for strength tests: Dia must be below iNumDias.
                    pnPlan.bTestVelocidad[int.Parse(dsDataPedTestVelocidad.Tables[0].Rows[k][1].ToString())] = true;
                }

                sqlSelectComandPlan.Dispose();
                myDataAdapterPlan.Dispose();
                sqlConstBuilderPlan.Dispose();
                dsData.Dispose();

                sqlSelectComandPlanEnt.Dispose();
                myDataAdapterPlanEnt.Dispose();
                sqlConstBuilderPlanEnt.Dispose();
                dsDataPlanEnt.Dispose();

                sqlSelectComandPED.Dispose();
                myDataAdapterPED.Dispose();
                sqlConstBuilderPED.Dispose();
                dsDataPED.Dispose();

                sqlSelectComandPSTT.Dispose();
                myDataAdapterPSTT.Dispose();
                sqlConstBuilderPSTT.Dispose();
                dsDataPSTT.Dispose();

                sqlSelectComandPedTestFuerza.Dispose();
                myDataAdapterPedTestFuerza.Dispose();
                sqlConstBuilderPedTestFuerza.Dispose();
                dsDataPedTestFuerza.Dispose();

                sqlSelectComandPedTestVelocidad.Dispose();
                myDataAdapterPedTestVelocidad.Dispose();
                sqlConstBuilderPedTestVelocidad.Dispose();
                dsDataPedTestVelocidad.Dispose();

                //Cerramos la conexión a la BBDD.
                conexionBD.Close();
                conexionBD.Dispose();
            }
            catch
            {
                // Any failure, whether from the connection, a missing row or a parse, is reported
                // only as -1. The connection is closed; the other objects created before the
                // failure are not disposed on this path.
                conexionBD?.Dispose();
                return -1;
            }
            pPlan = pnPlan;
            return 0;
        }

        /// <summary>
        /// Writes plan pPlan under iIDPlan, where -1 means a new plan. It returns the ID used, or
        /// -1 on any exception.
        /// </summary>
        public static int GuardarPlanBD(Planificacion pPlan, int iIDPlan)
        {
            int i,j;
            int iComa;
            string sLista, sElemento;
            //Añadimos el progress bar para comprobar cómo está yendo el asunto, que tarda lo suyo.
            fProgreso fprogBar = new fProgreso("Guardando planificación...", pPlan.iNumDias);
            // The progress window is closed and disposed on both the success path and the error
            // path below.
            fprogBar.Show();

            OleDbConnection conexionBD = null;
            try
            {
                //Guardamos los cambios en la tabla de los planes. TABLA PRINCIPAL.
                conexionBD = new OleDbConnection(Global.sConexionBD);
                conexionBD.Open();
                OleDbCommand sqlSelectComandPlan = new OleDbCommand("SELECT * FROM Planes ORDER BY ID", conexionBD);
                OleDbDataAdapter myDataAdapterPlan = new OleDbDataAdapter(sqlSelectComandPlan);

                //El DataSet nos servirá para tabular los datos.
                OleDbCommandBuilder sqlConstBuilderPlan = new OleDbCommandBuilder(myDataAdapterPlan);
                DataSet dsData = new DataSet();
                myDataAdapterPlan.Fill(dsData);

                //Tenemos que saber si es un plan nuevo o ya existía, se trataría de ver si ya existe el ID.
                DataRow dr;
                // For a new plan, the ID is the last ID plus one. This relies on the ORDER BY ID
                // above, so with IDs 0,1,4 the new ID is 5. An empty table gives 0.
                if (iIDPlan == -1)
                {
                    if (dsData.Tables[0].Rows.Count == 0)
                    {
                        iIDPlan = 0;
                    }
                    else //Cogemos el último y le sumamos 1.
                    {
                        iIDPlan = int.Parse(dsData.Tables[0].Rows[dsData.Tables[0].Rows.Count - 1][0].ToString()) + 1;
                    }
                }
                //Añadimos los datos al final de la tabla, al acabar de introducirlos, los mandaremos hacia la BBDD.
                dr = dsData.Tables[0].NewRow();
                dr[0] = iIDPlan;
                dr[1] = pPlan.sObjetivo;
                dr[2] = pPlan.dtFechaInicio.ToShortDateString();
                dr[3] = pPlan.dtFechaObjetivo.ToShortDateString();
                dr[4] = pPlan.iNumDias;
                dr[5] = pPlan.iDiaInicioFaseA;
                dr[6] = pPlan.iDiaInicioFaseT;
                dr[7] = pPlan.iDiaInicioFaseR;
                dr[8] = pPlan.iDiaFinFaseA;
                dr[9] = pPlan.iDiaFinFaseT;
                dr[10] = pPlan.iDiaFinFaseR;
                dsData.Tables[0].Rows.Add(dr);
                // Each Update commits immediately and there is no transaction. If a later step
                // throws, the rows already sent stay in the database while the method returns -1.
                myDataAdapterPlan.Update(dsData);

                //Guardamos los cambios en la tabla de los entrenadores. TABLA SECUNDARIA.
                OleDbCommand sqlSelectComandPlanEnt = new OleDbCommand("SELECT * FROM PlanesEntrenadores ORDER BY IDPlan, IDEntrenador", conexionBD);
                OleDbDataAdapter myDataAdapterPlanEnt = new OleDbDataAdapter(sqlSelectComandPlanEnt);

                //El DataSet nos servirá para tabular los datos.
                OleDbCommandBuilder sqlConstBuilderPlanEnt = new OleDbCommandBuilder(myDataAdapterPlanEnt);
                DataSet dsDataPlanEnt = new DataSet();
                myDataAdapterPlanEnt.Fill(dsDataPlanEnt);

                //Añadimos los datos al final de la tabla, al acabar de introducirlos, los mandaremos hacia la BBDD.
                sLista = pPlan.sEntrenadores;
                // The trainer list must hold at least one entry. Every entry is cut to its first 3
                // characters, so IDs are expected to be exactly 3 characters long. For example,
                // "001,004" stores 001 and 004.
                while (true)
                {
                    dr = dsDataPlanEnt.Tables[0].NewRow();
                    dr[0] = iIDPlan;
                    // An entry shorter than 3 characters, including an empty list, throws
                    // ArgumentOutOfRangeException here.
                    dr[1] = sLista.Substring(0, 3);
                    dsDataPlanEnt.Tables[0].Rows.Add(dr);
                    myDataAdapterPlanEnt.Update(dsDataPlanEnt);
                    //Cortamos
                    i = sLista.IndexOf(',');
                    // The loop ends after the entry that has no following comma, so the last
                    // trainer is always stored.
                    if (i == -1) { break; }
                    sLista = sLista.Substring(i + 1);
                }

                //Guardamos los cambios en la tabla de ejercicios físico-técnicos personalizados, si los hay. TABLA SECUNDARIA.
                OleDbCommand sqlSelectComandPED = new OleDbCommand("SELECT * FROM PlanesEjerciciosFisicoTecnicos ORDER BY IDPlan, Dia, NumEjercicio", conexionBD);
                OleDbDataAdapter myDataAdapterPED = new OleDbDataAdapter(sqlSelectComandPED);

                //El DataSet nos servirá para tabular los datos.
                OleDbCommandBuilder sqlConstBuilderPED = new OleDbCommandBuilder(myDataAdapterPED);
                DataSet dsDataPED = new DataSet();
                myDataAdapterPED.Fill(dsDataPED);
                //Recorremos la lista de días.
                for (i = 0; i < pPlan.iNumDias; i++)
                {
                    //Si hay personalización para este día la guardamos en la BBDD.
                    if (pPlan.sListaEjerciciosFT[i] != null && pPlan.sListaEjerciciosFT[i] != "")
                    {
                        //Extraemos la lista entera de ejercicios para este día.
                        sLista = pPlan.sListaEjerciciosFT[i];
                        //Para cada día hay que recorrer el número de ejercicios que tiene la lista del día que estamos guardando.
                        j = 0;
                        // The do-while splits "12,7" into "12" then "7", with j = 0 and 1. j
                        // becomes NumEjercicio and also indexes the loads and the session
                        // characters.
                        do
                        {
                            //Extraemos el ID de ejercicio mediante esta búsqueda y reducimos sLista quitando el ID encontrado.
                            iComa = sLista.IndexOf(',');
                            if (iComa == -1)
                            {
                                sElemento = sLista;
                                sLista = "";
                            }
                            else
                            {
                                sElemento = sLista.Substring(0, iComa);
                                sLista = sLista.Substring(iComa + 1);
                            }
                            //Añadimos los datos al final de la tabla, al acabar de introducirlos, los mandaremos hacia la BBDD.
                            dr = dsDataPED.Tables[0].NewRow();
                            dr[0] = iIDPlan;
                            dr[1] = i;
                            dr[2] = j;
                            dr[3] = sElemento;
                            // This takes the j-th character of the session string, so the string
                            // needs at least as many characters as the day has exercises.
                            dr[4] = pPlan.sListaEjerciciosFTSesion[i][j].ToString();
                            //Guardamos también las cargas pertinentes.
                            dr[5] = pPlan.sListaEjerciciosFTCargasT[i][j];
                            dr[6] = pPlan.sListaEjerciciosFTCargasObservacionesT[i][j];
                            dr[7] = pPlan.sListaEjerciciosFTCargasP[i][j];
                            dr[8] = pPlan.sListaEjerciciosFTCargasObservacionesP[i][j];
                            dr[9] = pPlan.sListaEjerciciosFTCargasM[i][j];
                            dr[10] = pPlan.sListaEjerciciosFTCargasObservacionesM[i][j];
                            dr[11] = pPlan.sListaEjerciciosFTCargasC[i][j];
                            dr[12] = pPlan.sListaEjerciciosFTCargasObservacionesC[i][j];
                            // The load arrays hold 200 slots per day, so more than 200 exercises
                            // in one day throws.
                            dr[13] = pPlan.iListaEjerciciosFTMaterial[i][j];
                            dsDataPED.Tables[0].Rows.Add(dr);
                            myDataAdapterPED.Update(dsDataPED);
                            j++;
                        } while (sLista != "");
                        // Progress advances only on days that have exercises, so the bar can skip
                        // values.
                        fprogBar.setEstado(i);
                    }
                }

                //Guardamos los cambios en la tabla de las sesiones técnico-tácticas personalizadas, si las hay. TABLA SECUNDARIA.
                OleDbCommand sqlSelectComandPTTS = new OleDbCommand("SELECT * FROM PlanesSesionesTecnicoTacticas ORDER BY IDPlan, Dia, NumSesion", conexionBD);
                OleDbDataAdapter myDataAdapterPTTS = new OleDbDataAdapter(sqlSelectComandPTTS);

                //El DataSet nos servirá para tabular los datos.
                OleDbCommandBuilder sqlConstBuilderPTTS = new OleDbCommandBuilder(myDataAdapterPTTS);
                DataSet dsDataPTTS = new DataSet();
                myDataAdapterPTTS.Fill(dsDataPTTS);
                //Recorremos la lista de días.
                for (i = 0; i < pPlan.iNumDias; i++)
                {
                    //Si hay personalización para este día la guardamos en la BBDD.
                    if (pPlan.sListaSesionesTT[i] != null && pPlan.sListaSesionesTT[i] != "")
                    {
                        //Extraemos la lista entera de ejercicios para este día.
                        sLista = pPlan.sListaSesionesTT[i];
                        //Para cada día hay que recorrer el número de ejercicios que tiene la lista del día que estamos guardando.
                        j = 0;
                        do
                        {
                            //Extraemos el ID de ejercicio mediante esta búsqueda y reducimos sLista quitando el ID encontrado.
                            iComa = sLista.IndexOf(',');
                            if (iComa == -1)
                            {
                                sElemento = sLista;
                                sLista = "";
                            }
                            else
                            {
                                sElemento = sLista.Substring(0, iComa);
                                sLista = sLista.Substring(iComa + 1);
                            }
                            //Añadimos los datos al final de la tabla, al acabar de introducirlos, los mandaremos hacia la BBDD.
                            dr = dsDataPTTS.Tables[0].NewRow();
                            dr[0] = iIDPlan;
                            dr[1] = i;
                            dr[2] = j;
                            // Session IDs must be integers. A non-numeric element throws and the
                            // whole save returns -1.
                            dr[3] = int.Parse(sElemento);
                            dsDataPTTS.Tables[0].Rows.Add(dr);
                            myDataAdapterPTTS.Update(dsDataPTTS);
                            j++;
                        } while (sLista != "");
                    }
                }

                //Guardamos los cambios en la tabla de los tests de fuerza personalizados, si los hay. TABLA SECUNDARIA.
                OleDbCommand sqlSelectComandPedTestFuerza = new OleDbCommand("SELECT * FROM PlanesTestFuerza ORDER BY IDPlan, Dia", conexionBD);
                OleDbDataAdapter myDataAdapterPedTestFuerza = new OleDbDataAdapter(sqlSelectComandPedTestFuerza);

                //El DataSet nos servirá para tabular los datos.
                OleDbCommandBuilder sqlConstBuilderPedTestFuerza = new OleDbCommandBuilder(myDataAdapterPedTestFuerza);
                DataSet dsDataPedTestFuerza = new DataSet();
                myDataAdapterPedTestFuerza.Fill(dsDataPedTestFuerza);
                //Recorremos la lista de días.
                for (i = 0; i < pPlan.iNumDias; i++)
                {
                    // Only days marked true become rows. Dia is the zero-based day index, which
                    // the load uses directly as an array index.
                    if (pPlan.bTestFuerza[i])
                    {
                        //Añadimos los datos al final de la tabla, al acabar de introducirlos, los mandaremos hacia la BBDD.
                        dr = dsDataPedTestFuerza.Tables[0].NewRow();
                        dr[0] = iIDPlan;
                        dr[1] = i;
                        dsDataPedTestFuerza.Tables[0].Rows.Add(dr);
                        myDataAdapterPedTestFuerza.Update(dsDataPedTestFuerza);
                    }
                }

                //Guardamos los cambios en la tabla de los tests de velocidad personalizados, si los hay. TABLA SECUNDARIA.
                OleDbCommand sqlSelectComandPedTestVelocidad = new OleDbCommand("SELECT * FROM PlanesTestVelocidad ORDER BY IDPlan, Dia", conexionBD);
                OleDbDataAdapter myDataAdapterPedTestVelocidad = new OleDbDataAdapter(sqlSelectComandPedTestVelocidad);

                //El DataSet nos servirá para tabular los datos.
                OleDbCommandBuilder sqlConstBuilderPedTestVelocidad = new OleDbCommandBuilder(myDataAdapterPedTestVelocidad);
                DataSet dsDataPedTestVelocidad = new DataSet();
                myDataAdapterPedTestVelocidad.Fill(dsDataPedTestVelocidad);
                //Recorremos la lista de días.
                for (i = 0; i < pPlan.iNumDias; i++)
                {
                    if (pPlan.bTestVelocidad[i])
                    {
                        //Añadimos los datos al final de la tabla, al acabar de introducirlos, los mandaremos hacia la BBDD.
                        dr = dsDataPedTestVelocidad.Tables[0].NewRow();
                        dr[0] = iIDPlan;
                        dr[1] = i;
                        dsDataPedTestVelocidad.Tables[0].Rows.Add(dr);
                        myDataAdapterPedTestVelocidad.Update(dsDataPedTestVelocidad);
                    }
                }

                sqlSelectComandPlan.Dispose();
                myDataAdapterPlan.Dispose();
                sqlConstBuilderPlan.Dispose();
                dsData.Dispose();

                sqlSelectComandPlanEnt.Dispose();
                myDataAdapterPlanEnt.Dispose();
                sqlConstBuilderPlanEnt.Dispose();
                dsDataPlanEnt.Dispose();

                sqlSelectComandPED.Dispose();
                myDataAdapterPED.Dispose();
                sqlConstBuilderPED.Dispose();
                dsDataPED.Dispose();

                sqlSelectComandPTTS.Dispose();
                myDataAdapterPTTS.Dispose();
                sqlConstBuilderPTTS.Dispose();
                dsDataPTTS.Dispose();

                sqlSelectComandPedTestFuerza.Dispose();
                myDataAdapterPedTestFuerza.Dispose();
                sqlConstBuilderPedTestFuerza.Dispose();
                dsDataPedTestFuerza.Dispose();

                sqlSelectComandPedTestVelocidad.Dispose();
                myDataAdapterPedTestVelocidad.Dispose();
                sqlConstBuilderPedTestVelocidad.Dispose();
                dsDataPedTestVelocidad.Dispose();

                //Cerramos la conexión a la BBDD.
                conexionBD.Close();
                conexionBD.Dispose();
            }
            catch
            {
                conexionBD?.Dispose();
                fprogBar.Close();
                fprogBar.Dispose();
                return -1;
            }
            fprogBar.Close();
            fprogBar.Dispose();
            // For a new plan, this returns the ID computed above, so the caller can load it again
            // later with CargarPlanBD.
            return iIDPlan;
        }
    }
}
