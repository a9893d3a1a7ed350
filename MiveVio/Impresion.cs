using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;



namespace MiveVio
{
	/// <summary>
	/// Herramienta para automatizar acciones dentro de la impresión en la que será utilizada
	/// </summary>
	public class Impresion
	{
		// Evento de impresión
		PrintPageEventArgs e;

		// Contexto gráfico
		Graphics dc;

		// Posición actual respecto del vertical
		int iCursor;


		/// <summary>
		/// Constructora de la clase
		/// </summary>
		/// <param name="_PrintPageEventArgs">Evento de impresión</param>
		public Impresion( PrintPageEventArgs _PrintPageEventArgs )
		{
			// Coge los valores
			e = _PrintPageEventArgs;

			// Inicializa el cursor
			iCursor = 0;

			// Coge el contexto gráfico para no tener que extraelo
			// cada vez que lo queramos usar
			dc = e.Graphics;
		}


		/// <summary>
		/// Método para imprimir un texto permitiendo el salto de línea
		/// </summary>
		/// <param name="sTexto">Texto a escribir</param>
		/// <param name="fFuente">Fuente a utilizar</param>
		/// <param name="bColor">Color de pluma</param>
		/// <param name="iMargen">Margen derecho sobre el margen del informe</param>
		/// <param name="iPosY">Posición vertical</param>
		public void Texto( string sTexto, Font fFuente, Brush bColor, int iMargen, int iPosY )
		{
			string cadena;
			string palabra;

			// Medimos las dimensiones
			// tanto de la zona de impresión
			int Ancho = e.MarginBounds.Width - iMargen;

			// como de la cadena
			int anchoCadena = (int)dc.MeasureString( sTexto, fFuente ).Width;	
			// Estimated number of lines from the total width. Only the lines before the last one
			// are split word by word.
			int lineas = (int)Math.Ceiling( (decimal)anchoCadena / Ancho );


			// Preparamos las variables de ayuda
			int posInc = 0;
			palabra = "";

			// Bucle para ir imprimiendo las lineas completas
			for( int ii = 1; ii < lineas; ii++ )
			{
				// Inicializa la palabra a escribir
				cadena = "";

				// Mientras entre la cadena real no llegue al máximo
				// vamos incrementando palabra a palabra

				SizeF tamañoTexto;
				// Adds words until the measured width reaches Ancho. The word that overflows is
				// kept in palabra and opens the next line.
				do
				{
			   		// Extraemos la cadena
					sTexto = sTexto.Substring( posInc );
					sTexto = sTexto.Trim();

					// Añadimos la palabra a la línea
					cadena = cadena + " " + palabra;

					// Obtenemos la longitud hacia la siguiente palabra
					posInc = sTexto.IndexOf( ' ' );
					// Si no hay espacios estamos en la última palabra
					// hay que ajustarlo
					if( posInc == -1 )
					{
						// With no space left, the whole remainder counts as one word.
						posInc = sTexto.Length;
					}

					// Cogemos la siguiente palabra
					palabra = sTexto.Substring( 0, posInc );

					// Medimos para ver si toca hacer un salto de línea
					tamañoTexto = dc.MeasureString( cadena + " " + palabra, fFuente );
				}
				// Fin del bucle para llenar una línea
				while( tamañoTexto.Width < Ancho );


				// Imprime la línea concreta
				cadena = cadena.Trim();
				dc.DrawString( cadena, fFuente, bColor, new PointF( iMargen, iPosY ) );
				// El siguiente salto será como un título
				iPosY = iPosY + ( fFuente ).Height;
			}


			// Imprime la última línea: el resto empieza por la palabra pendiente, aún sin imprimir
			dc.DrawString( sTexto, fFuente, bColor, new PointF( iMargen, iPosY ) );

			// Actualiza el cursor
			iCursor = iPosY + ( fFuente ).Height;
		}


