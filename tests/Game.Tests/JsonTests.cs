/*
 * Parses one string holding escapes, an exponent number, nesting and a mixed array, then reads it
 * through the indexer, string casts and Linq. Keys keep their source order, array entries are
 * keyed by index strings, and numbers and booleans read back as their source text.
 */
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>SimpleJSON.JSON.Parse, read through the members the game calls.</summary>
    public class JsonTests
    {
        [Fact]
        public void ParseReadsObjectsArraysNumbersStringsAndNesting()
        {
            var data = SimpleJSON.JSON.Parse(
                " { \"Action\" : \"Describe\\\"Q\\u00e9\\n\", \"Limit\": -12.5e1, \"a\": [1, \"x\", {\"k\": \"v\"}, true, null] } ");

            Assert.Equal(new[] { "Action", "Limit", "a" }, data.Linq.Select(p => p.Key));
            string action = data["Action"];
            Assert.Equal("Describe\"Q\u00e9\n", action);
            // The number comes back exactly as written, "-12.5e1", not as a normalised value.
            Assert.Equal("-12.5e1", (string)data["Limit"]);

            var array = data["a"];
            Assert.Equal(new[] { "0", "1", "2", "3", "4" }, array.Linq.Select(p => p.Key));
            Assert.Equal("1", (string)array[0]);
            Assert.Equal("x", (string)array[1]);
            Assert.Equal("v", (string)array[2]["k"]);
            Assert.Equal("true", (string)array[3]);
            Assert.Equal("v", (string)array[2].Linq.Single().Value);
        }
    }
}
