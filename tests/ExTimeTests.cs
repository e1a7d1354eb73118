/*
 * Checks that a competition with its own settings, series and athletes survives a BinaryFormatter
 * round trip in memory as one object graph. The values cover strings with non-ASCII letters, ints,
 * a double array, a long, a float and a uint.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using ExTime;
using Xunit;

namespace Tests
{
    public class ExTimeTests
    {
        [Fact]
        public void CompetitionIsPassedOnAsOneObject()
        {
            // The second series and athlete leave fields unset, so the test also shows what unset
            // fields read back as.
            var kisa = new ExTimeKisa
            {
                itsekisa = new ExTimeSarja { snimi = "Kevätkisa", kisa_vvvv = 2026, kisa_kk = 3, kisa_pp = 14 },
                Sarjat = new[]
                {
                    new ExTimeSarja { snro = 1, snimi = "M21", d_maksu = new[] { 15.0, 25.5 }, smatka = 10.5 },
                    new ExTimeSarja { snro = 2, snimi = "N21", ekalahto = 36000 },
                },
                Urheilijat = new[]
                {
                    new ExTimeUrhe { nro = 1, sar = 1, nimi = "Anna", aika = 3600123L, pisteet = 1.5f, status = 4000000000u },
                    new ExTimeUrhe { nro = 2, sar = 2, nimi = "Bert", seura = "Seura" },
                },
            };

            var formatter = new BinaryFormatter();
            var stream = new MemoryStream();
            formatter.Serialize(stream, kisa);
            // The position must go back to 0 before reading.
            stream.Position = 0;
            var read = (ExTimeKisa)formatter.Deserialize(stream);

            Assert.Equal("Kevätkisa", read.itsekisa.snimi);
            Assert.Equal(2026, read.itsekisa.kisa_vvvv);
            Assert.Equal(14, read.itsekisa.kisa_pp);
            // Order matters here: series come back in the order they were written.
            Assert.Equal(new[] { "M21", "N21" }, new[] { read.Sarjat[0].snimi, read.Sarjat[1].snimi });
            Assert.Equal(new[] { 15.0, 25.5 }, read.Sarjat[0].d_maksu);
            Assert.Equal(10.5, read.Sarjat[0].smatka);
            // A d_maksu never assigned comes back null rather than as an empty array.
            Assert.Null(read.Sarjat[1].d_maksu);
            Assert.Equal(36000, read.Sarjat[1].ekalahto);
            Assert.Equal("Anna", read.Urheilijat[0].nimi);
            // 3600123 needs the long field, since a short or char field could not hold it.
            Assert.Equal(3600123L, read.Urheilijat[0].aika);
            Assert.Equal(1.5f, read.Urheilijat[0].pisteet);
            // 4000000000 is above int.MaxValue, so this shows the uint keeps its full unsigned
            // value.
            Assert.Equal(4000000000u, read.Urheilijat[0].status);
            Assert.Equal(2, read.Urheilijat[1].nro);
            Assert.Equal("Seura", read.Urheilijat[1].seura);
        }
    }
}