		/// <summary>
		/// Imprime un texto en la posición específica
		/// </summary>
		/// <param name="sTexto">Texto a escribir</param>
		/// <param name="fFuente">Fuente a utilizar</param>
		/// <param name="bColor">Color del pincel</param>
		/// <param name="iMargen">Margen derecho sobre el borde del informe</param>
		/// <param name="iPosY">Posición vertical</param>
		public void TextoOriginal( string sTexto, Font fFuente, Brush bColor, int iMargen, int iPosY )
		{
			// Imprime el texto
			dc.DrawString( sTexto, fFuente, bColor, new PointF( iMargen, iPosY ) );

			// El siguiente salto será como un título
			iCursor = iPosY + ( fFuente ).Height;
		}


		/// <summary>
		/// Imprime un texto en el centro de la página
		/// </summary>
		/// <param name="sTexto">Texto a escribir</param>
		/// <param name="fFuente">Fuente a utilizar</param>
		/// <param name="bColor">Color del pincel</param>
		/// <param name="iPosY">Posición vertical</param>
		public void TextoCentrado( string sTexto, Font fFuente, Brush bColor, int iPosY )
		{
			string cadena;
			string palabra;

			// Medimos las dimensiones
			// tanto de la zona de impresión
			int Ancho = e.MarginBounds.Width;

			// como de la cadena
			int anchoCadena = (int)dc.MeasureString( sTexto, fFuente ).Width;	


			// Preparamos las variables de ayuda
			int posInc = 0;
			palabra = "";

			// Bucle para ir imprimiendo las lineas completas
			while( dc.MeasureString( sTexto, fFuente ).Width > Ancho )
			{
				// Inicializa la palabra a escribir
				cadena = "";

				// Mientras entre la cadena real no llegue al máximo
				// vamos incrementando palabra a palabra
				SizeF tamañoTexto;
				do
				{
		   			// Extraemos la cadena
					sTexto = sTexto.Substring( posInc );
					sTexto = sTexto.Trim();

					// Añadimos la palabra a la línea
					cadena = cadena + " " + palabra;

					// Obtenemos la longitud hacia la siguiente palabra
					posInc = sTexto.IndexOf( ' ' );
					// Si no hay espacios estamos en la última palabra
					// hay que ajustarlo
					if( posInc == -1 )
					{
						posInc = sTexto.Length;
					}

					// Cogemos la siguiente palabra
					palabra = sTexto.Substring( 0, posInc );

					// Medimos para ver si toca hacer un salto de línea
					tamañoTexto = dc.MeasureString( cadena + " " + palabra, fFuente );
				}
				// Fin del bucle para llenar una línea
				while( tamañoTexto.Width < Ancho );


				cadena = cadena.Trim();
				// Comprobamos y saltamos si aparecen los \n
				int posSalto = cadena.IndexOf( '\n' );
				// A newline inside the line ends it early. The rest goes back to sTexto, and an
				// extra blank line is added below.
				if( posSalto > -1 )
				{
					// Leading \n and \r characters are removed so the next line does not start
					// empty.
					sTexto = cadena.Substring( posSalto ) + " " + sTexto;
					cadena = cadena.Substring( 0, posSalto );
					palabra = "";
					posInc = 0;

					// Detectar cuantos \n o \r hay y eliminar
					while( sTexto.Length > 0 && ( sTexto[ 0 ] == '\n' || sTexto[ 0 ] == '\r' ) )
					{
						sTexto = sTexto.Substring( 1 );
					}
				}

				// Calculamos el margen izdo.
				SizeF tamañoFrase = dc.MeasureString( cadena, fFuente );
				// Horizontal centring within the margin width. Example: width 700 and text 300
				// give a left margin of 200.
				int MargenIzdo = ( e.MarginBounds.Width - (int)tamañoFrase.Width ) / 2;

				// Imprime la línea concreta
				dc.DrawString( cadena, fFuente, bColor, new PointF( MargenIzdo, iPosY ) );
				// El siguiente salto será como un título
				iPosY += ( fFuente ).Height + ( ( posSalto > -1 ) ? fFuente.Height : 0 );
			}


			// Calculamos el margen izdo. de la última frase
			anchoCadena = (int)dc.MeasureString( sTexto, fFuente ).Width;
			int MiMargenIzdo = ( e.MarginBounds.Width - anchoCadena ) / 2;

			// Imprime la línea concreta
			dc.DrawString( sTexto, fFuente, bColor, new PointF( MiMargenIzdo, iPosY ) );

			// Actualiza el cursor
			iCursor = iPosY + ( fFuente ).Height;
		}


