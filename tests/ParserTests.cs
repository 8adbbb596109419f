using Valtanix.Data;
using Xunit;

namespace Valtanix.Serialization.Json.Tests
{
    public class ParserTests
    {
        [Fact]
        public void MalformedJsonThrowsInvalidJsonFormatException()
        {
            // A ':' with no key before it, a quote inside an unquoted value, a stray character outside a key or value
            Assert.Throws<InvalidJsonFormatException>(() => Json.GetPropertyTreeFromJson(":1"));
            Assert.Throws<InvalidJsonFormatException>(() => Json.GetPropertyTreeFromJson("{\"a\":tru\"e\"}"));
            Assert.Throws<InvalidJsonFormatException>(() => Json.GetPropertyTreeFromJson("{\"key\":\"value\",\"other\":2,x}"));
        }
    }
}
