using System;

namespace MiveVio
{
	/// <summary>
	/// Nombre y service pack del sistema operativo en el que se ejecuta el programa.
	/// </summary>
	public static class OSInfo
	{
		public static string Name = Environment.OSVersion.VersionString;
		public static string ServicePack = Environment.OSVersion.ServicePack;
	}
}
