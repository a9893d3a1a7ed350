using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace MiveVio
{
	/// <summary>
	/// Informe de planificación por etapas: para cada etapa del plan, la tabla de cargas de sus
	/// días (rTablaEntrenamientoMicrociclo) y la de sus sesiones técnico-tácticas
	/// (rTablaEntrenamientoTactico).
	/// </summary>
	class rTablaEntrenamientoFases
	{
		#region Atributos
		private int iIDPlan;
		private string sObjetivo;
		private string[] sFases;
		private int[] iDiaInicio, iDiaFin;						// Días de cada etapa (-1 = el plan no la tiene)
		private DateTime dtFechaInicioObjetivo;
		private string sCodigoEntrenador, sEntrenador;
		#endregion
		#region Métodos privados
		/// <summary>
		/// Constructor de la clase.
		/// </summary>
		public rTablaEntrenamientoFases(int IDPlan, string Objetivo)
		{
			iIDPlan = IDPlan;
			sObjetivo = Objetivo;
			sFases = new string[3];
			sFases[0] = "Acumulación";
			sFases[1] = "Transformación";
			sFases[2] = "Realización";
			// Si no se pueden leer los datos del plan, no se previsualiza ninguna etapa
			iDiaInicio = new int[] { -1, -1, -1 };
			iDiaFin = new int[] { -1, -1, -1 };
			ObtenerDatosBD();
		}
		/// <summary>
		/// Cargar de la base de datos las etapas del plan y su primer entrenador.
		/// </summary>
		private void ObtenerDatosBD()
		{
			try
			{
				OleDbConnection dbConexion = new OleDbConnection(Global.sConexionBD);
				dbConexion.Open();
				OleDbCommand dbComandoPlanes = new OleDbCommand("SELECT * FROM Planes WHERE ID = " + iIDPlan.ToString(), dbConexion);
				OleDbDataAdapter dbAdaptadorPlanes = new OleDbDataAdapter(dbComandoPlanes);
				DataSet dsPlanes = new DataSet();
				dbAdaptadorPlanes.Fill(dsPlanes);
				DataView dvPlanes = dsPlanes.Tables[0].DefaultView;
				dtFechaInicioObjetivo = DateTime.Parse(dvPlanes[0][2].ToString());
				OleDbCommand dbComandoPlanesEntrenadores = new OleDbCommand("SELECT PlanesEntrenadores.*, Entrenadores.ID, Entrenadores.Nombre FROM PlanesEntrenadores, Entrenadores WHERE PlanesEntrenadores.IDPlan = " + iIDPlan.ToString() + " AND PlanesEntrenadores.IDEntrenador = Entrenadores.ID", dbConexion);
				OleDbDataAdapter dbAdaptadorPlanesEntrenadores = new OleDbDataAdapter(dbComandoPlanesEntrenadores);
				DataSet dsPlanesEntrenadores = new DataSet();
				dbAdaptadorPlanesEntrenadores.Fill(dsPlanesEntrenadores);
				// Sólo se muestra el primer entrenador del plan
				sCodigoEntrenador = dsPlanesEntrenadores.Tables[0].Rows[0][1].ToString();
				sEntrenador = dsPlanesEntrenadores.Tables[0].Rows[0][3].ToString();
				// Inicio (columnas 5 a 7) y fin (8 a 10) de las etapas A, T y R
				for (int i = 0; i < 3; i++)
				{
					iDiaInicio[i] = int.Parse(dvPlanes[0][5 + i].ToString());
					iDiaFin[i] = int.Parse(dvPlanes[0][8 + i].ToString());
				}
				dbComandoPlanes.Dispose();
				dbAdaptadorPlanes.Dispose();
				dsPlanes.Dispose();
				dbComandoPlanesEntrenadores.Dispose();
				dbAdaptadorPlanesEntrenadores.Dispose();
				dsPlanesEntrenadores.Dispose();
				dbConexion.Close();
				dbConexion.Dispose();
			}
			catch (Exception e)
			{
				ErrorDatos(e.Message);
			}
		}
		/// <summary>
		/// Evento de un error sobre la base de datos usada.
		/// </summary>
		/// <param name="sMensaje"></param>
		private void ErrorDatos(string sMensaje)
		{
			MessageBox.Show("Ha ocurrido un error accediendo a la base de datos: " + sMensaje, "Base de datos", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		#endregion
		#region Métodos públicos
		/// <summary>
		/// Vista previa del informe: las tablas de cargas y técnico-tácticas de cada etapa del plan.
		/// </summary>
		public void Previsualizar()
		{
			for (int i = 0; i < 3; i++)
			{
				if (iDiaInicio[i] == -1)
					continue;									// El plan no tiene esta etapa
				rTablaEntrenamientoMicrociclo rMicrociclo = new rTablaEntrenamientoMicrociclo(iIDPlan, sObjetivo, iDiaInicio[i], iDiaFin[i]);
				rMicrociclo.Previsualizar();
				rTablaEntrenamientoTactico rTactico = new rTablaEntrenamientoTactico(iDiaInicio[i], iDiaFin[i], sCodigoEntrenador, sEntrenador, iIDPlan, sObjetivo, dtFechaInicioObjetivo, sFases[i]);
				rTactico.Previsualizar();
			}
		}
		#endregion
	}
}
