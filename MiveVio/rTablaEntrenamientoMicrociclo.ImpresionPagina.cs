using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;

namespace MiveVio
{
	partial class rTablaEntrenamientoMicrociclo
	{
		const int ANCHO_TITULOS = 150;							// Columna de los nombres de los atributos
		const int ALTURA_TITULO = 14;							// Fila del nombre de cada tabla
		const int ALTURA_FILA = 10;								// Fila de un atributo: el título, MAX_ATRIBUTOS
																// filas y 6 de separación llenan ALTURA_CELDA

		/// <summary>
		/// Impresión de cada página: los días iDiaA..iDiaB en columnas y, desde la tabla iTabla, hasta
		/// MAX_TABLAS_PAGINA tablas de cargas de las que usan sus ejercicios, con una fila por
		/// atributo y los valores de cada día.
		/// </summary>
		private void ImpresionPagina(PrintPageEventArgs e)
		{
			int iDia, iX, iY, iAncho, iFilas, iCat, j, k, p, t;
			string[] sTablas;
			string[][] sAtributos;
			string[,] sValores;
			e.HasMorePages = true;
			Impresion i = new Impresion(e);
			i.Web();
			i.Imagen(Global.sPathInformes + "brilato2.img", 833, 108, -60, -28);
			i.Imagen(Global.sPathInformes + "brilato1.img", 100, 84, -7, -7);
			i.Texto("Tabla de entrenamiento del microciclo", fTitulo, Brushes.Black, 130, 20);
			i.Texto("Objetivo:", fCabecera, Brushes.Black, 70, 108);
			i.Texto(sObjetivo, fCabecera, Brushes.Gray, 150, 108);
			i.Texto("Fechas:", fCabecera, Brushes.Black, 470, 108);
			i.Texto(dtFechaInicioObjetivo.AddDays(iDiaA).ToShortDateString() + " - " + dtFechaInicioObjetivo.AddDays(iDiaB).ToShortDateString(), fCabecera, Brushes.Gray, 540, 108);
			// Foto y nombre del entrenador, arriba a la derecha
			k = (int)e.Graphics.MeasureString(sEntrenador, fEjercicios).Width + 4;
			i.Imagen(Global.sPathEntrenadores + "pic" + sCodigoEntrenador + ".img", 48, 64, e.PageBounds.X + e.MarginBounds.Width - k / 2 - 24, 4);
			i.TextoOriginal(sEntrenador, fCabecera, Brushes.Gray, e.PageBounds.X + e.MarginBounds.Width - k, 74);
			i.TextoCentradoPie("- " + iPagina.ToString() + " -", fTexto, Brushes.Black);

			// Cabecera de los días
			iAncho = (e.MarginBounds.Width - ANCHO_TITULOS) / (iDiaB - iDiaA + 1);
			iY = 150;
			for (iDia = iDiaA; iDia <= iDiaB; iDia++)
			{
				dtDia = dtFechaInicioObjetivo.AddDays(iDia);
				iX = ANCHO_TITULOS + (iDia - iDiaA) * iAncho;
				i.Sombreado(iAncho, 28, iX, iY, Brushes.WhiteSmoke);
				i.Cuadro(iAncho, 28, iX, iY, Pens.Gray);
				i.TextoCentradoEnPunto(sDiasSemana[Utiles.DiaSemanaNum(dtDia.DayOfWeek)], fTablaNegrita, Brushes.Black, iX + iAncho / 2, iY + 8);
				i.TextoCentradoEnPunto(dtDia.ToShortDateString(), fTabla, Brushes.Black, iX + iAncho / 2, iY + 20);
			}
			iY += 34;

			// Bloques de las tablas de esta página
			List<DataRow> lTablas = TablasUsadas();
			for (t = iTabla; t < lTablas.Count && t < iTabla + MAX_TABLAS_PAGINA; t++)
			{
				string sClave = Clave(lTablas[t]);
				i.Sombreado(e.MarginBounds.Width, ALTURA_TITULO, 0, iY, Brushes.LightGray);
				i.TextoOriginal(lTablas[t][5].ToString(), fTablaTabla, Brushes.Black, 4, iY + 1);
				dvAtributosInforme.RowFilter = "Tabla = " + lTablas[t]["Tabla"].ToString() + " AND TipoTabla = '" + lTablas[t]["Tipo"].ToString() + "'";
				iFilas = Math.Min(dvAtributosInforme.Count, MAX_ATRIBUTOS);
				// Valores de cada atributo en cada día; los de varios ejercicios del día se separan con '/'
				sValores = new string[iDiaB - iDiaA + 1, iFilas];
				for (iDia = iDiaA; iDia <= iDiaB; iDia++)
				{
					dvPlanesEjerciciosFT.RowFilter = "Dia = " + iDia.ToString();
					dvPlanesEjerciciosFT.Sort = "NumEjercicio";
					for (k = 0; k < dvPlanesEjerciciosFT.Count; k++)
					{
						p = PosicionTabla(Cargas(k, out iCat), sClave);
						if (p == -1) continue;
						try
						{
							CargarValores(iCat, k, out sTablas, out sAtributos);
						}
						catch
						{
							continue;							// Cargas mal formadas: no se muestran, como en fPlanDia
						}
						for (j = 0; j < iFilas; j++)
							if (sAtributos[p][j] != null)
								sValores[iDia - iDiaA, j] = sValores[iDia - iDiaA, j] == null ? sAtributos[p][j].Trim() : sValores[iDia - iDiaA, j] + "/" + sAtributos[p][j].Trim();
					}
				}
				iY += ALTURA_TITULO;
				for (j = 0; j < iFilas; j++)
				{
					i.TextoOriginal(dvAtributosInforme[j]["Nombre"].ToString(), fTabla, Brushes.Black, 8, iY + j * ALTURA_FILA);
					for (iDia = iDiaA; iDia <= iDiaB; iDia++)
						if (sValores[iDia - iDiaA, j] != null)
							i.TextoCentradoEnPunto(sValores[iDia - iDiaA, j], fTabla, Brushes.Black, ANCHO_TITULOS + (iDia - iDiaA) * iAncho + iAncho / 2, iY + j * ALTURA_FILA + ALTURA_FILA / 2);
				}
				i.Tabla(e.MarginBounds.Width - ANCHO_TITULOS, ALTURA_FILA * iFilas, iDiaB - iDiaA + 1, iFilas, ANCHO_TITULOS, iY, Pens.LightGray);
				iY += ALTURA_CELDA - ALTURA_TITULO;
			}

			// Fin del informe cuando se han impreso todas las tablas
			iTabla = t;
			if (iTabla >= lTablas.Count)
				iEstado++;
			if (iEstado == NUM_ESTADOS)
			{
				e.HasMorePages = false;
				LiberarBD();
			}
			if (e.HasMorePages)
				iPagina++;
		}