		/// <summary>
		/// Método para imprimir un texto centrado en un punto
		/// </summary>
		/// <param name="sTexto">Texto a escribir</param>
		/// <param name="fFuente">Fuente a utilizar</param>
		/// <param name="bColor">Color del pincel</param>
		/// <param name="iMargen">Margen horizontal del centro</param>
		/// <param name="iPosY">Posición vertical sobre el que se centrará</param>
		public void TextoCentradoEnPunto( string sTexto, Font fFuente, Brush bColor, int iMargen, int iPosY )
		{
			// Medimos las dimensiones
			// tanto de la zona de impresión
			int Ancho = (int)dc.MeasureString( sTexto, fFuente ).Width;

			// como de la cadena
			int Alto = (int)dc.MeasureString( sTexto, fFuente ).Height;

			// Calculamos el margen izdo. y la altura
			int MargenIzdo = iMargen - Ancho / 2;
			// Centres vertically on iPosY as well as horizontally on iMargen.
			iPosY -= Alto / 2;


			// Imprime la línea concreta
			dc.DrawString( sTexto, fFuente, bColor, new PointF( MargenIzdo, iPosY ) );
		}


		/// <summary>
		/// Método para imprimir un texto justificado permitiendo separar en varias páginas
		/// </summary>
		/// <param name="sTexto">Texto a escribir</param>
		/// <param name="fFuente">Fuente a utilizar</param>
		/// <param name="bColor">Color de pluma</param>
		/// <param name="iMargen">Margen derecho sobre el margen del informe</param>
		/// <param name="iPosY">Posición vertical</param>
		/// <returns>Texto sobrante que no ha podido entrar</returns>
		public string TextoJustificado( string sTexto, Font fFuente, Brush bColor, int iMargen, int iPosY )
		{
			// Cadena auxiliar para almacenar la de salida
			string cadenaSalida = "";

			string cadena;
			string palabra;


			// Medimos las dimensiones
			// tanto de la zona de impresión
			int Ancho = e.MarginBounds.Width - iMargen;

			// como de la cadena
			SizeF tamañoTexto = dc.MeasureString( sTexto, fFuente );
			int anchoCadena = (int)tamañoTexto.Width;


			// Preparamos las variables de ayuda
			int posInc = 0;
			cadena = "";
			palabra = "";
				

			// Comprobar si esta vacío
			if( sTexto == "" )
			{
				return "";
			}


			// Comprobamos los saltos de líneas vacías del principio
			while( sTexto.Length > 1 && sTexto.Substring( 0, 2 ) == "\r\n" ) 
			{
				sTexto = sTexto.Substring( 2 );
			}


			// Bucle para ir imprimiendo las lineas completas
			while( iCursor < CTE.LIMITE_PAGINA )
			{
				if( dc.MeasureString( sTexto, fFuente ).Width <= Ancho )
				{
					break;
				}

				// Inicializa la palabra a escribir
				cadena = "";

				// Mientras entre la cadena real no llegue al máximo
				// vamos incrementando palabra a palabra
				SizeF tamañoFrase;
				do
				{
		   			// Extraemos la cadena
					sTexto = sTexto.Substring( posInc );
					sTexto = sTexto.Trim();

					// Añadimos la palabra a la línea
					cadena = cadena + " " + palabra;

					// Obtenemos la longitud hacia la siguiente palabra
					posInc = sTexto.IndexOf( ' ' );
					// Si no hay espacios estamos en la última palabra
					// hay que ajustarlo
					if( posInc == -1 )
					{
						posInc = sTexto.Length;
					}

					// Cogemos la siguiente palabra
					palabra = sTexto.Substring( 0, posInc );

					// Medimos para ver si toca hacer un salto de línea
					tamañoFrase = dc.MeasureString( cadena + " " + palabra, fFuente );
				}
				// Fin del bucle para llenar una línea
				while( tamañoFrase.Width < Ancho );
					

				// Justificamos hacia la derecha
				cadena = cadena.Trim();
				int dcha = 0;
				// Full justification: a space is doubled after each word, moving left to right and
				// starting again from the beginning, until the line reaches Ancho. A line without
				// spaces is left as it is.
				while( cadena.IndexOf( ' ' ) > -1 && dc.MeasureString( cadena, fFuente ).Width < Ancho )
				{
					// Colcar espacios hasta conseguir justificar, siguiendo desde el último insertado
					int longitud = cadena.Length;
					for( ; dcha < longitud && cadena[ dcha ] != ' '; dcha++ );

					// Inserta un espacio a la derecha
					if( dcha < longitud )
					{
						cadena = cadena.Insert( dcha, " " );
						dcha += 2;
					}
					else
					{
						dcha = 0;
					}
				}


				// Almacena la línea concreta para imprimirla al final
				cadenaSalida = cadenaSalida + cadena + "\n";


				// Cuantas veces ha saltado
				int iSaltos = getSaltos( cadenaSalida );
				// El siguiente salto será como un título
				iCursor = iPosY + ( fFuente ).Height * iSaltos;
			}


			// Añade el resto del texto línea a línea mientras quepa
			while( iCursor < CTE.LIMITE_PAGINA )
			{
				// Busca el siguiente salto de línea
				int posSalto = sTexto.IndexOf( '\n' );
				// The last fragment without a newline is always added, even if it passes the
				// limit.
				if( posSalto == -1 )
				{
					cadenaSalida = cadenaSalida + sTexto;
					sTexto = "";
					break;
				}
				else
				{
					cadenaSalida = cadenaSalida + sTexto.Substring( 0, posSalto + 1 );
					sTexto = sTexto.Substring( posSalto + 1 );
				}

				// El siguiente salto será como un título
				iCursor += ( fFuente ).Height;
			}

			// Imprimimos el texto completo
			dc.DrawString( cadenaSalida, fFuente, bColor, new PointF( iMargen, iPosY ) );

			// Returns the text that did not fit, or an empty string if everything was printed.
			return sTexto;
		}



