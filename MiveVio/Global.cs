/*
 * Holds application-wide settings in static fields: product and version identifiers, a build
 * label, language codes, a connection string, folder paths, web addresses, three brushes and a
 * print dialog. Fields without initializers stay null until something assigns them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Management;

namespace MiveVio
{
	public static class Global
	{
		public static string sIDProducto = "EST0";
		public static string sVersion = "v1.1";
		static public DateTime dtFechaBuild = new DateTime(2011, 7, 11);
		/// <summary>
		/// Static initializers run in textual order, so dtFechaBuild must stay above this line; the
		/// date text follows the current culture's short date format.
		/// </summary>
		public static string sBuild = ".0 (" + dtFechaBuild.ToShortDateString() + ")";
		public static string sIdioma;
		public static string sIdiomaDefecto = "SP";
		public static string sConexionBD;
		public static int iTiempoInicio = 3;	//Segundos...
		public static string sPath;
		public static string sPathBotones;
		public static string sPathEjercicios;
		public static string sPathEjerciciosFT;
		public static string sPathEjerciciosFTx;
		public static string sPathEjerciciosInf;
		public static string sPathGifs;
		public static string sPathVideos;
		public static string sPathInformes;
		public static string sPathCompetidores;
		public static string sPathEntrenadores;
		public static string sURL = "http://www.sportsoftware.example";
		public static string sURLExtras = sURL + "/extras.html";
		public static string sURLTextoPT = sURL + "/pt/pttext";
		/// <summary>
		/// Built from sURL and sIDProducto, which are initialized earlier; moving them below this
		/// line would make them concatenate as empty text.
		/// </summary>
		public static string sURLVersion = sURL + "/ver/" + sIDProducto;
		public static string sURLVideoTutoriales = @"http://www.youtube.com/view_play_list?p=0000000000000000";

		public static Brush bFaseA;
		public static Brush bFaseT;
		public static Brush bFaseR;

		public static PrintDialog pdImpresora;
	}
}
