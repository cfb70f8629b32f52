/*
 * Plain data classes that Newtonsoft.Json fills from server replies and that the ticket code reads
 * or sends. The login reply nests downward: DataTokenUser holds a DataList, which holds the
 * Taquilla with its CupoTaquilla rows and lists of TipoJuego (with Figura), Divisa and Juego, and
 * each Juego carries Sorteo and CupoJuego lists. Ticket and report replies use wrappers too, an
 * outer object whose Data or Ticket property holds the detail. The only logic is two ToString
 * overrides and three shared Default instances whose amounts are zero.
 */
using System;
using System.Collections.Generic;

namespace Source
{
    /// <summary>
    /// HttpConnect.GetToken and GetAuthData return this type. Newtonsoft matches JSON keys to
    /// property names without regard to case by default, so the lowercase success and code bind
    /// like the capitalized members. An error status body is read into this same type, so data may
    /// be null while success and code describe the failure.
    /// </summary>
    public class DataTokenUser
    {
        public bool success { get; set; }
        public string code { get; set; }
        public DataList data { get; set; }
        /// <summary>
        /// This is not read from the body. The HttpConnect methods set it afterwards from the
        /// X-SOURCE-DATETIME response header, on the success path only, so it stays null when the
        /// server answered with an error status.
        /// </summary>
        public DateTime? ServerTime { get; set; }
    }

    public class DataList
    {
        public Taquilla Taquilla { get; set; }
        public List<TipoJuego> TipoJuegoList { get; set; }
        public List<Divisa> DivisaList { get; set; }
        public List<Juego> JuegoList { get; set; }
        public string Token { get; set; }
    }
    /// <summary>
    /// Most members are nullable, so a key that is missing or null in the JSON leaves null here.
    /// With Newtonsoft, a JSON null for a non-nullable int, double or DateTime throws a
    /// JsonSerializationException, while a missing key just leaves the type's default value.
    /// </summary>
    public class Taquilla
    {
        public string Name { get; set; }
        public bool? ImpresoraAsignada { get; set; }
        public Int32? NextTicket { get; set; }
        public double? UltimoMonto { get; set; }
        public DateTime? LastLoginAt { get; set; }
        public string NombreImpresora { get; set; }
        public string Description { get; set; }
        public string InstallationToken { get; set; }
        public string MasterName { get; set; }
        public string GrupoName { get; set; }
        public string ComercializadoraName { get; set; }
        public string Username { get; set; }
        public List<CupoTaquilla> CupoTaquillaList { get; set; }
    }

    /// <summary>
    /// JuegoId and DivisaId are non-nullable and read as 0 when their keys are absent. The amounts
    /// stay null instead, so null means the value was not sent, which is not the same as zero.
    /// </summary>
    public class CupoTaquilla
    {
        public int JuegoId { get; set; }
        public int DivisaId { get; set; }
        public double? CupoJugada {get; set;}
        public double? Comision { get; set; }
        public double? Banqueo { get; set; } 
        public double? MinApuesta { get; set; } 
        public double? MaxApuesta { get; set; }
    }

    public class TipoJuego
    {
        public string Name { get; set; }
        public int? DigitoFigura { get; set; }
        public bool? IsRuleta { get; set; }
        public List<Figura> FiguraList { get; set; }
    }

    public class Figura
    {
        public string Label { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// Id is the only non-nullable number. LocalRate is null, not 0, when the server omits it, so
    /// arithmetic with it needs a null check or a fallback.
    /// </summary>
    public class Divisa
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string Slug { get; set; }
        public string Symbol { get; set; }
        public double? LocalRate { get; set; }
        public string Code { get; set; }
    }