		/// <summary>
		/// Método para imprimir un texto justificado con un título al inicio en negrita
		/// </summary>
		/// <param name="sTitulo">Título del texto a escribir</param>
		/// <param name="sTexto">Texto a escribir</param>
		/// <param name="fTitulo">Fuente a utilizar para el título</param>
		/// <param name="fTexto">Fuente a utilizar para el texto</param>
		/// <param name="bColor">Color de pluma</param>
		/// <param name="iMargenTitulo">Margen del título sobre el margen general</param>
		/// <param name="iMargenGeneral">Margen derecho sobre el margen del informe</param>
		/// <param name="iPosY">Posición vertical</param>
		/// <returns>Texto sobrante que no ha podido entrar</returns>
		public string TextoJustificadoConTitulo( string sTitulo, string sTexto, Font fTitulo, Font fTexto, Brush bColor, int iMargenTitulo, int iMargenGeneral, int iPosY )
		{
			// Concatenamos un '.' al título
			sTitulo = sTitulo + '.';

			string cadena;
			string palabra;


			// Medimos las dimensiones
			// 1. tanto de la zona de impresión
			int Ancho = e.MarginBounds.Width - iMargenGeneral;

			// 2. del título
			int Dcho = iMargenTitulo + (int)dc.MeasureString( sTitulo, fTitulo ).Width;

			// 3. como de la cadena
			int anchoCadena = Dcho + (int)dc.MeasureString( sTexto, fTexto ).Width;	
			// The estimate includes the title offset, so a short body can still need a second
			// line.
			int lineas = (int)Math.Ceiling( (decimal)anchoCadena / Ancho );

			// Comprobamos si hay saltos
			if( lineas > 1 )
			{
				// Inicializa la palabra a escribir
				cadena = "";
				palabra = "";

				// Mientras entre la cadena real no llegue al máximo
				// vamos incrementando palabra a palabra
				int posInc = 0;
				do
				{
		   			// Extraemos la cadena
					sTexto = sTexto.Substring( posInc );
					sTexto = sTexto.Trim();

					// Añadimos la palabra a la línea
					cadena = cadena + " " + palabra;

					// Obtenemos la longitud hacia la siguiente palabra
					posInc = sTexto.IndexOf( ' ' );
					// Si no hay espacios estamos en la última palabra
					// hay que ajustarlo
					if( posInc == -1 )
					{
						posInc = sTexto.Length;
					}

					// Cogemos la siguiente palabra
					palabra = sTexto.Substring( 0, posInc );

					// Medimos para ver si toca hacer un salto de línea
					anchoCadena = Dcho + (int)dc.MeasureString( cadena + " " + palabra, fTexto ).Width;
				}
				// Fin del bucle para llenar una línea
				while( anchoCadena < Ancho && sTexto != "" );


				// Justificamos hacia la derecha
				cadena = cadena.Trim();
				int dcha = 0;
				while( cadena.IndexOf( ' ' ) > -1 && dc.MeasureString( cadena, fTexto ).Width < Ancho - Dcho )
				{
					// Colcar espacios hasta conseguir justificar, siguiendo desde el último insertado
					int longitud = cadena.Length;
					for( ; dcha < longitud && cadena[ dcha ] != ' '; dcha++ );

					// Inserta un espacio a la derecha
					if( dcha < longitud )
					{
						cadena = cadena.Insert( dcha, " " );
						dcha += 2;
					}
					else
					{
						dcha = 0;
					}
				}
			}
			else
			{
				cadena = sTexto;
			}

			// Imprimimos el texto completo
			int posX = iMargenGeneral + iMargenTitulo;
			dc.DrawString( sTitulo, fTitulo, bColor, new PointF( posX, iPosY ) );
			posX = iMargenGeneral + Dcho;
			dc.DrawString( cadena, fTexto, bColor, new PointF( posX, iPosY ) );

			// Actualiza el cursor
			iCursor = iPosY + ( fTitulo.Height );

			// Imprime el resto si lo hay
			if( lineas > 1 )
			{
				// The rest goes to TextoJustificado at the general margin, below the title line.
				// The overflow it returns is handed back.
				return TextoJustificado( sTexto, fTexto, bColor, iMargenGeneral, iCursor );
			}
			return "";
		}


