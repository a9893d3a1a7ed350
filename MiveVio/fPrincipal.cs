using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Microsoft.Win32;
using System.Security.Principal;

namespace MiveVio
{
    public partial class fPrincipal : Form
    {
        #region VARIABLES DEL FORMULARIO
        /// <summary>
        /// imgBotones holds normal and hover images in pairs: the even index at rest and the odd
        /// index under the cursor (0/1 personal training, 2/3 plans, 4/5 coaches, 6/7 competitors).
        /// imgOpciones and imgX use 0 at rest and 1 under the cursor. Any entry may be null if its
        /// file failed to load.
        /// </summary>
        private Image[] imgBotones;
        private Image[] imgX;
        private Image[] imgOpciones;
        /// <summary>
        /// Cursor position inside the form at the last mouse press, used as the drag anchor.
        /// </summary>
        private int x;
        private int y;
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// Order matters here. AsignarParametrosGlobales must run first because CargarImagenes
        /// builds its file names from Global.sPathBotones. The images must also be loaded before
        /// the assignments below index into the arrays. The welcome dialog and the version check
        /// both run in this constructor, so the main form appears only after both have finished.
        /// </summary>
        public fPrincipal()
        {
            //parámetros globales
            AsignarParametrosGlobales();

            //inicialización de componentes
            InitializeComponent();

            //Configuración de versiones
            lblAppVersion.Text = Global.sVersion;
            lblWinVersion.Text = OSInfo.Name + " " + OSInfo.ServicePack;

            // Every pixel of exactly RGB(130,130,130) becomes see-through and passes clicks to
            // whatever lies behind. This includes pixels of that colour in the background image.
            Transparencia();
            CargarImagenes();

            //Se carga el fondo del formulario
            pbPT.BackgroundImage = imgBotones[0];
            pbPlanificaciones.BackgroundImage = imgBotones[2];
            pbEntrenadores.BackgroundImage = imgBotones[4];
            pbCompetidores.BackgroundImage = imgBotones[6];
            pbOpciones.BackgroundImage = imgOpciones[0];
            pbX.BackgroundImage = imgX[0];
            //Anuncios y política de privacidad
            fInicio f = new fInicio();
            f.ShowDialog();
            f.Dispose();
            
            //comprobar si hay una nueva versión
            ComprobarVersion();
        }
        #endregion
       
        #region EVENTOS DEL MENÚ y PICTUREBOX

        /// <summary>
        /// Sucede cuando se pulsa el botón de personal training
        /// </summary>
        private void pbPT_Click(object sender, EventArgs e)
        {
            PersonalTraining();
        }

        /// <summary>
        /// Sucede cuando se pulsa el botón de planificaciones
        /// </summary>
        private void pbPlanificaciones_Click(object sender, EventArgs e)
        {
            Planificaciones();
        }

        /// <summary>
        /// Sucede cuando se pulsa el botón de entrenadores
        /// </summary>
        private void pbEntrenadores_Click(object sender, EventArgs e)
        {
            Entrenadores();
        }

        /// <summary>
        /// Sucede cuando se pulsa el botón de competidores
        /// </summary>
        private void pbCompetidores_Click(object sender, EventArgs e)
        {
            Competidores();
        }

        /// <summary>
        /// Sucede cuando se pulsa la X del formulario para salir
        /// </summary>
        private void pbX_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Sucede cuando el cursor del mouse entra en el botón del personal training
        /// </summary>
        private void pbPT_MouseEnter(object sender, EventArgs e)
        {
            pbPT.BackgroundImage = imgBotones[1];
        }

        /// <summary>
        /// Sucede cuando el cursor del mouse abandona el botón de personal training
        /// </summary>
        private void pbPT_MouseLeave(object sender, EventArgs e)
        {
            pbPT.BackgroundImage = imgBotones[0];
        }

        /// <summary>
        /// Sucede cuando el cursor del mouse entra en el botón de planificaciones
        /// </summary>
        private void pbPlanificaciones_MouseEnter(object sender, EventArgs e)
        {
            pbPlanificaciones.BackgroundImage = imgBotones[3];
        }

