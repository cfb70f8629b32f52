/*
 * Tests ValidationCode's key filters, its amount and lottery number checks, and its ticket
 * payload. Press builds a TextBox holding the given text and a KeyPressEventArgs for the key, then
 * runs the filter. It hands both back so the test can read whether the key was changed or marked
 * handled.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json;
using Source;
using Xunit;

namespace Source.Tests
{
    public class ValidationCodeTests
    {
        private readonly ValidationCode validation = new ValidationCode();

        private bool Press(System.Func<KeyPressEventArgs, TextBox, bool> filter, string text, char key, out KeyPressEventArgs e, out TextBox box)
        {
            box = new TextBox { Text = text };
            e = new KeyPressEventArgs(key);
            return filter(e, box);
        }

        [Fact]
        public void OnlyDecimalAcceptsOneCommaAndOneDecimal()
        {
            KeyPressEventArgs e;
            TextBox box;
            Assert.True(Press(validation.OnlyDecimal, "12", '5', out e, out box));
            Assert.True(Press(validation.OnlyDecimal, "12", '.', out e, out box));
            // A '.' is accepted but rewritten to ',', so the comma is the only decimal separator.
            Assert.Equal(',', e.KeyChar);
            Assert.False(Press(validation.OnlyDecimal, "1,2", ',', out e, out box));
            // "12,5" already has one decimal, so a further digit is refused and Handled is set,
            // which makes the TextBox drop the key.
            Assert.False(Press(validation.OnlyDecimal, "12,5", '5', out e, out box));
            Assert.True(e.Handled);
            Assert.True(Press(validation.OnlyDecimal, "", '0', out e, out box));
            // The result "0," can only come from the box holding "0" and the key becoming ','. So
            // a '0' typed into an empty box is turned into "0,".
            Assert.Equal("0,", box.Text + e.KeyChar);
        }

        [Fact]
        public void OnlyDigitAcceptsDigitsAndControlKeys()
        {
            KeyPressEventArgs e;
            TextBox box;
            Assert.True(Press(validation.OnlyDigit, "1", '7', out e, out box));
            Assert.False(Press(validation.OnlyDigit, "1", 'a', out e, out box));
            // Backspace is accepted even when the box already holds a non-digit.
            Assert.True(Press(validation.OnlyDigit, "1a", '\b', out e, out box));
        }

        [Fact]
        public void VerificacionMontoApuestaDropsTrailingComma()
        {
            var box = new TextBox { Text = "12," };
            // "12," passes and loses its trailing comma to become "12", while an empty box fails.
            Assert.True(validation.VerificacionMontoApuesta(box));
            Assert.Equal("12", box.Text);
            Assert.False(validation.VerificacionMontoApuesta(new TextBox()));
        }

        [Fact]
        public void ValidacionNroLoteriaChecksBounds()
        {
            Assert.True(validation.ValidacionNroLoteria("0"));
            Assert.True(validation.ValidacionNroLoteria("36"));
            Assert.False(validation.ValidacionNroLoteria("37"));
            // The second argument sets the upper bound, which is inclusive: 75 passes with 75, and
            // without it 36 passes and 37 fails.
            Assert.True(validation.ValidacionNroLoteria("75", 75));
            Assert.False(validation.ValidacionNroLoteria(""));
            Assert.False(validation.ValidacionNroLoteria("doce"));
        }

        [Fact]
        public void ValidacionNoRepetidosTripletaClearsARepeat()
        {
            var box = new TextBox { Text = "05" };
            Assert.True(validation.ValidacionNoRepetidosTripleta(box, "07", "12"));
            // The box's "05" repeats the third number, so the check fails and clears the box.
            Assert.False(validation.ValidacionNoRepetidosTripleta(box, "12", "05"));
            Assert.Equal("", box.Text);
        }

        [Fact]
        public void BuildTicketPayloadListsEachBet()
        {
            var jugadas = new List<TicketJugada> { new TicketJugada { JuegoId = 3, JuegoSorteoId = 9, Numero = "12", Monto = 5.5m } };
            // The payload is [second argument, list of bets], each bet being [JuegoId,
            // JuegoSorteoId, Numero, Monto]. Passing false leaves JuegoSorteoId out, and no bets
            // give an empty inner list.
            Assert.Equal("[2,[[3,9,\"12\",5.5]]]", JsonConvert.SerializeObject(validation.BuildTicketPayload(jugadas, 2)));
            Assert.Equal("[2,[[3,\"12\",5.5]]]", JsonConvert.SerializeObject(validation.BuildTicketPayload(jugadas, 2, false)));
            Assert.Equal("[2,[]]", JsonConvert.SerializeObject(validation.BuildTicketPayload(new List<TicketJugada>(), 2)));
        }
    }
}
