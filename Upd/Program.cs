/*
 * Checks that an update can run and then opens the update window. Main finds the installed
 * program's folder in one of several registry locations, requires administrator rights, confirms
 * that all numbered update files are in the working directory, and checks a license file against a
 * code built from this machine's hardware. The user SID must be read first because some registry
 * lookups sit under that SID's hive. The folder lookup must finish before the license check, which
 * reads sPath and sPathUAC. Proteccion supplies the WMI hardware readers, the code trimming and
 * the MD5-then-SHA1 hex hashing used for that comparison. Any failed step shows a message box and
 * returns without starting the form.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.Principal;
using System.Management;

namespace Upd
{
    static class Program
    {
        public const string sVersion = "v1.1.0";        // Versión
        /// <summary>
        /// Prefix of the update file names; with FICHEROS it yields upd110.001 through upd110.033.
        /// </summary>
        public const string sFileVersion = "upd110";    // Nombre del fichero de actualización
        /// <summary>
        /// Sets the size of both file tables and the highest file number that must exist, so
        /// changing it changes both.
        /// </summary>
        public const int FICHEROS = 33;                 // Número total de ficheros a actualizar

        /// <summary>
        /// Filled by ComprobarFicherosInstalacion; index i of both tables refers to the same file,
        /// so source upd110.004 pairs with destination index 3.
        /// </summary>
        public static string[] sFicherosOrigen;         // Tabla de nombres de fichero de origen
        public static string[] sFicherosDestino;        // Tabla de nombres de fichero de destino

        /// <summary>
        /// Set to PRO when the license matches product ID EST0 and to PER when it matches EST1,
        /// always before the form is created.
        /// </summary>
        public static string sEdicion;                  // Tipo de edición del software
        public static string sSID;                      // SID del usuario

        /// <summary>
        /// El punto de entrada principal para la aplicación.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Must run before PathEST, which builds HKEY_USERS registry paths from this SID.
            sSID = getUserID();                         // Obtiene el SID del usuario

            PathEST();                                  // Obtenemos la ruta de instalación del software

            // PathEST swallows every exception, so null here covers both a path that was not found
            // and a failed registry read.
            if (sPath == null)
            {
                MessageBox.Show("No se encuentra la ruta del software Evolución Sport Taekwondo. Para poder instalar la actualización es necesario haber instalado y ejecutado el software previamente", "Actualización " + sVersion, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (!getAdmin())                            // Si el instalador no se ejecuta como administrador
            {
                MessageBox.Show("Para ejecutar el instalador debe tener permisos de administrador. Si está utilizando Windows Vista o superior, haga clic sobre el fichero ejecutable con el botón derecho y seleccione la opción \"Ejecutar como administrador\"", "Actualización " + sVersion, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The check shows its own error message, so this returns silently.
            if (!ComprobarFicherosInstalacion())        // Comprueba que existen todos los ficheros de instalación
                return;

            // EST0 is tried first, so a license that matches both IDs yields PRO. Each call reads
            // the license file and queries WMI again.
            if (ComprobarLicencia("EST0") == 0)
            {
                sEdicion = "PRO";
                // Visual style settings must be applied before the first window is created, which
                // is why each branch calls them just before Application.Run.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new frmUpd());
            }
            else if (ComprobarLicencia("EST1") == 0)
            {
                sEdicion = "PER";
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new frmUpd());
            }
            else
            {
                MessageBox.Show("El software Evolución Sport Taekwondo no ha sido aún activado, o bien la licencia no es válida. Por favor, compruebe su correcta activación y funcionamiento, y después inténtelo de nuevo", "Actualización " + sVersion, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
        }

        /// <summary>
        /// Comprobamos que existen todos los ficheros de la instalación
        /// </summary>
        /// <returns></returns>
        private static bool ComprobarFicherosInstalacion()
        {
            // Inicializamos las tablas de nombres de fichero de origen y destino
            sFicherosOrigen = new string[FICHEROS];
            sFicherosDestino = new string[FICHEROS];

            // Nombres de los ficheros de destino
            sFicherosDestino[3] = "\\Media\\rpi\\rmd0.img";
            // Destination entries start with a backslash, so they can be appended directly to a
            // folder path that has no trailing separator.
            sFicherosDestino[4] = "\\Media\\rpi\\rmd1.img";
            sFicherosDestino[5] = "\\Media\\rpi\\rmd2.img";
            sFicherosDestino[6] = "\\Media\\bvd\\MABD001";
            sFicherosDestino[7] = "\\Media\\bvd\\MABD002";
            sFicherosDestino[8] = "\\Media\\bvd\\MABD003";
            sFicherosDestino[9] = "\\Media\\bvd\\MABD004";
            sFicherosDestino[10] = "\\Media\\bvd\\MANT001";
            sFicherosDestino[11] = "\\Media\\bvd\\MANT002";
            sFicherosDestino[12] = "\\Media\\bvd\\MANT003";
            sFicherosDestino[13] = "\\Media\\bvd\\MLUM002";
            sFicherosDestino[14] = "\\Media\\bvd\\MLUM003";
            sFicherosDestino[15] = "\\Media\\exp\\MABD001";
            sFicherosDestino[16] = "\\Media\\exp\\MABD002";
            sFicherosDestino[17] = "\\Media\\exp\\MABD003";
            sFicherosDestino[18] = "\\Media\\exp\\MABD004";
            sFicherosDestino[19] = "\\Media\\exp\\MANT001";
            sFicherosDestino[20] = "\\Media\\exp\\MANT002";
            sFicherosDestino[21] = "\\Media\\exp\\MANT003";
            sFicherosDestino[22] = "\\Media\\exp\\MLUM002";
            sFicherosDestino[23] = "\\Media\\exp\\MLUM003";
            sFicherosDestino[24] = "\\Media\\svd\\MABD001";
            sFicherosDestino[25] = "\\Media\\svd\\MABD002";
            sFicherosDestino[26] = "\\Media\\svd\\MABD003";
            sFicherosDestino[27] = "\\Media\\svd\\MABD004";
            sFicherosDestino[28] = "\\Media\\svd\\MANT001";
            sFicherosDestino[29] = "\\Media\\svd\\MANT002";
            sFicherosDestino[30] = "\\Media\\svd\\MANT003";
            sFicherosDestino[31] = "\\Media\\svd\\MLUM002";
            sFicherosDestino[32] = "\\Media\\svd\\MLUM003";

            // Comprobamos que existen todos los ficheros de la instalación
            for (int i = 0; i < FICHEROS; i++)
            {
                // Source names are relative, so they are looked up in the current working
                // directory: i = 0 checks upd110.001 and i = 32 checks upd110.033. The loop stops
                // at the first missing file and leaves the later source entries null.
                sFicherosOrigen[i] = sFileVersion + "." + (i + 1).ToString("000");
                if (!File.Exists(sFicherosOrigen[i]))
                {
                    MessageBox.Show("Faltan ficheros para la instalación, no es posible continuar", "Actualización " + Program.sVersion, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Obtenemos la ruta de instalación del software
        /// </summary>
        private static void PathEST()
        {
            // Tries eight registry locations in a fixed order: HKCU, then HKLM, then the per-user
            // VirtualStore copies of the HKLM key reached through HKEY_USERS with the SID, through
            // HKCU Software\Classes and through HKEY_CLASSES_ROOT, each in its Wow6432Node form
            // before the plain form. In every key EST0Path wins over EST1Path. Any exception,
            // including a non-string value failing the cast, leaves sPath and sPathUAC as they
            // were.
            try
            {
                RegistryKey key = Registry.CurrentUser;
                key = key.OpenSubKey("SOFTWARE\\Evolucion Sport");
                if (key != null)
                {
                    sPath = (String)key.GetValue("EST0Path");
                    if (sPath == null)
                    {
                        sPath = (String)key.GetValue("EST1Path");
                    }
                }
                // Each later block runs only while no earlier location has produced a path.
                if (sPath == null)
                {
                    key = Registry.LocalMachine;
                    key = key.OpenSubKey("SOFTWARE\\Evolucion Sport");
                    if (key != null)
                    {
                        sPath = (String)key.GetValue("EST0Path");
                        if (sPath == null)
                        {
                            sPath = (String)key.GetValue("EST1Path");
                        }
                    }
                }
                if (sPath == null)
                {
                    key = Registry.Users;
                    key = key.OpenSubKey(sSID + "_Classes\\VirtualStore\\MACHINE\\SOFTWARE\\Wow6432Node\\Evolucion Sport");
                    if (key != null)
                    {
                        sPath = (String)key.GetValue("EST0Path");
                        if (sPath == null)
                        {
                            sPath = (String)key.GetValue("EST1Path");
                        }
                    }
                }
                if (sPath == null)
                {
                    key = Registry.Users;
                    key = key.OpenSubKey(sSID + "_Classes\\VirtualStore\\MACHINE\\SOFTWARE\\Evolucion Sport");
                    if (key != null)
                    {
                        sPath = (String)key.GetValue("EST0Path");
                        if (sPath == null)
                        {
                            sPath = (String)key.GetValue("EST1Path");
                        }
                    }
                }
                if (sPath == null)
                {
                    key = Registry.CurrentUser;
                    key = key.OpenSubKey("Software\\Classes\\VirtualStore\\MACHINE\\SOFTWARE\\Wow6432Node\\Evolucion Sport");
                    if (key != null)
                    {
                        sPath = (String)key.GetValue("EST0Path");
                        if (sPath == null)
                        {
                            sPath = (String)key.GetValue("EST1Path");
                        }
                    }
                }
                if (sPath == null)
                {
                    key = Registry.CurrentUser;
                    key = key.OpenSubKey("Software\\Classes\\VirtualStore\\MACHINE\\SOFTWARE\\Evolucion Sport");
                    if (key != null)
                    {
                        sPath = (String)key.GetValue("EST0Path");
                        if (sPath == null)
                        {
                            sPath = (String)key.GetValue("EST1Path");
                        }
                    }
                }
                if (sPath == null)
                {
                    key = Registry.ClassesRoot;
                    key = key.OpenSubKey("VirtualStore\\MACHINE\\SOFTWARE\\Wow6432Node\\Evolucion Sport");
                    if (key != null)
                    {
                        sPath = (String)key.GetValue("EST0Path");
                        if (sPath == null)
                        {
                            sPath = (String)key.GetValue("EST1Path");
                        }
                    }
                }
                if (sPath == null)
                {
                    key = Registry.ClassesRoot;
                    key = key.OpenSubKey("VirtualStore\\MACHINE\\SOFTWARE\\Evolucion Sport");
                    if (key != null)
                    {
                        sPath = (String)key.GetValue("EST0Path");
                        if (sPath == null)
                        {
                            sPath = (String)key.GetValue("EST1Path");
                        }
                    }
                }

                // Obtiene la ruta equivalente en la carpeta de virtualización
                sPathUAC = setRutaUAC(sPath);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Construye la ruta de la aplicación en la carpeta de virtualización
        /// </summary>
        /// <param name="sRuta">Ruta original del programa</param>
        /// <returns>Ruta dentro de VirtualStore, o null si no hay ruta original</returns>
        public static string setRutaUAC(string sRuta)
        {
            // Null passes straight through, so PathEST can call this without checking first.
            if (sRuta == null)
                return null;

            string sRutaUAC;
            sRutaUAC = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            sRutaUAC += "\\VirtualStore";
            // Substring(2) drops the drive letter and colon, so C:\Apps\Prog becomes the local
            // application data folder plus \VirtualStore\Apps\Prog. That is where UAC file
            // virtualization redirects writes to protected folders.
            sRutaUAC += sRuta.Substring(2);
            return sRutaUAC;
        }

        /// <summary>
        /// Comprueba que el programa se ha ejecutado en modo administrador
        /// </summary>
        /// <returns></returns>
        private static bool getAdmin()
        {
            try
            {
                // IsInRole judges the current token, so under UAC a non-elevated administrator
                // gets false. An exception also counts as not being an administrator.
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal(identity);
                return principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Comprueba la licencia
        /// </summary>
        /// <param name="sIDProducto">ID del producto EST0 o EST1</param>
        /// <returns></returns>
        private static int ComprobarLicencia(string sIDProducto)
        {
            string sCompleto, sCodProcesador, sCodBIOS, sCodRed, sCodigoActivacion;
            StreamReader reader;

            // Busca el fichero de licencia (en la carpeta de datos, en la de instalación y en la de virtualización)
            string sRutaLicencia = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\MiveVio\\MiveVio.esl";
            // Searches the roaming application data folder first, then the install folder, then
            // its VirtualStore copy. The last candidate is kept even if it does not exist, so the
            // read below fails and the method returns 1.
            if (!File.Exists(sRutaLicencia))
            {
                sRutaLicencia = sPath + "\\MiveVio.esl";
            }
            if (!File.Exists(sRutaLicencia))
            {
                sRutaLicencia = sPathUAC + "\\MiveVio.esl";
            }

            // Lee la licencia
            try
            {
                // Any failure to open or read the file returns 1 instead of throwing.
                reader = new StreamReader(sRutaLicencia);
                sCompleto = reader.ReadToEnd();
                reader.Close();
            }
            catch
            {
                return 1;   // No se ha podido leer el fichero de licencia
            }

            // Prepara los códigos para la comprobación
            sCodProcesador = Proteccion.getIDProcesador().Trim();
            sCodBIOS = Proteccion.getCodBIOS().Trim();
            sCodRed = Proteccion.getCodRed().Trim();
            sCodigoActivacion = sIDProducto;
            sCodProcesador = Proteccion.AdaptarCodigo(sCodProcesador, 0, 6);
            sCodigoActivacion += sCodProcesador;
            sCodBIOS = Proteccion.AdaptarCodigo(sCodBIOS, 4, 4);
            sCodigoActivacion += sCodBIOS;
            sCodRed = Proteccion.AdaptarCodigo(sCodRed, 1, 6);
            sCodigoActivacion += sCodRed;

            // Comprueba la licencia
            if (Proteccion.getSHA1(Proteccion.getMD5(sCodigoActivacion)) != sCompleto.Trim())
            {
                return 1;   // Licencia no válida
            }
            else
            {
                return 0;   // Licencia ok
            }
        }

        /// <summary>
        /// Obtiene el SID del usuario
        /// </summary>
        /// <returns>SID</returns>
        private static string getUserID()
        {
            // Recover User SID
            ManagementScope scope = new ManagementScope(@"\\.\root\cimv2");
            // Logon type 2 selects interactive sessions, so the SID belongs to the user logged on
            // at the console. That user can differ from the account the process runs under when it
            // is elevated with other credentials. The first associated account found is returned,
            // and null when no session yields one.
            string query = "select * from win32_logonsession where logontype = 2";
            ManagementObjectSearcher objectSearcher = new ManagementObjectSearcher(scope, new SelectQuery(query));
            foreach (ManagementObject session in objectSearcher.Get())
            {
                string authId = session["LogonId"].ToString();
                // Role=Dependent marks the session as the dependent side of Win32_LoggedOnUser, so
                // the associators returned are the accounts logged on in that session.
                var userQuery = new RelatedObjectQuery("associators of {Win32_LogonSession.LogonId='" + authId + "'} WHERE AssocClass=Win32_LoggedOnUser Role=Dependent");
                var userSearcher = new ManagementObjectSearcher(scope, userQuery);
                foreach (ManagementObject user in userSearcher.Get())
                {
                    return (string)user.GetPropertyValue("SID");
                }
            }
            return null;
        }

        /// <summary>
        /// Starts null, and PathEST depends on that: every lookup after the first runs only while
        /// this is still null.
        /// </summary>
        internal static string sPath = null;            // Ruta de instalación
        /// <summary>
        /// Derived from sPath by setRutaUAC; stays null when no install path is found or the lookup
        /// throws first.
        /// </summary>
        private static string sPathUAC = null;          // Ruta de instalación en la carpeta de virtualización
    }

    /// <summary>
    /// Clase Proteccion: Metodos y funciones para proteger el software
    /// </summary>
    public static class Proteccion
    {
        /// <summary>
        /// Obtiene el MD5 de una cadena de texto dada.
        /// </summary>
        /// <param name="str">Texto que se quiere aplicar el algoritmo MD5</param>
        /// <returns>Texto md5</returns>
        public static string getMD5(string str)
        {
            int i;

            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            ASCIIEncoding enc = new ASCIIEncoding();
            Byte[] barr = null;
            StringBuilder sb = new StringBuilder();

            // ASCIIEncoding turns every non-ASCII character into '?', so such characters all hash
            // alike. Each of the 16 bytes becomes two lowercase hex digits, giving 32 characters.
            barr = md5.ComputeHash(enc.GetBytes(str));
            for (i = 0; i < barr.Length; i++)
            {
                sb.AppendFormat("{0:x2}", barr[i]);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Obtiene el SHA1 de una cadena de texto dada.
        /// </summary>
        /// <param name="str">Texto que se quiere aplicar el algoritmo SHA1</param>
        /// <returns>Texto sha1</returns>
        public static string getSHA1(string str)
        {
            int i;

            System.Security.Cryptography.SHA1 sha1 = System.Security.Cryptography.SHA1.Create();
            ASCIIEncoding enc = new ASCIIEncoding();
            Byte[] barr = null;
            StringBuilder sb = new StringBuilder();

            // Same encoding and formatting as getMD5; SHA1's 20 bytes give 40 hex characters.
            barr = sha1.ComputeHash(enc.GetBytes(str));
            for (i = 0; i < barr.Length; i++)
            {
                sb.AppendFormat("{0:x2}", barr[i]);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds a text dump of every property of every processor as "Name: value" entries, each
        /// preceded by CRLF. A null or empty value leaves just "Name: ", and array elements are
        /// each followed by a space. Any exception discards the partial text and returns an empty
        /// string, as does meeting a processor with no properties.
        /// </summary>
        public static string getPCInfo()
        {
            string sCadena = "";
            string[] sTabla;
            string sElemento;
            ushort[] cTabla;
            string cElemento;
            ManagementObjectSearcher cSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_Processor");
            try
            {
                foreach (ManagementObject cRetObj in cSearcher.Get())
                {
                    if (cRetObj.Properties.Count <= 0)
                    {
                        return "";
                    }

                    foreach (PropertyData cPropVal in cRetObj.Properties)
                    {
                        sCadena += "\r\n" + cPropVal.Name + ": ";

                        if (cPropVal.Value != null && cPropVal.Value.ToString() != "")
                        {
                            // Dispatches on the runtime type name. Types other than string and
                            // ushort arrays, including other array types, fall to ToString.
                            switch (cPropVal.Value.GetType().ToString())
                            {
                                case "System.String[]":
                                    sTabla = (string[])cPropVal.Value;
                                    sElemento = "";
                                    foreach (string s in sTabla)
                                    {
                                        sElemento = sElemento + s + " ";
                                    }
                                    sCadena += sElemento;
                                    break;

                                case "System.UInt16[]":
                                    cTabla = (ushort[])cPropVal.Value;
                                    cElemento = "";
                                    foreach (ushort c in cTabla)
                                    {
                                        cElemento = cElemento + c.ToString() + " ";
                                    }
                                    sCadena += cElemento;
                                    break;

                                default:
                                    sCadena += cPropVal.Value.ToString();
                                    break;
                            }
                        }
                    }
                }
            }
            catch
            {
                return "";
            }
            return sCadena;
        }

        /// <summary>
        /// Returns the ProcessorId of the first processor that has one. It returns an empty string
        /// when none has one or WMI fails; with several processors, the enumeration order decides
        /// which is used.
        /// </summary>
        public static string getIDProcesador()
        {
            ManagementObjectSearcher cSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_Processor");
            try
            {
                foreach (ManagementObject cRetObj in cSearcher.Get())
                {
                    if (cRetObj.Properties.Count <= 0)
                    {
                        return "";
                    }
                    foreach (PropertyData cPropVal in cRetObj.Properties)
                    {
                        if (cPropVal.Name == "ProcessorId" && cPropVal.Value != null)
                        {
                            return cPropVal.Value.ToString();
                        }
                    }
                }
            }
            catch
            {
                return "";
            }
            return "";
        }
        /// <summary>
        /// Returns the BIOS ReleaseDate exactly as WMI reports it, a CIM datetime string. It
        /// returns empty when the property is absent or the query fails.
        /// </summary>
        public static string getCodBIOS()
        {
            ManagementObjectSearcher cSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_BIOS");
            try
            {
                foreach (ManagementObject cRetObj in cSearcher.Get())
                {
                    if (cRetObj.Properties.Count <= 0)
                    {
                        return "";
                    }
                    foreach (PropertyData cPropVal in cRetObj.Properties)
                    {
                        if (cPropVal.Name == "ReleaseDate" && cPropVal.Value != null)
                        {
                            return cPropVal.Value.ToString();
                        }
                    }
                }
            }
            catch
            {
                return "";
            }
            return "";
        }
        /// <summary>
        /// Returns the SettingID of the first network adapter configuration WMI enumerates with a
        /// non-null value. Adapters are not filtered by state, so the result depends on enumeration
        /// order; it is empty on failure.
        /// </summary>
        public static string getCodRed()
        {
            ManagementObjectSearcher cSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration");
            try
            {
                foreach (ManagementObject cRetObj in cSearcher.Get())
                {
                    if (cRetObj.Properties.Count <= 0)
                    {
                        return "";
                    }
                    foreach (PropertyData cPropVal in cRetObj.Properties)
                    {
                        if (cPropVal.Name == "SettingID" && cPropVal.Value != null)
                        {
                            return cPropVal.Value.ToString();
                        }
                    }
                }
            }
            catch
            {
                return "";
            }
            return "";
        }
        /// <summary>
        /// AdaptarCodigo: Recorta/expande un código y devuelve un código
        /// </summary>
        /// <param name="sCodigo">Código a recortar/expandir</param>
        /// <param name="iPrimerCaracter">Primer caracter</param>
        /// <param name="iCaracteres">Número de caracteres del código de salida</param>
        /// <returns></returns>
        public static string AdaptarCodigo(string sCodigo, int iPrimerCaracter, int iCaracteres)
        {
            // Null is treated as empty, which yields a result made entirely of x.
            if (sCodigo == null)
            {
                sCodigo = "";
            }
            // A code shorter than iCaracteres is read from index 0 and padded on the right with x,
            // so ("AB", 1, 6) gives ABxxxx. Otherwise the code is cut from iPrimerCaracter, so
            // ("ABCDEFGH", 4, 4) gives EFGH.
            if (sCodigo.Length < iCaracteres)
            {
                iPrimerCaracter = 0;
            }
            while (sCodigo.Length < iCaracteres) { sCodigo += "x"; }

            return sCodigo.Substring(iPrimerCaracter, iCaracteres);
        }
    }
}