		/// <summary>
		/// Imprime un texto centrado en la cabecera de la página
		/// </summary>
		/// <param name="sTexto">Texto a escribir</param>
		/// <param name="fFuente">Fuente a utilizar</param>
		/// <param name="bColor">Color del pincel</param>
		public void TextoCentradoCabeza( string sTexto, Font fFuente, Brush bColor )
		{
			int anchoCadena = (int)dc.MeasureString( sTexto, fFuente ).Width;

			// Imprime el texto
			int MargenIzdo = ( e.MarginBounds.Width - anchoCadena ) / 2;
			int iPosY = 0;

			// Imprime el texto
			dc.DrawString( sTexto, fFuente, bColor, new PointF( MargenIzdo, iPosY ) );
		}


		/// <summary>
		/// Imprime un texto al final de página
		/// </summary>
		/// <param name="sTexto">Texto a escribir</param>
		/// <param name="fFuente">Fuente a utilizar</param>
		/// <param name="bColor">Color del pincel</param>
		public void TextoCentradoPie( string sTexto, Font fFuente, Brush bColor )
		{
			int anchoCadena = (int)dc.MeasureString( sTexto, fFuente ).Width;

			int MargenIzdo = ( e.MarginBounds.Width - anchoCadena ) / 2;
			// Places the text at the bottom of the margin area, one font height above it.
			int iPosY = e.MarginBounds.Height - fFuente.Height;

			// Imprime el texto
			dc.DrawString( sTexto, fFuente, bColor, new PointF( MargenIzdo, iPosY ) );
		}


