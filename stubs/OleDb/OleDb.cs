// Sustituto de System.Data.OleDb con el proveedor Microsoft.JET.OLEDB.4.0 (base de datos de Access),
// que Mono no implementa. Pasa el trabajo a SQLite a través de Mono.Data.Sqlite: abre el fichero de la
// cadena de conexión ("Data Source", la contraseña de Jet no se usa) y traduce el SQL de Access que el
// programa envía para que SQLite dé las mismas respuestas que Jet. Solo tiene los miembros que el
// programa usa. Los tipos son internos: los del programa ganan a los de System.Data (aviso CS0436).
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	/// <summary>
	/// Tipos de parámetro de OleDb: solo las fechas.
	/// </summary>
	internal static class OleDbType
	{
		public const DbType Date = DbType.DateTime;
	}

	internal class OleDbConnection : IDisposable
	{
		internal SqliteConnection cn;

		static OleDbConnection()
		{
			//Funciones de Access que SQLite no tiene o tiene con otro sentido.
			SqliteFunction.RegisterFunction(typeof(Format));
			SqliteFunction.RegisterFunction(typeof(Str));
		}

		public OleDbConnection(string sConexion)
		{
			//Del "Data Source" de Jet, ruta de Windows, al fichero de SQLite.
			string sFichero = Regex.Match(sConexion, @"Data Source=([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value.Replace('\\', '/');
			cn = new SqliteConnection("Data Source=" + sFichero + ";FailIfMissing=True");
		}

		public void Open() { cn.Open(); }
		public void Close() { cn.Close(); }
		public void Dispose() { cn.Dispose(); }
	}

	internal class OleDbCommand : IDisposable
	{
		internal SqliteCommand cm;

		public OleDbCommand(string sSQL, OleDbConnection cn)
		{
			cm = new SqliteCommand(Traducir(sSQL), cn.cn);
		}

		/// <summary>
		/// Los "?" se enlazan por posición; el nombre no cuenta, como en OleDb.
		/// </summary>
		public SqliteParameterCollection Parameters { get { return cm.Parameters; } }

		public void Dispose() { cm.Dispose(); }

		/// <summary>
		/// El SQL de Access en el dialecto de SQLite.
		/// </summary>
		private static string Traducir(string sSQL)
		{
			//[Tabla.Columna] es un nombre de Access; para SQLite serían una sola columna.
			sSQL = Regex.Replace(sSQL, @"\[(\w+)\.(\w+)\]", "$1.$2");
			//Literales entre comillas dobles.
			sSQL = Regex.Replace(sSQL, "\"([^\"]*)\"", "'$1'");
			//El + junto a una cadena une cadenas; en SQLite es ||.
			sSQL = Regex.Replace(sSQL, @"\s*\+\s*(?=')|(?<=')\s*\+\s*", " || ");
			//Jet devuelve el DISTINCT ordenado por todas sus columnas.
			Match m = Regex.Match(sSQL, @"^\s*SELECT\s+DISTINCT\s+(.*?)\s+FROM\s", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			if (m.Success && sSQL.IndexOf("ORDER BY", StringComparison.OrdinalIgnoreCase) == -1)
			{
				sSQL += " ORDER BY " + string.Join(", ", Enumerable.Range(1, m.Groups[1].Value.Split(',').Length));
			}
			return sSQL;
		}
	}

	internal class OleDbDataAdapter : IDisposable
	{
		internal SqliteDataAdapter da;

		public OleDbDataAdapter(OleDbCommand cm) { da = new SqliteDataAdapter(cm.cm); }

		public int Fill(DataSet ds) { return da.Fill(ds); }
		public int Update(DataSet ds) { return da.Update(ds); }
		public void Dispose() { da.Dispose(); }
	}

	internal class OleDbCommandBuilder : IDisposable
	{
		private SqliteCommandBuilder cb;

		public OleDbCommandBuilder(OleDbDataAdapter da) { cb = new SqliteCommandBuilder(da.da); }

		public void Dispose() { cb.Dispose(); }
	}

	/// <summary>
	/// Format(x, "fmt") de Access: el número con el formato, en la cultura actual.
	/// </summary>
	[SqliteFunction(Name = "format", Arguments = 2, FuncType = FunctionType.Scalar)]
	internal class Format : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			return args[0] is DBNull ? args[0] : Convert.ToDouble(args[0]).ToString((string)args[1]);
		}
	}

	/// <summary>
	/// Str(x) de Access: el número con un espacio delante si no es negativo.
	/// </summary>
	[SqliteFunction(Name = "str", Arguments = 1, FuncType = FunctionType.Scalar)]
	internal class Str : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			if (args[0] is DBNull) { return args[0]; }
			double d = Convert.ToDouble(args[0]);
			return (d < 0 ? "" : " ") + d.ToString(CultureInfo.InvariantCulture);
		}
	}
}
