using Xunit;

namespace Valtanix.Serialization.Json.Tests
{
    public class ParserTests
    {
        [Fact]
        public void JsonTextGoesToAPropertyTreeAndBack()
        {
            const string json = "{\"title\":\"a \\\"quoted\\\" \\/ path\",\"items\":[{\"id\":1},{\"id\":2}],\"inner\":{\"on\":true}}";

            var propertyTree = Json.GetPropertyTreeFromJson(json);

            Assert.Equal("a \"quoted\" / path", (string)propertyTree.GetProperty("title"));
            Assert.Equal("2", (string)propertyTree.GetProperty("items/1/id"));
            Assert.True(propertyTree.GetPropertyTree("items").HasSequentialLayout);
            Assert.Equal("\u00e9\u0001", (string)Json.GetPropertyTreeFromJson("{\"v\":\"\\u00E9\\u0001\"}").GetProperty("v"));
            Assert.Equal(json, Json.GetJsonFromPropertyTree(propertyTree));
        }

        [Fact]
        public void MalformedJsonThrowsInvalidJsonFormatException()
        {
            // A ':' with no key before it, a quote inside an unquoted value, a stray character outside a key or value
            Assert.Throws<InvalidJsonFormatException>(() => Json.GetPropertyTreeFromJson(":1"));
            Assert.Throws<InvalidJsonFormatException>(() => Json.GetPropertyTreeFromJson("{\"a\":tru\"e\"}"));
            Assert.Throws<InvalidJsonFormatException>(() => Json.GetPropertyTreeFromJson("{\"key\":\"value\",\"other\":2,x}"));
        }

        [Fact]
        public void ValuesAreEscapedWrittenAndParsed()
        {
            Assert.Equal("\\\"a\\/b\\n\\u0001", Json.Escape("\"a/b\n\u0001"));
            Assert.Equal("1.5", JsonSerializer.ObjectValueToString(1.5f));
            Assert.Equal("true", JsonSerializer.ObjectValueToString(true));

            object value;
            Assert.True(JsonDeserializer.TryParseValueType(typeof(int), "42", out value));
            Assert.Equal(42, value);
            Assert.False(JsonDeserializer.TryParseValueType(typeof(int), "forty", out value));

            var owner = new Owner { name = "Ann" };
            JsonDeserializer.ParseAndSetFieldValue(typeof(Owner).GetField("name"), owner, "null");
            Assert.Null(owner.name);
        }
    }
}