		/// <summary>
		/// Método para imprimir un círculo en la posición x, y
		/// </summary>
		/// <param name="x">Columna de inicio del centro del círculo</param>
		/// <param name="y">Fila de inicio del centro del círculo</param>
		/// <param name="iDiametro">Diámetro</param>
		/// <param name="bBrocha">Brocha</param>
		public void Circulo( int x, int y, int iDiametro, Brush bBrocha )
		{
			dc.FillEllipse( bBrocha, x - iDiametro / 2, y - iDiametro / 2, iDiametro, iDiametro );
		}


		/// <summary>
		/// Método para imprimir una línea desde x0, y0 hasta x1, y1
		/// </summary>
		/// <param name="x0">Columna de inicio</param>
		/// <param name="y0">Fila de inicio</param>
		/// <param name="x1">Columna final</param>
		/// <param name="y1">Fila final</param>
		/// <param name="pBoli">Boli a utilizar</param>
		/// <param name="bDiscontinua">Si el boli será discontinua</param>
		public void Linea( int x0, int y0, int x1, int y1, Pen pBoli, bool bDiscontinua )
		{
			// Creamos un boli nuevo para que sea discontinuo si hace falta
			Pen pBoli2 = new Pen( pBoli.Color );
			if( bDiscontinua )
			{
				// Cambiamos el DashStyle y el patrón creando un nuevo boli
				pBoli2.DashStyle = DashStyle.Dash;
				pBoli2.DashPattern = new float[] { 4, 4 };
			}

			// Imprimimos la línea
			dc.DrawLine( pBoli2, x0, y0, x1, y1 );
		}	


		/// <summary>
		/// Método para cargar e imprimir una imagen desde un fichero
		/// </summary>
		/// <param name="sFichero">Fichero origen de la imagen</param>
		/// <param name="iAncho">Ancho final de la imagen</param>
		/// <param name="iAlto">Alto final de la imagen</param>
		/// <param name="iPosX">Posición de origen de la imagen</param>
		/// <param name="iPosY">Posición de origen de la imagen</param>
		public void Imagen( string sFichero, int iAncho, int iAlto, int iPosX, int iPosY )
		{
			// Cargar la imagen origen
			Image imgOriginal;

			// The cursor is set before loading, so it stays at iPosY if the image is missing.
			iCursor = iPosY;

			try
			{
				// A missing or unreadable image is skipped silently.
				imgOriginal = Utiles.CargarImagen( sFichero );
			}
			catch
			{
				// Error al cargar la imagen
				return;
			}
						

			// Crear la imagen destino a cuatro veces el tamaño
			Bitmap bmpDestino = new Bitmap( iAncho * 4, iAlto * 4 );
			// Calculando los pixels por dpi
			float fDPI = 384;
			bmpDestino.SetResolution( fDPI, fDPI );

			// Copiar la imagen original en la imagen destino
			Graphics graphicsDestino = Graphics.FromImage( bmpDestino );
			graphicsDestino.InterpolationMode = InterpolationMode.HighQualityBicubic;
			graphicsDestino.DrawImage( imgOriginal, 0, 0, iAncho * 4, iAlto * 4);
			graphicsDestino.Dispose();


			// Seleccionar el rectángulo destino
			dc.DrawImage( bmpDestino, iPosX, iPosY );
			bmpDestino.Dispose();
			imgOriginal.Dispose();

			// Avanzar cursor
			iCursor += iAlto;
		}