		/// <summary>
		/// Tablas de cargas (filas de Tablas, en su orden y hasta MAX_TABLAS) que usa algún ejercicio
		/// de los días iDiaA..iDiaB.
		/// </summary>
		private List<DataRow> TablasUsadas()
		{
			List<DataRow> lTablas = new List<DataRow>();
			int iCat;
			dvPlanesEjerciciosFT.RowFilter = "Dia >= " + iDiaA.ToString() + " AND Dia <= " + iDiaB.ToString();
			foreach (DataRow drTabla in dsTablas.Tables[0].Rows)
			{
				string sClave = Clave(drTabla);
				for (int k = 0; k < dvPlanesEjerciciosFT.Count; k++)
				{
					if (PosicionTabla(Cargas(k, out iCat), sClave) > -1)
					{
						lTablas.Add(drTabla);
						break;
					}
				}
				if (lTablas.Count == MAX_TABLAS)
					break;
			}
			return lTablas;
		}

		/// <summary>
		/// Cadena de cargas de un ejercicio (fila de dvPlanesEjerciciosFT) en la columna de su
		/// categoría, según la letra de su código: T, P, M, C = 0 a 3 (columnas 5, 7, 9, 11).
		/// </summary>
		private string Cargas(int iEjercicio, out int iCat)
		{
			iCat = "TPMC".IndexOf(dvPlanesEjerciciosFT[iEjercicio][3].ToString()[0]);
			if (iCat == -1)
				return "";
			return dvPlanesEjerciciosFT[iEjercicio][5 + 2 * iCat].ToString();
		}

		/// <summary>
		/// Cabecera "&amp;&amp;&amp;NNX" de una tabla (fila de Tablas) en las cadenas de cargas.
		/// </summary>
		private string Clave(DataRow drTabla)
		{
			return "&&&" + int.Parse(drTabla["Tabla"].ToString()).ToString("00") + drTabla["Tipo"].ToString();
		}

		/// <summary>
		/// Posición de la tabla sClave ("&amp;&amp;&amp;NNX") entre las tablas de una cadena de cargas,
		/// la misma que le da CargarValores; -1 si la cadena no la tiene.
		/// </summary>
		private int PosicionTabla(string sCargas, string sClave)
		{
			int l = sCargas.IndexOf(sClave);
			if (l == -1)
				return -1;
			return sCargas.Substring(0, l).Split(new string[] { "&&&" }, StringSplitOptions.None).Length - 1;
		}
	}
}
