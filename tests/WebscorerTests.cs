/*
 * Checks the JSON shape of the results-service classes with Newtonsoft.Json. Requests (Race,
 * UpdateRacers) must serialize with one key per public field, named and ordered as the fields.
 * Responses (RaceDetailsResponse, UpdateRacersResponse) must fill their fields from JSON keys of
 * the same names. Unset fields in requests appear as explicit nulls. Fields missing from a
 * response stay null.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Webscorer.Classes;
using Xunit;

namespace Tests
{
    public class WebscorerTests
    {
        /// <summary>
        /// Compares ordered sequences, so any extra, missing, renamed or reordered key fails, not
        /// just a wrong value.
        /// </summary>
        private static void AssertKeysAreFieldNames(Type type, JToken json)
        {
            Assert.Equal(type.GetFields().Select(f => f.Name), ((JObject)json).Properties().Select(p => p.Name));
        }

        [Fact]
        public void RequestsAreSentKeyedByFieldName()
        {
            // Only some fields are set, so the key check also covers fields left at their
            // defaults.
            var race = new Race
            {
                Name = "Kevätkisa",
                Password = "c2VjcmV0",
                StartTime = new DateTimeOffset(2026, 3, 14, 10, 0, 0, TimeSpan.FromHours(2)),
                ScoringSettings = new TeamScoringSettings { ScoringMembers = 3 },
                RaceClasses = new[] { new Distance { Name = "M21", Laps = 2, Length = 10.5f } },
                StartWaves = new[] { new StartWave { Name = "Wave 1", Distance = "M21", IntervalTime = 30 } },
            };
            // Parsing the output back into a JObject lets the test read keys and values without a
            // second type mapping.
            JObject raceJson = JObject.Parse(JsonConvert.SerializeObject(race));
            AssertKeysAreFieldNames(typeof(Race), raceJson);
            AssertKeysAreFieldNames(typeof(Distance), raceJson["RaceClasses"][0]);
            Assert.Equal("Kevätkisa", (string)raceJson["Name"]);
            Assert.Equal(3, (int)raceJson["ScoringSettings"]["ScoringMembers"]);
            Assert.Equal(10.5f, (float)raceJson["RaceClasses"][0]["Length"]);
            Assert.Equal("Wave 1", (string)raceJson["StartWaves"][0]["Name"]);
            // An unset FastTaps is written as a null key, not left out.
            Assert.Equal(JTokenType.Null, raceJson["FastTaps"].Type);
            // The +2 hour offset must round-trip, and DateTimeOffset equality compares the
            // instant.
            Assert.Equal(race.StartTime, JsonConvert.DeserializeObject<Race>(raceJson.ToString()).StartTime);

            var update = new UpdateRacers
            {
                RaceId = 42,
                Racers = new[]
                {
                    new Racer { SequenceNumber = 1, Bib = 1, Name = "Anna", LapData = new[] { new Lap { LapNumber = 1, LapTime = 61.25 } } },
                    new Racer { SequenceNumber = 2, Bib = 2, Name = "Bert" },
                },
            };
            JObject updateJson = JObject.Parse(JsonConvert.SerializeObject(update));
            AssertKeysAreFieldNames(typeof(UpdateRacers), updateJson);
            // Racers[1] is checked because it has no LapData, proving a null field still produces
            // its key.
            AssertKeysAreFieldNames(typeof(Racer), updateJson["Racers"][1]);
            Assert.Equal(42, (int)updateJson["RaceId"]);
            Assert.Equal("Bert", (string)updateJson["Racers"][1]["Name"]);
            Assert.Equal(61.25, (double)updateJson["Racers"][0]["LapData"][0]["LapTime"]);
            // The null LapData is emitted as a JSON null, matching the Race case.
            Assert.Equal(JTokenType.Null, updateJson["Racers"][1]["LapData"].Type);
        }

        [Fact]
        public void ResponsesAreReadByFieldName()
        {
            // The response JSON holds only some fields. Bert has no StartTime or LapData, and Anna
            // has no DNF.
            var details = JsonConvert.DeserializeObject<RaceDetailsResponse>(@"{
                ""RaceId"": 42, ""SeriesIds"": [7, 8], ""Name"": ""Kevätkisa"", ""IsPublic"": 1,
                ""Racers"": [
                    { ""RacerId"": 501, ""Name"": ""Anna"", ""Bib"": 1, ""StartTime"": ""10:00:00"",
                      ""LapData"": [ { ""LapNumber"": 1, ""LapTime"": 61.25 }, { ""LapNumber"": 2, ""LapTime"": 59.5 } ] },
                    { ""RacerId"": 502, ""Name"": ""Bert"", ""Bib"": 2, ""DNF"": 1 } ],
                ""Distances"": [ { ""Name"": ""M21"", ""Laps"": 2, ""Length"": 10.5 } ] }");
            Assert.Equal(42, details.RaceId);
            Assert.Equal(new[] { 7, 8 }, details.SeriesIds);
            // IsPublic is read as the number 1, as sent.
            Assert.Equal(1, details.IsPublic);
            Assert.Equal("Anna", details.Racers[0].Name);
            // StartTime stays the string "10:00:00" and is not parsed into a time type.
            Assert.Equal("10:00:00", details.Racers[0].StartTime);
            Assert.Equal(59.5, details.Racers[0].LapData[1].LapTime);
            Assert.Equal(502, details.Racers[1].RacerId);
            Assert.Equal(1, details.Racers[1].DNF);
            // A missing LapData key leaves the field null, not an empty array.
            Assert.Null(details.Racers[1].LapData);
            // 10.5 is exact in binary, so the float comparison is exact.
            Assert.Equal(10.5f, details.Distances[0].Length);

            var update = JsonConvert.DeserializeObject<UpdateRacersResponse>(@"{
                ""Status"": 1, ""RaceId"": 42, ""Message"": ""OK"",
                ""Racers"": [ { ""SequenceNumber"": 2, ""RacerId"": 502 }, { ""SequenceNumber"": 1, ""RacerId"": 501, ""MemberIds"": ""601,602"" } ] }");
            // Racers keep the order of the response, here 2 before 1, so results must be matched
            // by SequenceNumber rather than by position.
            Assert.Equal(new[] { 2, 1 }, update.Racers.Select(r => r.SequenceNumber));
            Assert.Equal(new[] { 502, 501 }, update.Racers.Select(r => r.RacerId));
            // MemberIds stays the comma-separated string "601,602".
            Assert.Equal("601,602", update.Racers[1].MemberIds);
            Assert.Equal("OK", update.Message);
        }
    }
}
