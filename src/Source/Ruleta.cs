/*
 * Maps roulette numbers to animal names and loads bitmaps by name from the assembly's embedded
 * resources. evalDigitoFigura turns number strings into the zero-padded form used as keys in
 * figuraRuleta. The two static image loaders return the same default bitmap whenever a name is
 * null or has no resource.
 */
using System;
using System.Collections.Generic;

namespace Source
{
   public class Ruleta
   {
      /// <summary>
      /// MIN and MAX bound the entries "0" through "36". MAX_GUACHARO equals the highest key, "75",
      /// and DIGITO_FIGURA equals the width of padded keys such as "05".
      /// </summary>
      public readonly int MIN = 0;
      public readonly int MAX = 36;
      public readonly int MAX_GUACHARO = 75;
      public readonly int DIGITO_FIGURA = 2;
      /// <summary>
      /// Keys are strings, so "0" and "00" stay distinct entries. One-digit numbers exist only in
      /// padded form ("01" to "09"), so a raw "5" finds no key until it is padded, as
      /// evalDigitoFigura does.
      /// </summary>
      public readonly Dictionary<string, string> figuraRuleta = new Dictionary<string, string>
      {
         {"00","Ballena"},
         {"0","Delfin"},
         {"01","Carnero"},
         { "02", "Toro" },
         {"03","Cien Pies"},
         { "04", "Alacran" },
            { "05", "Leon" },
            { "06", "Rana" },
            { "07", "Perico" },
            { "08", "Raton" },
            { "09", "Aguila" },
            { "10", "Tigre" },
            { "11", "Gato" },
            { "12", "Caballo" },
            { "13", "Mono" },
            { "14", "Paloma" },
            { "15", "Zorro" },
            { "16", "Oso" },
            { "17", "Pavo" },
            { "18", "Burro" },
            { "19", "Chivo" },
            { "20", "Cochino" },
            { "21", "Gallo" },
            { "22", "Camello" },
            { "23", "Cebra" },
            { "24", "Iguana" },
            { "25", "Gallina" },
            { "26", "Vaca" },
            { "27", "Perro" },
            { "28", "Zamuro" },
            { "29", "Elefante" },
            { "30", "Caimán" },
            { "31", "Lapa" },
            { "32", "Ardilla" },
            { "33", "Pescado" },
            { "34", "Venado" },
            { "35", "Jirafa" },
            { "36", "Culebra" },
            { "37", "Tortuga" },
            { "38", "Bufalo" },
            { "39", "Lechuza" },
            { "40", "Avispa" },
            { "41", "Canguro" },
            { "42", "Tucan" },
            { "43", "Mariposa" },
            { "44", "Chiguire" },
            { "45", "Garza" },
            { "46", "Puma" },
            { "47", "Pavo Real" },
            { "48", "Puercoespin" },
            { "49", "Pereza" },
            { "50", "Canario" },
            { "51", "Pelicano" },
            { "52", "Pulpo" },
            { "53", "Caracol" },
            { "54", "Grillo" },
            { "55", "Oso Hormiguero" },
            { "56", "Tiburon" },
            { "57", "Pato" },
            { "58", "Hormiga" },
            { "59", "Pantera" },
            { "60", "Camaleon" },
            { "61", "Panda" },
            { "62", "Cachicamo" },
            { "63", "Cangrejo" },
            { "64", "Gavilan" },
            { "65", "Araña" },
            { "66", "Lobo" },
            { "67", "Avestruz" },
            { "68", "Jaguar" },
            { "69", "Conejo" },
             { "70", "Bisonte" },
            { "71", "Guacamaya" },
            { "72", "Gorila" },
            { "73", "Hipopotamo" },
            { "74", "Turpial" },
            { "75", "Guacharo" },
        };

      /// <summary>
      /// Pads the numbers 1 to 9 with a leading zero: "5" becomes "05", while "05", "0", "00" and
      /// "12" come back unchanged. Non-numeric text makes Convert.ToInt16 throw FormatException,
      /// and values beyond the short range throw OverflowException.
      /// </summary>
      public string evalDigitoFigura(string digito)
      {
         // The first-character test keeps an already padded "05" from becoming "005". The lower
         // bound leaves "0" and "00" as they are, since both are separate keys.
         if (Convert.ToInt16(digito) < 10 && Convert.ToInt16(digito) >= 1 && digito.Substring(0, 1) != "0")
         {
            return "0" + digito;
         }
         return digito;
      }

      /// <summary>
      /// Creates a ResourceManager over the assembly's Properties.Resources on each call and
      /// returns the named bitmap. It returns "Source_Moneda_Color" when the name is null or
      /// unknown. A resource that exists but isn't a Bitmap makes the cast throw
      /// InvalidCastException.
      /// </summary>
      public static System.Drawing.Bitmap GetImageByName(string imageName)
      {
         System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
         System.Resources.ResourceManager rm = new System.Resources.ResourceManager(assembly.GetName().Name + ".Properties.Resources", assembly);

         // Verificar si `imageName` es null
         if (imageName == null || rm.GetObject(imageName) == null)
         {
            // Si no se encuentra el recurso o `imageName` es null, devolver un recurso predeterminado
            return (System.Drawing.Bitmap)rm.GetObject("Source_Moneda_Color");
         }

         // Si se encuentra el recurso solicitado, devolverlo
         return (System.Drawing.Bitmap)rm.GetObject(imageName);
      }

      /// <summary>
      /// Does the same lookup as GetImageByName, but prefixes the name with an underscore, so "05"
      /// resolves to "_05". The fallback bitmap is the same.
      /// </summary>
      public static System.Drawing.Bitmap GetGuacharoImageByName(string imageName)
      {
         System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
         System.Resources.ResourceManager rm = new System.Resources.ResourceManager(assembly.GetName().Name + ".Properties.Resources", assembly);

         // Verificar si `imageName` es null
         if (imageName == null || rm.GetObject("_" + imageName) == null)
         {
            // Si no se encuentra el recurso o `imageName` es null, devolver un recurso predeterminado
            return (System.Drawing.Bitmap)rm.GetObject("Source_Moneda_Color");
         }

         // Si se encuentra el recurso solicitado, devolverlo
         return (System.Drawing.Bitmap)rm.GetObject("_" + imageName);
      }


   }
}
