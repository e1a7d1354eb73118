/*
 * Builds a competition from the arguments and round-trips it in memory through BinaryFormatter. It
 * encrypts the password with RSAEncryptor and maps the athletes read back into an UpdateRacers
 * request. The request is printed as indented JSON. Main returns 2 for too few arguments, 1 when
 * encryption throws and 0 after printing.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using ExTime;
using Newtonsoft.Json;
using Webscorer.Classes;
using WebScorerClient;

namespace Example
{
    /// <summary>
    /// Builds a competition from the command line, passes it on as one object and prints the
    /// racers update for the results service made from what was read back.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Four arguments is the minimum: race name, password and at least two racers.
            if (args.Length < 4)
            {
                Console.Error.WriteLine("usage: Example.exe RACE PASSWORD RACER RACER [RACER ...]");
                return 2;
            }

            // Racers start at args[2], and nro is the 1-based position among them, so args[2] gets
            // 1 and args[3] gets 2.
            var kisa = new ExTimeKisa
            {
                itsekisa = new ExTimeSarja { snimi = args[0] },
                Urheilijat = args.Skip(2).Select((nimi, i) => new ExTimeUrhe { nimi = nimi, nro = (short)(i + 1) }).ToArray(),
            };

            var formatter = new BinaryFormatter();
            var stream = new MemoryStream();
            formatter.Serialize(stream, kisa);
            // Rewinding to 0 is needed, or Deserialize would start at the end of what was just
            // written.
            stream.Position = 0;
            var read = (ExTimeKisa)formatter.Deserialize(stream);

            string password;
            try
            {
                // The tests show a 246-character input throwing CryptographicException, which the
                // catch below turns into exit code 1.
                password = new RSAEncryptor().Encrypt(args[1]);
            }
            catch (CryptographicException ex)
            {
                Console.Error.WriteLine("the password could not be encrypted: " + ex.Message);
                return 1;
            }

            // nro fills both SequenceNumber and Bib, so racer numbers and bibs are equal.
            var update = new UpdateRacers
            {
                Password = password,
                Racers = read.Urheilijat.Select(u => new Racer { SequenceNumber = u.nro, Name = u.nimi, Bib = u.nro }).ToArray(),
            };
            Console.WriteLine(JsonConvert.SerializeObject(update, Formatting.Indented));
            return 0;
        }
    }
}