        /// <summary>
        /// Sucede cuando el cursor del mouse abandona el botón de planificaciones
        /// </summary>
        private void pbPlanificaciones_MouseLeave(object sender, EventArgs e)
        {
            pbPlanificaciones.BackgroundImage = imgBotones[2];
        }

        /// <summary>
        /// Sucede cuando el cursor del mouse entra en el botón de entrenadores
        /// </summary>
        private void pbEntrenadores_MouseEnter(object sender, EventArgs e)
        {
            pbEntrenadores.BackgroundImage = imgBotones[5];
        }

        /// <summary>
        /// Sucede cuando el cursor del mouse abandona el botón de entrenadores
        /// </summary>
        private void pbEntrenadores_MouseLeave(object sender, EventArgs e)
        {
            pbEntrenadores.BackgroundImage = imgBotones[4];
        }

        /// <summary>
        /// Sucede cuando el cursor del mouse entra en el botón de competidores
        /// </summary>
        private void pbCompetidores_MouseEnter(object sender, EventArgs e)
        {
            pbCompetidores.BackgroundImage = imgBotones[7];
        }

        /// <summary>
        /// Sucede cuando el cursor del mouse abandona el botón de competidores
        /// </summary>
        private void pbCompetidores_MouseLeave(object sender, EventArgs e)
        {
            pbCompetidores.BackgroundImage = imgBotones[6];
        }

        /// <summary>
        /// Sucede cuando el cursor del mouse entra en la X
        /// </summary>
        private void pbX_MouseEnter(object sender, EventArgs e)
        {
            pbX.BackgroundImage = imgX[1];
        }

        /// <summary>
        /// Sucede cuando el cursor del mouse abandona la X
        /// </summary>
        private void pbX_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                pbX.BackgroundImage = imgX[0];
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sucede cuando se pulsa el botón de las opciones
        /// </summary>
        private void pbOpciones_Click(object sender, EventArgs e)
        {
            Opciones();
        }

        /// <summary>
        /// Sucede cuando el cursor del mouse entra en el botón de Opciones
        /// </summary>
        private void pbOpciones_MouseEnter(object sender, EventArgs e)
        {
            pbOpciones.BackgroundImage = imgOpciones[1];
        }

        /// <summary>
        /// Sucede cuando el cursor del mouse abandona el botón de Opciones
        /// </summary>
        private void pbOpciones_MouseLeave(object sender, EventArgs e)
        {
            pbOpciones.BackgroundImage = imgOpciones[0];
        }

        /// <summary>
        /// Sucede cuando pulsa el botón izquierdo para arrastrar el panel
        /// </summary>
        private void fPrincipal_MouseDown(object sender, MouseEventArgs e)
        {
            // Dragging works because the form moves along with the cursor, so the client
            // coordinates stay near the anchor. For example, a press at (100, 40) followed by a
            // move to (110, 35) shifts the form 10 right and 5 up. Only presses on the form's own
            // surface start a drag, not presses on the picture boxes. The anchor is stored for any
            // button, but only the left button moves the form.
            x = e.X;
            y = e.Y;
        }