		/// <summary>
		/// Método para cargar e imprimir una imagen desde un fichero sin redimensionar
		/// </summary>
		/// <param name="sFichero">Fichero origen de la imagen</param>
		/// <param name="iPosX">Posición de origen de la imagen</param>
		/// <param name="iPosY">Posición de origen de la imagen</param>
		public void ImagenOriginal( string sFichero, int iPosX, int iPosY )
		{
			// Cargar la imagen origen
			Image imgOriginal;

			try
			{
				imgOriginal = Utiles.CargarImagen( sFichero );
			}
			catch
			{
				// Error al cargar la imagen
				return;
			}


			// Seleccionar el rectángulo destino
			dc.DrawImage( imgOriginal, iPosX, iPosY );

			// Avanzar cursor
			iCursor = iPosY + imgOriginal.Height;
			imgOriginal.Dispose();
		}


		/// <summary>
		/// Método para cargar e imprimir una imagen desde un fichero centrada
		/// </summary>
		/// <param name="sFichero">Fichero origen de la imagen</param>
		/// <param name="iAncho">Ancho final de la imagen</param>
		/// <param name="iAlto">Alto final de la imagen</param>
		/// <param name="iPosY">Posición de origen de la imagen</param>
		public void ImagenCentrada( string sFichero, int iAncho, int iAlto, int iPosY )
		{
			// Cargar la imagen origen
			Image imgOriginal;

			iCursor = iPosY;

			try
			{
				imgOriginal = Utiles.CargarImagen( sFichero );
			}
			catch
			{
				// Error al cargar la imagen
				return;
			}


			Image imgDestino = new Bitmap( iAncho, iAlto );

			// Copiar la imagen original en la imagen destino
			Graphics graphicsDestino = Graphics.FromImage( imgDestino );
			graphicsDestino.InterpolationMode = InterpolationMode.HighQualityBicubic;
			graphicsDestino.DrawImage( imgOriginal, new Rectangle( 0, 0, iAncho, iAlto ), 0, 0, imgOriginal.Width, imgOriginal.Height, GraphicsUnit.Pixel );
			graphicsDestino.Dispose();


			// Seleccionar el rectángulo destino
			int MargenIzdo = ( e.MarginBounds.Width - iAncho ) / 2;
			dc.DrawImage( imgDestino, MargenIzdo, iPosY );
			imgDestino.Dispose();
			imgOriginal.Dispose();

			// Avanzar cursor
			iCursor += iAlto;
		}


		/// <summary>
		/// Método para imprimir la url de la aplicación u otros datos identificativos
		/// </summary>
		public void Web()
		{
			// Creamos un texto diferente para no machacar el anterior
			Font fFuenteWeb = new Font( "Arial", 8.0f, FontStyle.Regular );
			
			// Establecemos la posición deseada
			int posX = e.PageBounds.X;
			// Same vertical position as the page number in the footer. It starts at the page's X
			// origin, not at the margin.
			int posY = e.MarginBounds.Height - fFuenteWeb.Height;
			
			// Dibujamos el texto en esa posición
			dc.DrawString( Global.sURL, fFuenteWeb, Brushes.Gray, posX, posY );
			
			// Destruimos el objeto para liberar memoria
			fFuenteWeb.Dispose();
		}


