/*
 * Holds the client's endpoint addresses as static strings. Each one is built once by appending a
 * fixed path to the API or site base read from appSettings.
 */
using System.Configuration;

namespace Source
{
   public sealed class Url
   {

      // The two bases come from App.config's appSettings; every address below is built from them.
      public static readonly string UrlApi = ConfigurationManager.AppSettings["UrlApi"];
      /// <summary>
      /// A missing appSettings key yields null, which string concatenation treats as empty, so the
      /// dependent addresses become bare paths such as "/version.txt".
      /// </summary>
      private static readonly string UrlSite = ConfigurationManager.AppSettings["UrlSite"];
      /// <summary>
      /// Static initializers run in textual order, so these fields must stay below the two bases
      /// they read.
      /// </summary>
      public static readonly string UrlLogin = UrlApi + "/auth/login";
      public static readonly string UrlServerTime = UrlApi + "/server-datetime";

      public static readonly string UrlRepoConsolidado = UrlApi + "/reporte/consolidado";
      public static readonly string UrlRepoGetTicket = UrlApi + "/ticket/by";
      public static readonly string UrlRepoGetListTicket = UrlApi + "/ticket";
      public static readonly string UrlRepoTicketConsolidado = UrlApi + "/reporte/ticket/consolidado";
      public static readonly string UrlRepoResultado = UrlApi + "/reporte/resultado";

      public static readonly string UrlAnularTicket = UrlApi + "/ticket/anular";
      public static readonly string UrlAnularUltimoTicket = UrlApi + "/ticket/anular-ultimo";

      public static readonly string UrlPagarTicket = UrlApi + "/ticket/pagar";

      public static readonly string UrlInfo = UrlSite + "/version.txt";
      public static readonly string UrlInstalador = UrlSite + "/Source2Instalador.msi";
      public static readonly string UrlAuthData = UrlApi + "/auth";


      /// <summary>
      /// Joins with a single slash: "ticket/pagar" gives UrlApi + "/ticket/pagar", while a route
      /// that starts with "/" produces a double slash.
      /// </summary>
      public static string GetUrlApi(string route)
      {
         return UrlApi + "/" + route;
      }



   }
}