        /// <summary>
        /// Sucede cuando se mueve el mouse por el panel
        /// </summary>
        private void fPrincipal_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                this.Left += e.X - x;
                this.Top += e.Y - y;
            }
        }

        #endregion

        #region METODOS PRIVADOS

        /// <summary>
        /// Obtener los datos del Personal Training y visualizar el formulario correspondiente
        /// </summary>
        private void PersonalTraining()
        {
            fPersonalTraining fPT;

            pbPT.Cursor = Cursors.WaitCursor;

            fPT = new fPersonalTraining();
            try
            {
                // The dialog is shown only when getDatosNecesarios returns true. Otherwise it is
                // disposed without appearing.
                if(fPT.getDatosNecesarios())
                {
                    fPT.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Any exception while opening the dialog is shown to the user. The dialog is
                // disposed and the cursor restored afterwards either way.
                MessageBox.Show("Ha ocurrido un error: " + ex.Message, "Fenix Deportes Entrenamiento", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            fPT.Dispose();
            pbPT.Cursor = Cursors.Arrow;
        }   //termino PersonalTraining

        /// <summary>
        /// Mostrar el formulario de gestión de planificaciones
        /// </summary>
        private void Planificaciones()
        {
            fListaPlanificaciones fLista;

            pbPlanificaciones.Cursor = Cursors.WaitCursor;

            fLista = new fListaPlanificaciones();
            try
            {
                fLista.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ha ocurrido un error: " + ex.Message, "Fenix Deportes Entrenamiento", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            fLista.Dispose();
            pbPlanificaciones.Cursor = Cursors.Arrow;
        }   //termino Planificaciones

        /// <summary>
        /// Mostrar el formulario de gestión de competidores
        /// </summary>
        private void Competidores()
        {
            fListaCompetidores fLista;

            pbCompetidores.Cursor = Cursors.WaitCursor;

            fLista = new fListaCompetidores();
            try
            {
                fLista.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ha ocurrido un error: " + ex.Message, "Fenix Deportes Entrenamiento", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            fLista.Dispose();
            pbCompetidores.Cursor = Cursors.Arrow;
        }   //termino Competidores

        /// <summary>
        /// Mostrar el formulario de gestión de entrenadores
        /// </summary>
        private void Entrenadores()
        {
            fListaEntrenadores fLista;

            pbEntrenadores.Cursor = Cursors.WaitCursor;
            fLista = new fListaEntrenadores();
            try
            {
                fLista.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ha ocurrido un error: " + ex.Message, "Fenix Deportes Entrenamiento", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            fLista.Dispose();
            pbEntrenadores.Cursor = Cursors.Arrow;
        }   //termino Entrenadores

        /// <summary>
        /// Hace que un formulario sea transparente, haciendo que recoja los clicks del ratón en los
        /// componentes sólidos. Es decir, no recibe los eventos del ratón en las porciones transparentes
        /// </summary>
        private void Transparencia()
        {
            //Color transparente
            this.BackColor = Color.FromArgb(130, 130, 130);

            //Propiedades del formulario transparente
            this.TransparencyKey = this.BackColor;
        }   //termino Transparencia
        
        
        /// <summary>
        /// Carga las imágenes del formulario
        /// </summary>
        private void CargarImagenes()
        {
            imgBotones = new Image[8];
            imgOpciones = new Image[2];
            imgX = new Image[2];
            
            //carga de las imágenes de los botones del menú
            for (int i = 0; i < 8; i++)
            {
                try
                {
                    // The name is a fixed prefix, then "0", then the index; for example, index 5
                    // gives "b05". This pattern only holds for indexes 0 to 9.
                    imgBotones[i] = Utiles.CargarImagen(Global.sPathBotones + "b0" + (i).ToString());
                }
                catch
                {
                    // A failed load leaves the slot null, so the button shows no background image
                    // instead of stopping startup.
                    imgBotones[i] = null;
                }
            }

            //carga de las imágenes del botón de opciones
            for (int i = 0; i < 2; i++)
            {
                try
                {
                    imgOpciones[i] = Utiles.CargarImagen(Global.sPathBotones + "p0" + (i).ToString());
                }
                catch
                {
                    imgOpciones[i] = null;
                }
            }

            //carga de las imágenes de la X
            for (int i = 0; i < 2; i++)
            {
                try
                {
                    imgX[i] = Utiles.CargarImagen(Global.sPathBotones + "x0" + (i).ToString());
                }
                catch
                {
                    imgX[i] = null;
                }
            }
        }   //termino CargarImagenes

        /// <summary>
        /// Cargar el formulario de Opciones
        /// </summary>
        private void Opciones()
        {
            fOpciones fOp;

            fOp = new fOpciones();
            fOp.ShowDialog();
            fOp.Dispose();
        }   //termino Opciones

        /// <summary>
        /// Comprueba mediante la web si hay una actualizacion del software disponible
        /// </summary>
        private void ComprobarVersion()
        {
            string sRecibido;

            try
            {
                byte[] bDatosBinarios;

                //conectar con la web
                System.Net.WebClient oClient = new System.Net.WebClient();

                //obtener la versión publicada
                bDatosBinarios = oClient.DownloadData(Global.sURLVersion);
                // The text is decoded as ASCII and compared exactly against sVersion followed by
                // the first two characters of sBuild. With "1.2" and "05", the expected text is
                // "1.205". Any mismatch, including extra whitespace or a lower number, triggers
                // the prompt. sBuild must have at least two characters, because this comparison is
                // outside the try and a shorter value throws out of the constructor.
                sRecibido = System.Text.Encoding.ASCII.GetString(bDatosBinarios);
            }
            catch
            {
                // With no connection, or on any download error, startup continues silently with no
                // prompt.
                return; //al no poder conectar, no se puede comprobar que exista actualización
            }
            if (sRecibido != Global.sVersion + Global.sBuild.Substring(0,2))
            {
                if (MessageBox.Show("Hay una nueva actualización disponible (" + sRecibido + "). Es importante que mantenga el software actualizado, ¿desea descargar ahora la nueva actualización?", "Actualización disponible", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        //se abre la página web de descargas
                        System.Diagnostics.ProcessStartInfo oDatos = new System.Diagnostics.ProcessStartInfo(Global.sURLExtras);
                        // Lets the shell open the address in the default browser instead of
                        // treating it as an executable.
                        oDatos.UseShellExecute = true;
                        System.Diagnostics.Process.Start(oDatos);
                        // The form closes only once the browser has started. If starting it
                        // throws, the error is shown and the form stays open. This runs in the
                        // constructor, before the form has a window, so it closes when it loads.
                        Load += delegate { Close(); };
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("No se ha podido cargar la web de Fenix Deportes: " + ex.Message, "Web de Fenix Deportes", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
        }   //termino ComprobarVersion

    /// <summary>
    /// Asigna los parámetros globales del programa
    /// </summary>
    private void AsignarParametrosGlobales()
        {
            // Global.sPath is expected to have no trailing separator, since each subfolder begins
            // with one.
            Global.sPathBotones = Global.sPath + @"\Media\mbt\";
            Global.sPathEjercicios = Global.sPath + @"\Media\exp\";
            Global.sPathEjerciciosFT = Global.sPath + @"\Media\ex";
            Global.sPathEjerciciosFTx = Global.sPath + @"\Media\exx\";
            Global.sPathEjerciciosInf = Global.sPath + @"\Media\rpe\";
            Global.sPathGifs = Global.sPath + @"\Media\svd\";
            Global.sPathVideos = Global.sPath + @"\Media\bvd\";
            Global.sPathInformes = Global.sPath + @"\Media\rpi\";
            Global.sPathCompetidores = Global.sPath + @"\Media\cmp\";
            Global.sPathEntrenadores = Global.sPath + @"\Media\trp\";
            
            // The Jet 4.0 OLE DB provider exists only for 32-bit processes, so the program must
            // run as x86 to open this database.
            Global.sConexionBD = "Provider=Microsoft.JET.OLEDB.4.0;Data Source=" + Global.sPath + @"\Data\MiveVio.dat;Jet OLEDB:Database Password=<DB_PASSWORD>";
            // The Brushes members are shared system objects, so code that uses these phase colours
            // must not dispose them.
            Global.bFaseA = Brushes.LightGreen;
            Global.bFaseT = Brushes.LightSalmon;
            Global.bFaseR = Brushes.LightCoral;

            // A single PrintDialog is kept globally, so the chosen printer settings carry over
            // between print jobs.
            Global.pdImpresora = new PrintDialog();
        }
        #endregion
    }
}
