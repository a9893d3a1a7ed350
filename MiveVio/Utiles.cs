/*
 * Static helpers that store image files with every byte shifted by CODE, do week and month-length
 * arithmetic, and pad or trim date and time text. CargarImagen and GuardarImagen are exact
 * inverses, and Semanas over a date range relies on DiaSemanaNum's Monday-first numbering.
 */
using System;
using System.IO;
using System.Drawing;

namespace MiveVio
{
	public static class Utiles
	{
		//====================================================================================================
		//	Valores Privados
		//----------------------------------------------------------------------------------------------------
		private const int CODE = 128;

		//====================================================================================================
		//	Utiles de programación...
		//----------------------------------------------------------------------------------------------------
		public static Image CargarImagen(string sFichero)
		{
			Image img;
			byte[] imgdatos;
			MemoryStream ms;

			imgdatos = File.ReadAllBytes(sFichero);

			//Descodificar el array de bytes para poder abrirlo...
			for (int i = 0; i < imgdatos.Length; i++)
				imgdatos[i] -= CODE;

			// The stream is not disposed because GDI+ reads from it for the lifetime of the
			// returned Image.
			ms = new MemoryStream(imgdatos);

			img = Image.FromStream(ms);

			return img;
		}

		public static void GuardarImagen(Image img, string sFichero)
		{
			MemoryStream ms = new MemoryStream();
			img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
			byte[] imgdatos = ms.ToArray();

			//Codificar el array de bytes para no saber que es...
			for (int i = 0; i < imgdatos.Length; i++)
				imgdatos[i] += CODE;

			File.WriteAllBytes(sFichero, imgdatos);
		}

		public static int bool2int(bool bValor)
		{
			if (bValor == false)
				return 0;
			else
				return 1;
		}

		public static int Semanas(int iDias)
		{
			int iResto;
			int iSemanas;

			// Rounds up to whole weeks: 10 days gives 1 with remainder 3, so 2; a negative count
			// is never rounded up.
			iSemanas = iDias / 7;	//Las completas
			iResto = iDias % 7;
			if (iResto > 0)
				iSemanas++;

			return iSemanas;
		}

		public static int Semanas(DateTime dtInicio, DateTime dtFin)
		{
			DateTime dtInicioSemana;
			DateTime dtFinSemana;
			TimeSpan ts;
			int iSemanas, iDias;

			// Moves the start back to its Monday and the end forward to the following Monday, so
			// the span counts whole Monday-first weeks touching both dates; Wednesday to Friday of
			// one week spans 7 days and returns 1.
			dtInicioSemana = dtInicio.AddDays(-DiaSemanaNum(dtInicio.DayOfWeek));
			dtFinSemana = dtFin.AddDays(7 - DiaSemanaNum(dtFin.DayOfWeek));

			ts = dtFinSemana - dtInicioSemana;
			iDias = ts.Days;
			iSemanas = iDias / 7;

			return iSemanas;
		}

		public static int DiasDelMes(int iMes, int iYear)
		{
			int[] iDiasMes = {31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31};

			if (iMes < 1 || iMes > 12)
				return -1;
			else
			{
				if (iMes == 2)
				{
					// Gregorian rule: a year divisible by 4 is a leap year unless it is divisible
					// by 100 but not by 400, so 1900 gives 28 and 2000 gives 29.
					if (iYear % 4 == 0)
					{
						if (iYear % 100 == 0)
						{
							if (iYear % 400 == 0)
								return 29;
							return 28;
						}
						else
							return 29;
					}
					else
						return 28;
				}

				return iDiasMes[iMes - 1];
			}
		}

		public static string FormatoMS(string sValor)
		{
			// Pads milliseconds on the left: "5" becomes "005", "45" becomes "045".
			if (sValor.Length == 1)
				return "00" + sValor;
			else if (sValor.Length == 2)
				return "0" + sValor;
			return sValor;
		}

		public static string FormatoS(string sValor)
		{
			// Pads a single digit to two, such as "7" to "07"; empty or longer text is returned
			// unchanged.
			if (sValor.Length == 1)
				return "0" + sValor;
			return sValor;
		}

		public static string FormatoFecha(string sFecha)
		{
			for (int i = 0; i < sFecha.Length; i++)
			{
				// Cuts at the first space, dropping a time that follows a date; the new length
				// equals i, which ends the loop.
				if (sFecha[i] == ' ')
					sFecha = sFecha.Substring(0, i);
			}
			
			return sFecha;
		}

		public static string FormatoFechaYear2(string sFecha)
		{
			string sFechaResult;
			int iLenFecha = sFecha.Length;
			// Keeps all but the last four characters and re-adds the last two, so "ab/cd/wxyz"
			// becomes "ab/cd/yz"; text shorter than four characters makes Substring throw.
			sFechaResult = sFecha.Substring(0, iLenFecha - 4);
			sFechaResult += sFecha[iLenFecha - 2];
			sFechaResult += sFecha[iLenFecha - 1];
			return sFechaResult;
		}

		public static string DiaSemana(DayOfWeek dow)
		{
			switch (dow)
			{
				case DayOfWeek.Monday:
					return "Lunes";
				case DayOfWeek.Tuesday:
					return "Martes";
				case DayOfWeek.Wednesday:
					return "Miércoles";
				case DayOfWeek.Thursday:
					return "Jueves";
				case DayOfWeek.Friday:
					return "Viernes";
				case DayOfWeek.Saturday:
					return "Sábado";
				case DayOfWeek.Sunday:
					return "Domingo";
				default:
					return "";
			}
		}

		public static int DiaSemanaNum(DayOfWeek dow)
		{
			// Numbers Monday first, from 0 to 6, unlike DayOfWeek, where Sunday is 0; values
			// outside the enum give -1.
			switch (dow)
			{
				case DayOfWeek.Monday:
					return 0;
				case DayOfWeek.Tuesday:
					return 1;
				case DayOfWeek.Wednesday:
					return 2;
				case DayOfWeek.Thursday:
					return 3;
				case DayOfWeek.Friday:
					return 4;
				case DayOfWeek.Saturday:
					return 5;
				case DayOfWeek.Sunday:
					return 6;
				default:
					return -1;
			}
		}
	}
}
