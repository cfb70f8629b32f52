namespace Source
{
   public sealed class Url
   {

      public const string UrlApi = "https://api.taquilla.example/taquilla";
      public const string UrlLogin = "https://api.taquilla.example/taquilla/auth/login";
      public const string UrlServerTime = "https://api.taquilla.example/taquilla/server-datetime";

      public const string UrlRepoConsolidado = "https://api.taquilla.example/taquilla/reporte/consolidado";
      public const string UrlRepoGetTicket = "https://api.taquilla.example/taquilla/ticket/by";
      public const string UrlRepoGetListTicket = "https://api.taquilla.example/taquilla/ticket";
      public const string UrlRepoTicketConsolidado = "https://api.taquilla.example/taquilla/reporte/ticket/consolidado";
      public const string UrlRepoResultado = "https://api.taquilla.example/taquilla/reporte/resultado";

      public const string UrlAnularTicket = "https://api.taquilla.example/taquilla/ticket/anular";
      public const string UrlAnularUltimoTicket = "https://api.taquilla.example/taquilla/ticket/anular-ultimo";

      public const string UrlPagarTicket = "https://api.taquilla.example/taquilla/ticket/pagar";

      public const string UrlInfo = "https://taquilla.example/version.txt";
      public const string UrlAuthData = "https://api.taquilla.example/taquilla/auth";


      public static string GetUrlApi(string route)
      {
         return "https://api.taquilla.example/taquilla/" + route;
      }



   }
}
