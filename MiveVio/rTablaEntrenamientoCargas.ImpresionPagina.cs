using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace MiveVio
{
	partial class rTablaEntrenamientoCargas
	{
		#region Constantes
		private const int ANCHO_TITULOS = 90;					// Columna de los títulos de las filas
		private const int ANCHO_MINIMO_DIA = 28;				// Ancho mínimo de la columna de un día
		private const int INICIO_TABLA = 170;
		#endregion
		#region Métodos privados
		/// <summary>
		/// Impresión de cada página: la banda de etapas del plan y la tabla de sus días (en columnas
		/// de iMedida de ancho) con la etapa, el día, los test y la intensidad de los ejercicios de
		/// cada categoría. Los días que no caben en la página pasan a las siguientes.
		/// </summary>
		/// <param name="e"></param>
		private void ImpresionPagina(PrintPageEventArgs e)
		{
			string[] sCategorias = { "Físico-técnicos", "Pliométricos", "Musculación", "Carrera" };
			int iNumDias, iDiasPagina, iPrimerDia, iUltimoDia, iDia, iCat, iFilas, iAnchoEtapa, iX, iY, k;
			int iAncho = e.MarginBounds.Width;
			DateTime dtDia;
			string sTest;
			e.HasMorePages = true;
			Impresion i = new Impresion(e);
			i.Web();
			i.Imagen(Global.sPathInformes + "brilato2.img", 833, 108, -60, -28);
			i.Imagen(Global.sPathInformes + "brilato1.img", 100, 84, -7, -7);
			i.Texto("Informe de cargas", fTitulo, Brushes.Black, 130, 20);
			iNumDias = int.Parse(dvPlanes[0][4].ToString());
			i.Texto("Objetivo:", fCabecera, Brushes.Black, 70, 108);
			i.Texto(sObjetivo, fCabecera, Brushes.Gray, 150, 108);
			i.Texto("Fechas:", fCabecera, Brushes.Black, 470, 108);
			i.Texto(dtFechaInicioObjetivo.ToShortDateString() + " - " + dtFechaInicioObjetivo.AddDays(iNumDias - 1).ToShortDateString(), fCabecera, Brushes.Gray, 540, 108);
			// Foto y nombre del entrenador, arriba a la derecha
			k = (int)e.Graphics.MeasureString(sEntrenador, fEjercicios).Width + 4;
			i.Imagen(Global.sPathEntrenadores + "pic" + sCodigoEntrenador + ".img", 48, 64, e.PageBounds.X + e.MarginBounds.Width - k / 2 - 24, 4);
			i.TextoOriginal(sEntrenador, fCabecera, Brushes.Gray, e.PageBounds.X + e.MarginBounds.Width - k, 74);
			i.TextoCentradoPie("- " + iPagina.ToString() + " -", fTexto, Brushes.Black);

			// Banda de etapas de todo el plan: cada etapa ocupa un ancho proporcional a sus días
			iX = 0;
			for (k = 0; k < 3; k++)
			{
				if (iDias[k] <= 0) continue;
				iAnchoEtapa = iAncho * iDias[k] / iTotalDias;
				i.Sombreado(iAnchoEtapa, 16, iX, 140, bBrochas[k]);
				i.Cuadro(iAnchoEtapa, 16, iX, 140, Pens.Gray);
				if (iPorc[k] >= PORC_MINIMO)
					i.TextoCentradoEnPunto(sFases[k] + " " + iPorc[k].ToString() + "%", fTablaNegrita, Brushes.Black, iX + iAnchoEtapa / 2, 148);
				iX += iAnchoEtapa;
			}

			// Días de esta página: el plan entero si cabe, o tantos como quepan con el ancho mínimo
			iMedida = Math.Max((iAncho - ANCHO_TITULOS) / iNumDias, ANCHO_MINIMO_DIA);
			iDiasPagina = (iAncho - ANCHO_TITULOS) / iMedida;
			iPrimerDia = (iPagina - 1) * iDiasPagina;
			iUltimoDia = Math.Min(iNumDias, iPrimerDia + iDiasPagina);

			// Intensidades de los ejercicios de cada día, por categoría (T, P, M, C)
			List<string>[][] lCargas = new List<string>[iUltimoDia - iPrimerDia][];
			int[] iMaxEjercicios = new int[CTE.CATEGORIAS];
			for (iDia = iPrimerDia; iDia < iUltimoDia; iDia++)
			{
				lCargas[iDia - iPrimerDia] = new List<string>[] { new List<string>(), new List<string>(), new List<string>(), new List<string>() };
				dvPlanesEjerciciosFT.RowFilter = "Dia = " + iDia.ToString();
				dvPlanesEjerciciosFT.Sort = "NumEjercicio";
				for (k = 0; k < dvPlanesEjerciciosFT.Count; k++)
				{
					iCat = "TPMC".IndexOf(dvPlanesEjerciciosFT[k][3].ToString()[0]);
					if (iCat == -1) continue;
					lCargas[iDia - iPrimerDia][iCat].Add(Intensidad(iCat, k));
					iMaxEjercicios[iCat] = Math.Max(iMaxEjercicios[iCat], lCargas[iDia - iPrimerDia][iCat].Count);
				}
			}

			// Títulos de las filas de la cabecera
			iY = INICIO_TABLA;
			i.Sombreado(ANCHO_TITULOS, ALTURA_CELDA * 3, 0, iY, Brushes.WhiteSmoke);
			i.Tabla(ANCHO_TITULOS, ALTURA_CELDA * 3, 1, 3, 0, iY, Pens.Gray);
			i.TextoCentradoEnPunto("Día", fTablaNegrita, Brushes.Black, ANCHO_TITULOS / 2, iY + ALTURA_CELDA / 2);
			i.TextoCentradoEnPunto("Fecha", fTablaNegrita, Brushes.Black, ANCHO_TITULOS / 2, iY + ALTURA_CELDA * 3 / 2);
			i.TextoCentradoEnPunto("Test (F/V)", fTablaNegrita, Brushes.Black, ANCHO_TITULOS / 2, iY + ALTURA_CELDA * 5 / 2);
			// Cabecera de cada día: el día de la semana sobre el color de su etapa, la fecha y sus test
			for (iDia = iPrimerDia; iDia < iUltimoDia; iDia++)
			{
				dtDia = dtFechaInicioObjetivo.AddDays(iDia);
				iX = ANCHO_TITULOS + (iDia - iPrimerDia) * iMedida;
				for (k = 0; k < 3; k++)
					if (iDia >= int.Parse(dvPlanes[0][5 + k].ToString()) && iDia <= int.Parse(dvPlanes[0][8 + k].ToString()))
						i.Sombreado(iMedida, ALTURA_CELDA, iX, iY, bBrochas[k]);
				i.Tabla(iMedida, ALTURA_CELDA * 3, 1, 3, iX, iY, Pens.Gray);
				i.TextoCentradoEnPunto(sDiasSemana[Utiles.DiaSemanaNum(dtDia.DayOfWeek)].Substring(0, 3), fTablaNegrita, Brushes.Black, iX + iMedida / 2, iY + ALTURA_CELDA / 2);
				i.TextoCentradoEnPunto(dtDia.ToString("dd/MM"), fTabla, Brushes.Black, iX + iMedida / 2, iY + ALTURA_CELDA * 3 / 2);
				dvPlanesTestFuerza.RowFilter = "Dia = " + iDia.ToString();
				dvPlanesTestVelocidad.RowFilter = "Dia = " + iDia.ToString();
				sTest = (dvPlanesTestFuerza.Count > 0 ? "F" : "") + (dvPlanesTestVelocidad.Count > 0 ? "V" : "");
				i.TextoCentradoEnPunto(sTest, fTablaNegrita, Brushes.DarkRed, iX + iMedida / 2, iY + ALTURA_CELDA * 5 / 2);
			}
			iY += ALTURA_CELDA * 3 + 6;

			// Un bloque por categoría, con una fila por ejercicio del día que más tiene
			for (iCat = 0; iCat < CTE.CATEGORIAS; iCat++)
			{
				iFilas = Math.Max(iMaxEjercicios[iCat], 1);
				// Lo que no cabe sobre el pie de página no se imprime
				iFilas = Math.Min(iFilas, (e.MarginBounds.Height - 30 - iY) / ALTURA_CELDA);
				if (iFilas <= 0) break;
				i.Sombreado(ANCHO_TITULOS, ALTURA_CELDA * iFilas, 0, iY, Brushes.WhiteSmoke);
				i.Cuadro(ANCHO_TITULOS, ALTURA_CELDA * iFilas, 0, iY, Pens.Gray);
				i.TextoCentradoEnPunto(sCategorias[iCat], fTablaNegrita, Brushes.Black, ANCHO_TITULOS / 2, iY + ALTURA_CELDA * iFilas / 2);
				for (iDia = iPrimerDia; iDia < iUltimoDia; iDia++)
				{
					iX = ANCHO_TITULOS + (iDia - iPrimerDia) * iMedida;
					i.Tabla(iMedida, ALTURA_CELDA * iFilas, 1, iFilas, iX, iY, Pens.LightGray);
					for (k = 0; k < iFilas && k < lCargas[iDia - iPrimerDia][iCat].Count; k++)
						i.TextoCentradoEnPunto(lCargas[iDia - iPrimerDia][iCat][k], fTabla, Brushes.Black, iX + iMedida / 2, iY + ALTURA_CELDA * k + ALTURA_CELDA / 2);
				}
				iY += ALTURA_CELDA * iFilas + 6;
			}

			// Fin del informe al llegar al último día del plan
			if (iUltimoDia == iNumDias)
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
		/// Intensidad de un ejercicio (fila de dvPlanesEjerciciosFT): el primer valor de su primera
		/// tabla de cargas (la de Técnica en un T con dos), en porcentaje salvo en los pliométricos.
		/// Vacía si no tiene cargas.
		/// </summary>
		private string Intensidad(int iCat, int iEjercicio)
		{
			string[] sTablas;
			string[][] sAtributos;
			try
			{
				CargarValores(iCat, iEjercicio, out sTablas, out sAtributos);
				if (iCat == 1)
					return sAtributos[0][0].Trim();
				// Con dos tablas T la de Técnica es la segunda (fCargas pone antes C.Ana.Alác.E)
				return Porc(sAtributos[iCat == 0 && sTablas[1] != null ? 1 : 0][0]);
			}
			catch
			{
				return "";										// Sin cargas o mal formadas, como en fPlanDia
			}
		}
		#endregion
	}
}
