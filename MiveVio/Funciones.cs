/*
 * Draws report content onto a supplied Graphics surface and starts the application behind a
 * license check. ImpresionPantalla keeps a vertical cursor that most drawing calls leave just
 * below what they drew. A caller lays out a page by drawing an element, reading getCursor and
 * passing that value as the next iPosY. The wrapping methods share one greedy word-filling loop
 * and one space-padding step. Program.Main picks a data folder, records the path and language in
 * the current user's registry, and opens the main form only when the license file matches a hash
 * of hardware identifiers.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace MiveVio
{
    public class ImpresionPantalla
    {
        private Graphics dc;
        /// <summary>
        /// Y coordinate below the last element drawn; TextoCentradoEnPunto, TextoCentradoCabeza,
        /// TextoCentradoPie and Sombreado leave it untouched.
        /// </summary>
        private int iCursor;
        private int iAnchoPanel;
        private int iAltoPanel;

        public ImpresionPantalla(Graphics _dc, int AnchoPanel, int AltoPanel)
        {
            dc = _dc;
            iCursor = 0;
            iAnchoPanel = AnchoPanel;
            iAltoPanel = AltoPanel;
        }
        public void TextoOriginal(string sTexto, Font fFuente, Brush bColor, int iMargen, int iPosY)
        {
            dc.DrawString(sTexto, fFuente, bColor, iMargen, iPosY);
            iCursor = iPosY + fFuente.Height;
        }
        /// <summary>
        /// Breaks the text into rows no wider than the panel and draws each row centred, starting
        /// at iPosY and moving down one font height per row.
        /// </summary>
        public void TextoCentrado(string sTexto, Font fFuente, Brush bColor, int iPosY)
        {
            int iLongitud, iErase, iHueco, iPosSalto, iMargen, iFilas;
            string sCompleto, sPalabra;
            iHueco = iAnchoPanel;
            iLongitud = (int)dc.MeasureString(sTexto, fFuente).Width;
            // Row estimate from the one-line width: 1500 pixels of text on a 600-pixel panel gives
            // ceil(2.5) = 3. It only decides whether the last row is measured again.
            iFilas = (int)Math.Ceiling((decimal)iLongitud / iHueco);
            iErase = 0;
            sPalabra = "";

            while (dc.MeasureString(sTexto, fFuente).Width > iHueco)
            {
                sCompleto = "";
                // Each pass appends the word found in the previous pass and looks up the next one.
                // The word that would overflow stays in sPalabra and at the head of sTexto, with
                // its length in iErase, so the next row's first pass strips it from sTexto and
                // starts the row with it.
                do
                {
                    sTexto = sTexto.Substring(iErase);
                    sTexto = sTexto.Trim();
                    sCompleto = sCompleto + " " + sPalabra;
                    iErase = sTexto.IndexOf(' ');
                    if (iErase == -1) iErase = sTexto.Length;
                    sPalabra = sTexto.Substring(0, iErase);
                } while (dc.MeasureString(sCompleto + " " + sPalabra, fFuente).Width < iHueco);
                sCompleto = sCompleto.Trim();
                // A line feed inside the row ends the row there. The text after it goes back in
                // front of sTexto with leading CR and LF removed, and the carry state is reset
                // because the pending word is now simply part of sTexto.
                iPosSalto = sCompleto.IndexOf('\n');
                if (iPosSalto > -1)
                {
                    sTexto = sCompleto.Substring(iPosSalto) + " " + sTexto;
                    sCompleto = sCompleto.Substring(0, iPosSalto);
                    sPalabra = "";
                    iErase = 0;
                    while (sTexto.Length > 0 && (sTexto[0] == '\n' || sTexto[0] == '\r')) sTexto = sTexto.Substring(1);
                }
                iLongitud = (int)dc.MeasureString(sCompleto, fFuente).Width;
                // Centring margin: a 500-pixel row on an 800-pixel panel starts at (800 - 500) / 2
                // = 150.
                iMargen = (iAnchoPanel - iLongitud) / 2;
                dc.DrawString(sCompleto, fFuente, bColor, iMargen, iPosY);
                // A row cut at a line feed advances two font heights, leaving an empty row for the
                // break.
                iPosY += fFuente.Height * ((iPosSalto > -1) ? 2 : 1);
            }
            if (iFilas > 1)
                iLongitud = (int)dc.MeasureString(sTexto, fFuente).Width;
            iMargen = (iAnchoPanel - iLongitud) / 2;
            dc.DrawString(sTexto, fFuente, bColor, iMargen, iPosY);
            iCursor = iPosY + fFuente.Height;
        }
        /// <summary>
        /// Centres the text on the point (iMargen, iPosY): text 100 by 20 pixels placed at (400,
        /// 300) is drawn from (350, 290). The cursor is not moved.
        /// </summary>
        public void TextoCentradoEnPunto(string sTexto, Font fFuente, Brush bColor, int iMargen, int iPosY)
        {
            int iAncho, iAlto;
            int iPosicionX, iPosicionY;
            iAncho = (int)dc.MeasureString(sTexto, fFuente).Width;
            iAlto = (int)dc.MeasureString(sTexto, fFuente).Height;
            iPosicionX = iMargen - (iAncho / 2);
            iPosicionY = iPosY - (iAlto / 2);
            dc.DrawString(sTexto, fFuente, bColor, iPosicionX, iPosicionY);
        }
        /// <summary>
        /// Wraps the text between iMargenA and iMargenB and pads each full row with spaces. All
        /// rows are joined with line feeds and drawn with one DrawString at iPosY, and the cursor
        /// advances one font height per line feed.
        /// </summary>
        public string TextoJustificado(string sTexto, Font fFuente, Brush bColor, int iMargenA, int iMargenB, int iPosY)
        {
            int iErase, iPosSalto;
            int iHueco, iCount;
            string sCompleto, sPalabra, sResto;
            iHueco = iMargenB - iMargenA;
            iErase = 0;
            sPalabra = "";
            sResto = "";
            while (sTexto.StartsWith("\r\n", StringComparison.Ordinal))
                sTexto = sTexto.Substring(2);
            // Wrapping stops once the cursor reaches LIMITE_PAGINA.
            while (iCursor < CTE.LIMITE_PAGINA && dc.MeasureString(sTexto, fFuente).Width > iHueco)
            {
                sCompleto = "";
                do
                {
                    sTexto = sTexto.Substring(iErase);
                    sTexto = sTexto.Trim();
                    sCompleto = sCompleto + " " + sPalabra;
                    iErase = sTexto.IndexOf(' ');
                    if (iErase == -1) iErase = sTexto.Length;
                    sPalabra = sTexto.Substring(0, iErase);
                } while (dc.MeasureString(sCompleto + " " + sPalabra, fFuente).Width < iHueco);
                sCompleto = sCompleto.Trim();
                // Adds one space after each word in turn, left to right. The index skips the space
                // it just added and restarts at the beginning of the row once it passes the end. A
                // row without spaces is left as it is.
                iCount = 0;
                // Alineación entre palabras
                while (sCompleto.IndexOf(' ') > -1 && dc.MeasureString(sCompleto, fFuente).Width < iHueco)
                {
                    while (iCount < sCompleto.Length && sCompleto[iCount] != ' ')
                        iCount++;
                    if (iCount >= sCompleto.Length)
                        iCount = 0;
                    else
                    {
                        sCompleto = sCompleto.Insert(iCount, " ");
                        iCount += 2;
                    }
                }
                sResto = sResto + sCompleto + "\n";
                // The cursor is recomputed from iPosY and the line feeds gathered so far: three
                // rows in a 20-pixel font put it at iPosY + 60.
                int iSaltos = getSaltos(sResto);
                iCursor = iPosY + (fFuente.Height * iSaltos);
            }
            // Tratamiento del \n
            while (sTexto != "")
            {
                iPosSalto = sTexto.IndexOf('\n');
                if (iPosSalto == -1)
                {
                    sResto += sTexto;
                    sTexto = "";
                }
                else
                {
                    sResto += sTexto.Substring(0, iPosSalto + 1);
                    sTexto = sTexto.Substring(iPosSalto + 1);
                    iCursor += fFuente.Height;
                }
            }
            dc.DrawString(sResto, fFuente, bColor, iMargenA, iPosY);
            return sTexto;
        }
        /// <summary>
        /// Draws a title followed by a period, then starts the text on the same row. Text that does
        /// not fit continues below through TextoJustificado, spanning from iMargenGeneral to the
        /// panel width.
        /// </summary>
        public void TextoJustificadoConTitulo(string sTitulo, string sTexto, Font fTitulo, Font fTexto, Brush bColor, int iMargenTitulo, int iMargenGeneral, int iPosY)
        {
            sTitulo += '.';
            string sCompleto, sPalabra;
            int iHueco = iAnchoPanel - iMargenGeneral;
            int iFilas;
            int iAnchoTitulo = iMargenTitulo + (int)dc.MeasureString(sTitulo, fTitulo).Width;
            int iLongitud = iAnchoTitulo + (int)dc.MeasureString(sTexto, fTexto).Width;
            // A title 100 pixels wide with a 20-pixel margin gives iAnchoTitulo 120. With 900
            // pixels of text on a 700-pixel span, ceil(1020 / 700) = 2, so the text is split.
            iFilas = (int)Math.Ceiling((decimal)iLongitud / iHueco);
            // Insertar el texto en la primera línea
            if (iFilas > 1)
            {
                sCompleto = "";
                sPalabra = "";
                int iErase = 0;
                // Fills the first row in the space left after the title and also stops when the
                // text runs out. The overflowing word stays at the head of sTexto, so the
                // continuation begins with it.
                do
                {
                    sTexto = sTexto.Substring(iErase);
                    sTexto = sTexto.Trim();
                    sCompleto = sCompleto + " " + sPalabra;
                    iErase = sTexto.IndexOf(' ');
                    if (iErase == -1) iErase = sTexto.Length;
                    sPalabra = sTexto.Substring(0, iErase);
                    iLongitud = iAnchoTitulo + (int)dc.MeasureString(sCompleto + " " + sPalabra, fTexto).Width;
                } while (iLongitud < iHueco && sTexto != "");
                int iCount = 0;

                // Pads the first row the same way TextoJustificado does, up to the width left
                // after the title.
                while (dc.MeasureString(sCompleto, fTexto).Width < iHueco - iAnchoTitulo)
                {
                    while (iCount < sCompleto.Length && sCompleto[iCount] != ' ')
                        iCount++;
                    if (iCount >= sCompleto.Length)
                        iCount = 0;
                    else
                    {
                        sCompleto = sCompleto.Insert(iCount, " ");
                        iCount += 2;
                    }
                }
            }
            else
                sCompleto = sTexto;
            int iPosX = iMargenGeneral + iMargenTitulo;
            dc.DrawString(sTitulo, fTitulo, bColor, iPosX, iPosY);
            iPosX = iMargenGeneral + iAnchoTitulo;
            dc.DrawString(sCompleto, fTexto, bColor, iPosX, iPosY);
            // The continuation starts one title-font height below iPosY, and TextoJustificado
            // moves the cursor on from there.
            iCursor = iPosY + fTitulo.Height;
            if (iFilas > 1)
                TextoJustificado(sTexto, fTexto, bColor, iMargenGeneral, iAnchoPanel, iCursor);
        }
        public void TextoCentradoCabeza(string sTexto, Font fFuente, Brush bColor)
        {
            int iLongitud = (int)dc.MeasureString(sTexto, fFuente).Width;
            int iMargen = (iAnchoPanel - iLongitud) / 2;
            dc.DrawString(sTexto, fFuente, bColor, iMargen, 0);
        }
        /// <summary>
        /// Drawn at panel height minus font height; neither this method nor TextoCentradoCabeza
        /// moves the cursor.
        /// </summary>
        public void TextoCentradoPie(string sTexto, Font fFuente, Brush bColor)
        {
            int iLongitud = (int)dc.MeasureString(sTexto, fFuente).Width;
            int iMargen = (iAnchoPanel - iLongitud) / 2;
            int altura = iAltoPanel - fFuente.Height;
            dc.DrawString(sTexto, fFuente, bColor, iMargen, altura);
        }
        /// <summary>
        /// Draws the image scaled to iAncho by iAlto and moves the cursor below it; if loading
        /// throws, the method returns with the cursor at iPosY.
        /// </summary>
        public void Imagen(string sFichero, int iAncho, int iAlto, int iPosX, int iPosY)
        {
            Image image;
            Bitmap newImage;
            Graphics grafT;
            // The bitmap gets four times the pixels at four times 96 dpi. DrawImage with only a
            // position scales by resolution, so the drawn size stays iAncho by iAlto at 96 dpi
            // while keeping more detail.
            float fDPI = 96.0f * 4;
            iCursor = iPosY;
            try
            {
                image = Utiles.CargarImagen(sFichero);
            }
            catch
            {
                return;
            }
            newImage = new Bitmap(iAncho * 4, iAlto * 4);
            newImage.SetResolution(fDPI, fDPI);
            grafT = Graphics.FromImage(newImage);
           grafT.InterpolationMode = InterpolationMode.HighQualityBicubic;
            grafT.DrawImage(image, 0, 0, iAncho * 4, iAlto * 4);
            grafT.Dispose();
            dc.DrawImage(newImage, iPosX, iPosY);
            newImage.Dispose();
            image.Dispose();
            iCursor += iAlto;
        }
        /// <summary>
        /// Draws the image at its own size; on a load failure the method returns without touching
        /// the cursor.
        /// </summary>
        public void ImagenOriginal(string sFichero, int iPosX, int iPosY)
        {
            Image image;
            try
            {
                image = Utiles.CargarImagen(sFichero);
            }
            catch
            {
                return;
            }
            dc.DrawImage(image, iPosX, iPosY);
            iCursor = iPosY + image.Height;
            image.Dispose();
        }
        /// <summary>
        /// Resizes the whole source to exactly iAncho by iAlto pixels and centres it across the
        /// panel; a load failure leaves the cursor at iPosY.
        /// </summary>
        public void ImagenCentrada(string sFichero, int iAncho, int iAlto, int iPosY)
        {
            int iPosX;
            Image image;
            iCursor = iPosY;
            try
            {
                image = Utiles.CargarImagen(sFichero);
            }
            catch
            {
                return;
            }
            Image newImage = new Bitmap(iAncho, iAlto);
            Graphics grafT = Graphics.FromImage(newImage);
            grafT.InterpolationMode = InterpolationMode.HighQualityBicubic;
            grafT.DrawImage(image, new Rectangle(0, 0, iAncho, iAlto), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
            grafT.Dispose();
            iPosX = (iAnchoPanel - iAncho) / 2;
            dc.DrawImage(newImage, iPosX, iPosY);
            newImage.Dispose();
            image.Dispose();
            iCursor += iAlto;
        }
        public void Sombreado(int iAncho, int iAlto, int iPosX, int iPosY, Brush bBrocha)
        {
            dc.FillRectangle(bBrocha, iPosX, iPosY, iAncho, iAlto);
        }
        /// <summary>
        /// Outlines a rectangle and moves the cursor to its bottom edge; Sombreado fills one and
        /// leaves the cursor as it is.
        /// </summary>
        public void Cuadro(int iAncho, int iAlto, int iPosX, int iPosY, Pen pBoli)
        {
            dc.DrawRectangle(pBoli, iPosX, iPosY, iAncho, iAlto);
            iCursor = iPosY + iAlto;
        }
        /// <summary>
        /// Cell sizes use integer division, so 305 pixels in 3 columns gives 101-pixel cells and 2
        /// pixels stay undrawn. A zero count throws DivideByZeroException. The cursor ends at iPosY
        /// + iFilas × cell height.
        /// </summary>
        public void Tabla(int iAncho, int iAlto, int iColumnas, int iFilas, int iPosX, int iPosY, Pen pBoli)
        {
            int j, i;
            int iStartX = iPosX;
            int iStartY = iPosY;
            int iBaseX = iAncho / iColumnas;
            int iBaseY = iAlto / iFilas;
            for (i = 0; i < iColumnas; i++)
            {
                iStartY = iPosY;
                for (j = 0; j < iFilas; j++)
                {
                    dc.DrawRectangle(pBoli, iStartX, iStartY, iBaseX, iBaseY);
                    iStartY += iBaseY;
                }
                iStartX += iBaseX;
            }
            iCursor = iStartY;
        }

        public void ResetCursor()
        {
            iCursor = 0;
        }
        public void AvanzarCursor(int iAvance)
        {
            iCursor += iAvance;
        }
        public int getCursor()
        {
            return iCursor;
        }
        int getSaltos(string sCadena)
        {
            int i, iCount = 0;
            for (i = 0; i < sCadena.Length; i++)
            {
                if (sCadena[i] == '\n')
                    iCount++;
            }
            return iCount;
        }
        public void setCursor(int Cursor)
        {
            iCursor = Cursor;
        }
    }
    static class Program
    {
        /// <summary>
        /// Punto de entrada principal para la aplicación.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The data folder under roaming application data is used only if it already exists;
            // otherwise the startup folder is used.
            Global.sPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\MiveVio";
            if (!Directory.Exists(Global.sPath))
                Global.sPath = Application.StartupPath;
            Registro();
            string sFile = Global.sPath + "\\MiveVio.esl";
            if (!File.Exists(sFile))
                sFile = Application.StartupPath + "\\MiveVio.esl";
            if (!File.Exists(sFile))
            {
                // Without a license file the user may start the external license manager, and the
                // program exits either way.
                if (MessageBox.Show("El software debe ser activado. ¿Desea ejecutar el administrador de licencias de Vantora Labs?",
                "Vantora Labs Taekwondo", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    System.Diagnostics.Process.Start("PelroVo.exe");
                return;
            }
            else if (ComprobarLicencia(sFile) == 0)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Any exception escaping the main form ends the program without a message.
                try
                {
                    Application.Run(new fPrincipal());
                }
                catch
                {
                }
            }
            else
            {
                MessageBox.Show("Licencia no válida", "Vantora Labs Taekwondo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Stores the startup folder when it differs from the saved one, and loads the language or
        /// writes the default. OpenSubKey returns null for a missing key, so the next call throws
        /// and the catch creates the key with defaults; failures there are ignored.
        /// </summary>
        private static void Registro()
        {
            try
            {
                string sPath;
                Microsoft.Win32.RegistryKey skv = Microsoft.Win32.Registry.CurrentUser;

                skv = skv.OpenSubKey(@"SOFTWARE\Evolucion Sport", true);
                sPath = (string)skv.GetValue(Global.sIDProducto + "Path");
                if (sPath != Application.StartupPath)
                    skv.SetValue(Global.sIDProducto + "Path", Application.StartupPath);
                Global.sIdioma = (string)skv.GetValue(Global.sIDProducto + "Language");
                if (Global.sIdioma == null)
                {
                    Global.sIdioma = Global.sIdiomaDefecto;
                    skv.SetValue(Global.sIDProducto + "Language", Global.sIdiomaDefecto);
                }
            }
            catch
            {
                try
                {
                    Microsoft.Win32.RegistryKey skv = Microsoft.Win32.Registry.CurrentUser;
                    skv = skv.OpenSubKey("SOFTWARE", true);
                    skv.CreateSubKey("Evolucion Sport");
                    skv = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Evolucion Sport", true);
                    skv.SetValue(Global.sIDProducto + "Path", Application.StartupPath);
                    skv.SetValue(Global.sIDProducto + "Language", Global.sIdiomaDefecto);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Returns 0 when the trimmed file content equals the computed code, and 1 when the file
        /// cannot be read or the two differ.
        /// </summary>
        private static int ComprobarLicencia(string sFichero)
        {
            StreamReader temp;
            string sHD;
            string sProcesador, sBios, sRed;
            string licencia;
            string sTemp;
            try
            {
                temp = new StreamReader(sFichero);
                sHD = temp.ReadToEnd();
                temp.Close();
            }
            catch
            {
                return 1;
            }
            // The code is the product ID followed by the processor, BIOS and network identifiers,
            // each passed through Proteccion.AdaptarCodigo, then hashed with MD5 and then SHA-1.
            string s = Global.sIDProducto;
            sProcesador = Proteccion.getIDProcesador().Trim();
            sBios = Proteccion.getCodBIOS().Trim();
            sRed = Proteccion.getCodRed().Trim();
            sTemp = s;
            sProcesador = Proteccion.AdaptarCodigo(sProcesador, 0, 6);
            sTemp += sProcesador;
            sBios = Proteccion.AdaptarCodigo(sBios, 4, 4);
            sTemp += sBios;
            sRed = Proteccion.AdaptarCodigo(sRed, 1, 6);
            sTemp += sRed;
            licencia = Proteccion.getSHA1(Proteccion.getMD5(sTemp));

            sHD = sHD.Trim();
            if (licencia != sHD)
                return 1;

            return 0;
        }
    }
}
