/*
 * Provides input checks for Windows Forms text boxes, lookup tables for server codes, and one
 * helper that turns ticket rows into the array sent for a sale. OnlyDecimal and OnlyDigit take
 * KeyPressEventArgs, set e.Handled to accept or reject the pressed key, and return true when it
 * was accepted. VerificacionMontoApuesta trims the amount text afterwards. The dictionaries map
 * three-digit code strings, integer ticket states and day numbers to fixed names.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Source
{
    public class ValidationCode
    {
        public readonly Dictionary<string, string> codeEnum = new Dictionary<string, string>
        {
            {"000", "TicketRepetido" },
            {"001", "DivisaInvalida" },
            {"002", "DivisaInactiva" },
            {"003", "JuegoInvalido" },
            {"004", "JuegoInactivo" },
            {"005", "JuegoSorteoInvalido" },
            {"006", "JuegoSorteoInactivo" },
            {"007", "JuegoSorteoExpirado" },
            {"008", "CupoComercioInvalido" },
            {"009", "NumeroInvalido" },
            {"010", "NumeroBloqueado" },
            {"011", "MenorQueMinApuesta" },
            {"012", "MayorQueMaxApuesta" },
            {"013", "SinCupo" },
            {"014", "CupoLimitado" }
        };
        public readonly Dictionary<int, string> ticketStatus = new Dictionary<int, string>
        {
            {0, "Vendido" },
            {1, "Ganador" },
            {2, "Pagado" },
            {-1, "Anulado" }
        };
        /// <summary>
        /// Both 0 and 7 map to DOMINGO, so Sunday is found both under 0 to 6 numbering, as in
        /// DayOfWeek, and under 1 to 7 numbering.
        /// </summary>
        public readonly Dictionary<int, string> diaSemana = new Dictionary<int, string>
        {
            { 0, "DOMINGO" },
            { 1, "LUNES" },
            { 2, "MARTES" },
            { 3, "MIERCOLES" },
            { 4, "JUEVES" },
            { 5, "VIERNES" },
            { 6, "SABADO" },
            { 7, "DOMINGO" },
        };
        public bool OnlyDecimal(KeyPressEventArgs e, TextBox textBoxObj)
        {
            if (Char.IsDigit(e.KeyChar))
            {
                // A first 0 becomes a comma keystroke and the text is set to "0". The regex check
                // below then accepts "0,", so pressing 0 in an empty box leaves "0,".
                if (e.KeyChar == '0' && textBoxObj.TextLength == 0)
                {

                    e.KeyChar = ',';
                    textBoxObj.Text = "0";
                    e.Handled = true;
                    textBoxObj.Select(textBoxObj.Text.Length, 0);
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (Char.IsControl(e.KeyChar))
            {
                e.Handled = false;
            }

            else if (e.KeyChar == ',')
            {
                if (textBoxObj.Text.IndexOf(',') > -1)
                {
                    e.Handled = true;
                }
                else if (textBoxObj.TextLength == 0)
                {
                    textBoxObj.Text = "0,";
                    e.Handled = true;
                    textBoxObj.Select(textBoxObj.Text.Length, 0);
                }
                else
                {
                    e.KeyChar = ',';
                    e.Handled = false;

                }
            }
            else if (e.KeyChar == '.')
            {
                // A period follows the comma rules: it is refused if a comma already exists and
                // otherwise rewritten to a comma. On an empty box it writes "0," directly, and the
                // leftover '.' then fails the regex below because "0,." does not match.
                if (textBoxObj.Text.IndexOf(',') > -1)
                {
                    e.Handled = true;
                }
                else if (textBoxObj.TextLength == 0)
                {
                    textBoxObj.Text = "0,";
                    e.Handled = true;
                    textBoxObj.Select(textBoxObj.Text.Length, 0);
                }
                else
                {
                    e.KeyChar = ',';
                    e.Handled = false;

                }
            }
            // The outcome is decided here, whatever the branches above set. The text with the key
            // appended must be digits, then at most one comma, then at most one digit, so "12,5"
            // rejects a further 3 because "12,53" fails. The key is always tested as if typed at
            // the end, whatever the caret or selection. Control keys such as backspace always
            // pass.
            if (
                Regex.IsMatch(textBoxObj.Text + e.KeyChar.ToString(), @"^(\d)*(\,)?([0-9]{1})?$")
                || Char.IsControl(e.KeyChar))
                e.Handled = false;
            else
                e.Handled = true;

            if (e.Handled)
            {
                return false;
            }
            else
            {
                return true;
            }

        }
        /// <summary>
        /// Removes a trailing comma left by OnlyDecimal, so "5," becomes "5" with the caret at the
        /// end. It returns true whenever the text was non-empty before the trim.
        /// </summary>
        public bool VerificacionMontoApuesta(TextBox textBoxObj)
        {
            if (!string.IsNullOrEmpty(textBoxObj.Text))
            {
                if (textBoxObj.Text[textBoxObj.Text.Length - 1] == ',')
                {
                    textBoxObj.Text = textBoxObj.Text.Remove(textBoxObj.Text.Length - 1);
                    textBoxObj.Select(textBoxObj.Text.Length, 0);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Accepts whole numbers from 0 to max inclusive, with max 36 by default. Int32.Parse
        /// allows surrounding spaces and leading zeros, so " 07" passes. Null, non-numeric or
        /// out-of-range text throws, and the catch turns that into false.
        /// </summary>
        public bool ValidacionNroLoteria(string numero, Int32 max = 36)
        {
            try
            {
                if (numero != "")
                {
                    Int32 nro;
                    nro = Int32.Parse(numero);
                    if ((nro >= 0) && (nro <= max))
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Text is compared as exact strings, so "5" and "05" count as different. On a clash the
        /// box is cleared and focused before false is returned.
        /// </summary>
        public bool ValidacionNoRepetidosTripleta(TextBox textBoxObj, string numeroA, string numeroB)
        {
            if (textBoxObj.Text != numeroA &&
                textBoxObj.Text != numeroB)
            {
                return true;
            }
            else
            {
                textBoxObj.Clear();
                textBoxObj.Focus();
                return false;
            }

        }
        public bool OnlyDigit(KeyPressEventArgs e, TextBox textBoxObj)
        {

            if (Char.IsNumber(e.KeyChar))
            {
                if (e.KeyChar == '0' && textBoxObj.TextLength == 0)
                {

                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (Char.IsControl(e.KeyChar))
            {
                e.Handled = false;
            }

            // As in OnlyDecimal, this test alone decides the result. The text plus the key must be
            // ASCII digits only, so Char.IsNumber characters outside 0 to 9 are rejected, while
            // control keys pass.
            if (
              Regex.IsMatch(textBoxObj.Text + e.KeyChar.ToString(), @"^[0-9]+$")
              || Char.IsControl(e.KeyChar))
                e.Handled = false;
            else
                e.Handled = true;

            if (e.Handled)
            {
                return false;
            }
            else
            {
                return true;
            }

        }
        /// <summary>
        /// Builds a two-element array [divisaId, rows], with each row as [JuegoId, JuegoSorteoId,
        /// Numero, Monto], or [JuegoId, Numero, Monto] when sorteoId is false. For example, divisa
        /// 2 and one row with game 5, draw 9, number "12" and amount 10.5 give [2, [[5, 9, "12",
        /// 10.5]]].
        /// </summary>
        public object BuildTicketPayload(List<TicketJugada> objlist, int divisaId, bool sorteoId = true)
        {
            List<object[]> _data = new List<object[]>();
            if (sorteoId)
            {
                foreach (var item in objlist)
                {
                    // Monto is already decimal, so Convert.ToDecimal returns it unchanged; the
                    // es-ES culture would only matter for string input.
                    _data.Add(new object[] {
                        item.JuegoId,
                        item.JuegoSorteoId,
                        item.Numero,
                        Convert.ToDecimal(item.Monto, new CultureInfo("es-ES"))
                });
                }
            }
            else
            {
                foreach (var item in objlist)
                {
                    _data.Add(new object[] {
                        item.JuegoId,
                        item.Numero,
                        Convert.ToDecimal(item.Monto, new CultureInfo("es-ES"))
                });
                }
            }
            var jsonData = new object[2] { divisaId, _data };

            return jsonData;
        }
    }
}
