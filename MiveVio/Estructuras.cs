/*
 * Declares shared constants and three plain data structs for an exercise entry, a training plan
 * and a technical-tactical exercise; the structs hold no behaviour, so the code that fills them
 * gives the values their meaning. The structs are value types whose array fields hold references,
 * so copying a struct copies only those references, and the copy and the original then share the
 * same arrays.
 */
using System;

namespace MiveVio
{
    /// <summary>
    /// Of these constants, ImpresionPantalla reads only LIMITE_PAGINA.
    /// </summary>
    public static class CTE
    {
        public const int CATEGORIAS = 4;
        public const int MAX = 200;
        public const int MAX_COMBO = 8;
        public const int NUM_COMPETIDORES = 999;
        public const int NUM_ENTRENADORES = 999;
        public const int ALTURA = 80;
        public const int ANCHO = 84;
        public const int EJERCICIOS_TT = 7;
        /// <summary>
        /// Vertical cursor value at which TextoJustificado stops breaking text into justified rows;
        /// any text still left is then added without wrapping.
        /// </summary>
        public const int LIMITE_PAGINA = 1045;
    }

    public struct Ejercicio
    {
        public string sCodigo;
        public string sDescripcion;
        public string sAux;
    }
    /// <summary>
    /// Per-exercise data is spread across parallel arrays and jagged arrays. The struct allocates
    /// none of them, so each array field stays null until it is assigned.
    /// </summary>
    public struct Planificacion
    {
        public string sObjetivo;
        public string sEntrenadores;
        public DateTime dtFechaInicio;
        public DateTime dtFechaObjetivo;
        public int iNumDias;
        public int iDiaInicioFaseA;
        public int iDiaInicioFaseT;
        public int iDiaInicioFaseR;
        public int iDiaFinFaseA;
        public int iDiaFinFaseT;
        public int iDiaFinFaseR;
        public string[] sListaEjerciciosFT;
        public string[] sListaEjerciciosFTSesion;
        public string[][] sListaEjerciciosFTCargasT;
        public string[][] sListaEjerciciosFTCargasP;
        public string[][] sListaEjerciciosFTCargasM;
        public string[][] sListaEjerciciosFTCargasC;
        public string[][] sListaEjerciciosFTCargasObservacionesT;
        public string[][] sListaEjerciciosFTCargasObservacionesP;
        public string[][] sListaEjerciciosFTCargasObservacionesM;
        public string[][] sListaEjerciciosFTCargasObservacionesC;
        public int[][] iListaEjerciciosFTMaterial;
        public string[] sListaSesionesTT;
        public bool[] bTestFuerza;
        public bool[] bTestVelocidad;
    }
    public struct TecnicoTacticoEjercicio
    {
        public int iTipoMaterial;
        public int iColaboracionOposicion;
        public int iAreaTrabajo;
        public bool bRepeticionesTiempo;
        public int iRepTiempoA;
        public int iRepTiempoB;
        public int iSeries;
        public int iPausaRepeticiones;
        public int iPausaSeriesA;
        public int iPausaSeriesB;
        public int iIntensidad;
        public string sObservaciones;
        public string sNombre;
        public string[] sListaEjerciciosA;
        public string[] sListaEjerciciosB;
        public char[] cComienzo;
        public bool bTrabajoConjunto;
        public int iDuracion;
    }
}
