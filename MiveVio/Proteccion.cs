/*
 * Builds text that identifies the machine and hashes strings to hex digests, all through static
 * methods with no shared state. The hardware readers query WMI classes (processor, BIOS, network
 * adapter configuration) through ManagementObjectSearcher and return an empty string on any
 * failure. AdaptarCodigo cuts or pads a code to a fixed width, and getMD5 or getSHA1 turns a
 * string into a digest.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Management;

namespace MiveVio
{
    public static class Proteccion
    {
        /// <summary>
        /// Returns the MD5 digest as 32 lowercase hex characters, two per byte of the 16-byte hash.
        /// </summary>
        public static string getMD5(string str)
        {
            int i;
            MD5 md5 = MD5.Create();

            //Transformamos la cadena en un vector de bytes ASCII

            ASCIIEncoding encoding = new ASCIIEncoding();
            byte[] stream = null;
            StringBuilder sb = new StringBuilder();
            // ASCIIEncoding turns each non-ASCII character into '?', so different non-ASCII
            // strings of the same length can give the same digest.
            stream = md5.ComputeHash(encoding.GetBytes(str));
            for (i = 0; i < stream.Length; i++)
            {
                // "x2" pads each byte to two digits, so 0x0A becomes "0a" rather than "a" and the
                // output length stays fixed.
                sb.AppendFormat("{0:x2}", stream[i]);
            }
            return sb.ToString();
        }
        /// <summary>
        /// Same steps as getMD5, but the 20-byte SHA-1 hash gives 40 hex characters.
        /// </summary>
        public static string getSHA1(string str)
        {
            int i;
            SHA1 sha1 = SHA1.Create();

            //Transformamos la cadena en un vector de bytes ASCII

            ASCIIEncoding encoding = new ASCIIEncoding();
            byte[] stream = null;
            StringBuilder sb = new StringBuilder();
            stream = sha1.ComputeHash(encoding.GetBytes(str));
            for (i = 0; i < stream.Length; i++)
            {
                sb.AppendFormat("{0:x2}", stream[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Joins every property of every processor instance into one text, each on its own line as
        /// "Name: value".
        /// </summary>
        public static string getPCInfo()
        {
            string cadena = "";
            ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT * FROM Win32_Processor");

            try
            {
                foreach (ManagementObject managementObject in mos.Get())
                {
                    // An instance with no properties returns "" at once and drops any text already
                    // built for earlier processors.
                    if (managementObject.Properties.Count <= 0)
                        return "";

                    foreach (PropertyData propertyData in managementObject.Properties)
                    {
                        cadena = cadena + "\r\n" + propertyData.Name + ": ";
                        // A null or empty value still leaves the "Name: " label, with nothing
                        // after it.
                        if (propertyData.Value != null && propertyData.Value.ToString() != "")
                        {
                            // Array values are matched by their runtime type name and joined with
                            // a trailing space, so {1, 2} gives "1 2 ".
                            switch (propertyData.Value.GetType().ToString())
                            {
                                case "System.String[]":
                                    string[] str = (string[])propertyData.Value;

                                    string sCadenas = "";
                                    foreach (string st in str)
                                    {
                                        sCadenas = sCadenas + st + " ";
                                    }

                                    cadena += sCadenas;
                                    break;

                                case "System.UInt16[]":
                                    ushort[] shorts = (ushort[])propertyData.Value;

                                    string sNumeros = "";
                                    foreach (ushort shrt in shorts)
                                    {
                                        sNumeros = sNumeros + shrt.ToString() + " ";
                                    }

                                    cadena += sNumeros;
                                    break;

                                default:
                                    cadena += propertyData.Value.ToString();
                                    break;
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any WMI failure throws away the partial text and returns "", just as when there
                // are no processors.
                return "";
            }

            return cadena;
            
        }

        /// <summary>
        /// Returns the ProcessorId of the first processor that has a non-null one. A null value
        /// moves on to the next instance instead of stopping.
        /// </summary>
        public static string getIDProcesador()
        {
            ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT * FROM Win32_Processor");

            try
            {
                foreach (ManagementObject managementObject in mos.Get())
                {
                    if (managementObject.Properties.Count <= 0)
                        return "";

                    foreach (PropertyData propertyData in managementObject.Properties)
                    {
                        if (propertyData.Name == "ProcessorId")
                        {
                            if (propertyData.Value != null)
                                return propertyData.Value.ToString();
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
        /// Returns the BIOS ReleaseDate exactly as WMI formats it, with no date parsing.
        /// </summary>
        public static string getCodBIOS()
        {
            ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT * FROM Win32_BIOS");

            try
            {
                foreach (ManagementObject managementObject in mos.Get())
                {
                    if (managementObject.Properties.Count <= 0)
                        return "";

                    foreach (PropertyData propertyData in managementObject.Properties)
                    {
                        if (propertyData.Name == "ReleaseDate")
                        {
                            if (propertyData.Value != null)
                                return propertyData.Value.ToString();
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
        /// Returns the SettingID of the first adapter configuration, in WMI's enumeration order,
        /// whose value is not null.
        /// </summary>
        public static string getCodRed()
        {
            ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration");

            try
            {
                foreach (ManagementObject managementObject in mos.Get())
                {
                    if (managementObject.Properties.Count <= 0)
                        return "";

                    foreach (PropertyData propertyData in managementObject.Properties)
                    {
                        if (propertyData.Name == "SettingID")
                        {
                            if (propertyData.Value != null)
                                return propertyData.Value.ToString();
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
        /// Makes a code exactly iCaracteres long, starting at iPrimerCaracter. For example,
        /// ("ABCDEFGH", 2, 3) gives "CDE".
        /// </summary>
        public static string AdaptarCodigo(string sCodigo, int iPrimerCaracter, int iCaracteres)
        {
            if (sCodigo == null)
                sCodigo = "";

            // A short code ignores the requested start and is read from index 0, because after
            // padding it holds only iCaracteres characters.
            if (sCodigo.Length < iCaracteres)
            {
                iPrimerCaracter = 0;
            }

            // Pads with 'x', so ("ABC", 2, 5) becomes "ABCxx" and returns "ABCxx".
            while (sCodigo.Length < iCaracteres)
            {
                sCodigo = sCodigo + "x";
            }

            // With a long enough code, iPrimerCaracter plus iCaracteres must not pass the length,
            // or Substring throws.
            return sCodigo.Substring(iPrimerCaracter, iCaracteres);
        }
    }
}
