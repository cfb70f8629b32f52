/*
 * evalDigitoFigura must pad a single digit with a leading zero and leave two digits as they are.
 * Both image lookups must return an image for known names and also for an unknown name, a null
 * name and the figure "99".
 */
using Source;
using Xunit;

namespace Source.Tests
{
    public class RuletaTests
    {
        [Fact]
        public void EvalDigitoFiguraPadsOneDigit()
        {
            var ruleta = new Ruleta();
            Assert.Equal("05", ruleta.evalDigitoFigura("5"));
            Assert.Equal("05", ruleta.evalDigitoFigura("05"));
            Assert.Equal("12", ruleta.evalDigitoFigura("12"));
        }

        [Fact]
        public void ImagesComeFromTheResourcesOrFallBackToTheCoin()
        {
            Assert.NotNull(Ruleta.GetGuacharoImageByName("37"));
            Assert.NotNull(Ruleta.GetImageByName("tripletas"));
            Assert.NotNull(Ruleta.GetImageByName("no_such_image"));
            Assert.NotNull(Ruleta.GetImageByName(null));
            Assert.NotNull(Ruleta.GetGuacharoImageByName("99"));
        }
    }
}