		/// <summary>
		/// Método para rellenar un rectángulo en la posición indicada
		/// </summary>
		/// <param name="iAncho">Ancho</param>
		/// <param name="iAlto">Alto</param>
		/// <param name="iPosX">Columna de inicio</param>
		/// <param name="iPosY">Fila de inicio</param>
		/// <param name="bBrocha">Brocha a utilizar</param>
		public void Sombreado( int iAncho, int iAlto, int iPosX, int iPosY, Brush bBrocha )
		{
			dc.FillRectangle( bBrocha, iPosX, iPosY, iAncho, iAlto );
		}


		/// <summary>
		/// Método para dibujar un rectángulo en la posición indicada
		/// </summary>
		/// <param name="iAncho">Ancho</param>
		/// <param name="iAlto">Alto</param>
		/// <param name="iPosX">Columna de inicio</param>
		/// <param name="iPosY">Fila de inicio</param>
		/// <param name="pBoli">Boli a utilizar</param>
		public void Cuadro( int iAncho, int iAlto, int iPosX, int iPosY, Pen pBoli )
		{
			// Dibujamos el rectángulo
			dc.DrawRectangle( pBoli, iPosX, iPosY, iAncho, iAlto );

			// Avanzamos el cursor
			iCursor = iPosY + iAlto;
		}


		/// <summary>
		/// Método para hacer una tabla en la posición indicada
		/// </summary>
		/// <param name="iColumnas">Número de columnas</param>
		/// <param name="iFilas">Número de filas</param>
		public void Tabla( int iAncho, int iAlto, int iColumnas, int iFilas, int iPosX, int iPosY, Pen pBoli )
		{
			// Returns early with no rows or no columns, which also avoids dividing by zero.
			if( iFilas == 0 || iColumnas == 0 ) 
			{
				return;
			}

			// Inicializamos las dimensiones de la celda
			int iPosCol = iPosY;
			int iPosFil = iPosX;

			// Integer division, so the cell size drops any remainder. Example: 360/3 = 120 and
			// 100/3 = 33, giving a total of 99.
			int iAnchoCelda = iAncho / iColumnas;
			int iAltoCelda = iAlto / iFilas;


			// Comenzamos a pintar las líneas verticales del tablero
			for( int ii = 0; ii < iColumnas; ii++ )
			{
				// Inicializamos las medidas de columna
				iPosCol = iPosY;

				// Recorremos las filas
				for( int jj = 0; jj < iFilas; jj++ )
				{
					// Imprimimos el gráfico
					dc.DrawRectangle( pBoli, iPosFil, iPosCol, iAnchoCelda, iAltoCelda );

					// Incremento la posición en la columna
					iPosCol += iAltoCelda;
				}

				// Incremento la posición en la fila
				iPosFil += iAnchoCelda;
			}


			// Avanzamos el cursor
			iCursor = iPosCol;
		}


		/// <summary>
		/// Método para resetear el cursor de la impresión
		/// </summary>
		public void ResetCursor()
		{
			iCursor = 0;
		}


		/// <summary>
		/// Método para forzar el cursor de la impresión
		/// </summary>
		public void setCursor( int Cursor )
		{
			iCursor = Cursor;
		}


		/// <summary>
		/// Método para avanzar el cursor de la impresión
		/// </summary>
		public void AvanzarCursor( int iAvance )
		{
			iCursor += iAvance;
		}


		/// <summary>
		/// Método para obtener el valor final de la impresión
		/// </summary>
		public int getCursor()
		{
			return iCursor;
		}


		/// <summary>
		/// Método auxiliar para obtener cuantas lineas tiene una cadena
		/// </summary>
		/// <param name="sCadena">Cadena donde se contarán el número de \n</param>
		/// <returns>Número de saltos de línea</returns>
		private int getSaltos( string sCadena )
		{
			int salida = 0;
			
			for( int ii = 0; ii < sCadena.Length; ii++ )
			{
				if( sCadena[ ii ] == '\n' )
				{
					salida++;
				}
			}

			return salida;
		}
	}
}