    public class State
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// TipoJuegoId is a plain int, so a JSON null there fails deserialization, while DigitoFigura,
    /// IsRuleta and Position may be absent. MaxTiempoJugada is kept as text and not parsed.
    /// SorteoList and CupoList stay null when their keys are missing.
    /// </summary>
    public class Juego
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int? DigitoFigura { get; set; }
        public bool? IsRuleta { get; set; }
        public int? Position { get; set; }
        public int TipoJuegoId { get; set; }
        public string TipoJuegoSlug { get; set; }
        public string MaxTiempoJugada { get; set; }
        public List<Sorteo> SorteoList { get; set; }
        public List<CupoJuego> CupoList { get; set; }
    }

    public class ShortJuego
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool? IsRuleta { get; set; }
        public int? Position { get; set; }
    }

    public class Sorteo
    {
        public int Id { get; set; }
        public string Horario { get; set; }
        public bool? IsActive { get; set; }
        /// <summary>
        /// This is non-nullable: a missing key leaves DateTime.MinValue, and a JSON null throws
        /// during deserialization.
        /// </summary>
        public DateTime TimeFinish { get; set; }
    }

    public class CupoJuego
    {
        public int JuegoId { get; set; }
        public int DivisaId { get; set; }
        public double? Comision { get; set; }
        public double? MinApuesta { get; set; }
        public double? MaxApuesta { get; set; }
    }

    /// <summary>
    /// Draw members sit next to Juego members (IdJuego, JuegoName, JuegoPosition, TipoJuegoSlug) in
    /// one object. IsActive and IsSelected are nullable, so a test such as IsSelected == true
    /// treats null as false.
    /// </summary>
    public class SorteoObj
    {
        public int Id { get; set; }
        public int IdJuego { get; set; }
        public string JuegoName { get; set; }
        public string Horario { get; set; }
        public bool? IsActive { get; set; }
        public bool? IsSelected { get; set; }
        public int? JuegoPosition { get; set; }
        public string TipoJuegoSlug { get; set; }
    }

    /// <summary>
    /// Amounts are decimal rather than double, so adding bets together avoids binary rounding.
    /// SorteoList has type SorteoObj and holds a single object.
    /// </summary>
    public class Jugada
    {
        public string Numero { get; set; }
        public Decimal MontoApuesta { get; set; }
        public string JuegoName { get; set; }
        public SorteoObj SorteoList { get; set; }
        public string Code { get; set; }
        public string Symbol { get; set; }

        public Decimal MontoValido { get; set; }
    }

    /// <summary>
    /// This wraps a TicketResponseData under Data, next to a Code string. TicketResponseCoreData
    /// wraps the same type under Ticket instead, so the wrapper to use follows the JSON shape being
    /// read.
    /// </summary>
    public class ImprimirInfo
    {
        public string Code { get; set; }
        public TicketResponseData Data { get; set; }
    }

    public class TicketResponseCoreData
    {
        public TicketResponseData Ticket { get; set; }
    }

    public class Apuesta
    {
        public string Numero { get; set; }
        public Decimal MontoApuesta { get; set; }
        public int JuegoSorteoId { get; set; }
    }

    public class SorteoCheckList
    {

        public int Id { get; set; }
        public string DisplayName { get; set; }
        public bool? IsActive { get; set; }

        /// <summary>
        /// Returning DisplayName makes anything that formats the item as text, such as a list
        /// control, show that name. The result is null when DisplayName is unset.
        /// </summary>
        public override string ToString()
        {
            return this.DisplayName;
        }
    }
    public class TicketVenta
    {
        public int DivisaId { get; set; }
        public List<TicketJugada> TicketJugadaList { get; set; }
    }

    /// <summary>
    /// ValidationCode.BuildTicketPayload reads only JuegoId, JuegoSorteoId, Numero and Monto from a
    /// row. The four nullable timestamps are not part of that payload.
    /// </summary>
    public class TicketJugada
    {
        public int JuegoId { get; set; }
        public int JuegoSorteoId { get; set; }
        public string Numero { get; set; }
        public decimal Monto { get; set; }

        public DateTime? StartsAt { get; set; }
        public DateTime? EndsAt { get; set; }
        public DateTime? GanadorAt { get; set; }
        public DateTime? PagadoAt { get; set; }
    }

    public class ServerCodeResponse
    {
        public string Code { get; set; }
    }

    /// <summary>
    /// State is an int, and ValidationCode.ticketStatus has labels for 0, 1, 2 and -1. WinnerCount
    /// and IsPrinted are nullable here, but ReporteGetTicketDetalle declares them non-nullable, so
    /// JSON with null in them reads into this type and fails for that one.
    /// </summary>
    public class TicketResponseData
    {
        public int DivisaId { get; set; }
        public string Control { get; set; }
        public string Serial { get; set; }
        public string Clave { get; set; }
        public decimal Total { get; set; }
        public int State { get; set; }
        public int? WinnerCount { get; set; }
        public int JugadaCount { get; set; }
        public decimal Monto { get; set; }
        public bool? IsPrinted { get; set; }
        public Taquilla TaquillaInfo { get; set; }
        public DateTime? CreatedAt { get; set; }

        public List<TicketJugada> JugadaList { get; set; }

        public List<InvalidJugada> InvalidList { get; set; }

        public List<ChangedJugada> ChangedList { get; set; }
        public DateTime? PagadoAt { get; set; }
        public DateTime? AnuladoAt { get; set; }
    }

    /// <summary>
    /// InvalidJugada and ChangedJugada have identical members, including Index, yet they are
    /// distinct types. Code written for one cannot take the other without copying members across.
    /// </summary>
    public class InvalidJugada
    {
        public int JuegoId { get; set; }
        public int JuegoSorteoId { get; set; }
        public string Numero { get; set; }
        public decimal Monto { get; set; }
        public int Index { get; set; }
    }

    public class ChangedJugada
    {
        public int JuegoId { get; set; }
        public int JuegoSorteoId { get; set; }
        public string Numero { get; set; }
        public decimal Monto { get; set; }
        public int Index { get; set; }
    }

    public class TicketCoreData
    {
        public string Data { get; set; }
    }
    public class TicketCriticalData
    {
        public string Code { get; set; }
        public List<string[]> Data { get; set; }
    }
    /// <summary>
    /// The rows are object arrays, so Newtonsoft fills each cell with a long, double, string, bool,
    /// null or a JToken for nested values. Readers must cast each cell by its position.
    /// </summary>
    public class TicketErrorData
    {
        public string Code { get; set; }
        public List<object[]> Data { get; set; }
    }

    public class TicketFailedData
    {
        public TicketJugada JugadaList { get; set; }
    }

    public class ReporteConsolidado
    {
        public DataReporteConsolidado Data { get; set; }
    }

    public class DataReporteConsolidado
    {
        public List<ReporteConsolidadoDetalle> Report { get; set; }
    }

    public class ReporteConsolidadoDetalle
    {
        #region CONSTANTES

        /// <summary>
        /// There is one shared instance for the whole process. readonly fixes only the reference
        /// and every property has a public setter, so a change made through Default is seen by
        /// every later user. Members not listed keep their type defaults: 0 for ids and percents,
        /// null for strings.
        /// </summary>
        public static readonly ReporteConsolidadoDetalle Default = new ReporteConsolidadoDetalle
        {
            Venta = 0.0M,
            Comision = 0.0M,
            Premio = 0.0M,
            Pagado = 0.0M,
            Total = 0.0M,
        };
        #endregion

        public int DivisaId { get; set; }
        public string DivisaCode { get; set; }
        public string Divisa { get; set; }
        public int JuegoId { get; set; }
        public string Juego { get; set; }
        public decimal Venta { get; set; }
        public decimal Comision { get; set; }
        public decimal Premio { get; set; }
        public decimal Pagado { get; set; }
        public decimal Total { get; set; }
        public decimal Percent { get; set; }
        public decimal ComisionPercent { get; set; }

    }

    public class ReporteTicketList
    {
        public DataReporteTicketList Data { get; set; }
    }

    public class DataReporteTicketList
    {
        public List<ReporteTicketListDetalle> Report { get; set; }
    }

    public class ReporteTicketListDetalle
    {
        public string Control { get; set; }
        public string State { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? PagadoAt { get; set; }
        public DateTime? AnuladoAt { get; set; }

        #region CONSTANTES

        /// <summary>
        /// The shared-instance rule of ReporteConsolidadoDetalle.Default applies here too. Control,
        /// State and the three dates are left null.
        /// </summary>
        public static readonly ReporteTicketListDetalle Default = new ReporteTicketListDetalle
        {
            Monto = 0.0M,
            Comision = 0.0M,
            Premio = 0.0M,
            Utilidad = 0.0M
        };

        #endregion

        public decimal Monto { get; set; }
        public decimal Comision { get; set; }
        public decimal Premio { get; set; }
        public decimal Utilidad { get; set; }


    }

    public class ReporteTicketListTotal
    {
        #region CONSTANTES

        /// <summary>
        /// These shared zero totals follow the same rule: adding into this instance would change
        /// the zeros that every other user reads.
        /// </summary>
        public static readonly ReporteTicketListTotal Default = new ReporteTicketListTotal
        {
            Venta = 0.0M,
            Premio = 0.0M,
            Pagado = 0.0M
        };

        #endregion

        public decimal Venta { get; set; }
        public decimal Premio { get; set; }
        public decimal Pagado { get; set; }
    }

    public class ReporteGetTicket
    {
        public DataReporteGetTicket Data { get; set; }
    }

    public class DataReporteGetTicket
    {
        public ReporteGetTicketDetalle Ticket { get; set; }
    }

    /// <summary>
    /// CreatedAt, IsPrinted and WinnerCount are non-nullable here, so a JSON null for any of them
    /// throws. Premio is the only nullable amount.
    /// </summary>
    public class ReporteGetTicketDetalle
    {
        public int DivisaId { get; set; }
        public string Control { get; set; }
        public string Serial { get; set; }
        public decimal Total { get; set; }
        public int State { get; set; }
        public int JugadaCount { get; set; }
        public int WinnerCount { get; set; }
        public DateTime CreatedAt { get; set; }
        public bool IsPrinted { get; set; }
        public DateTime? PagadoAt { get; set; }
        public DateTime? AnuladoAt { get; set; }
        public decimal Percent { get; set; }
        public decimal? Premio { get; set; }

        public List<ReporteGetTicketJugada> JugadaList { get; set; }
    }

    public class ReporteGetTicketJugada
    {
        public int JuegoId { get; set; }
        public string TipoJuegoSlug { get; set; }
        public int JuegoSorteoId { get; set; }
        public string Numero { get; set; }
        /// <summary>
        /// Monto is a string here, unlike the decimal Monto in TicketJugada, so any sum over these
        /// rows needs parsing first.
        /// </summary>
        public string Monto { get; set; }
        public bool? IsGanador { get; set; }
        public bool? IsPagado { get; set; }
        public DateTime? GanadorAt { get; set; }
        public DateTime? PagadoAt { get; set; }

        public DateTime? StartsAt { get; set; }
        public DateTime? EndsAt { get; set; }
    }

    public class ReporteResultadoData
    {
        public DataResultadoList Data { get; set; }

    }

    public class DataResultadoList
    {
        public List<ReporteResultadoListDetalle> Report { get; set; }
    }

    public class ReporteResultadoListDetalle
    {
        public string Resultado { get; set; }
        public string TipoJuego { get; set; }
        public string Juego { get; set; }
        public string Horario { get; set; }
    }

    public class TripletaSorteoCheckList
    {

        public int Id { get; set; }
        public string DisplayName { get; set; }
        public bool? IsActive { get; set; }
        public override string ToString()
        {
            return this.DisplayName;
        }
    }

    public class TripletaJugada
    {
        public string Fig1 { get; set; }
        public string Fig2 { get; set; }
        public string Fig3 { get; set; }
        public decimal Monto { get; set; }
        public string JuegoName { get; set; }
        public int JuegoId { get; set; }
        public int DivisaId { get; set; }
        

    }



}
