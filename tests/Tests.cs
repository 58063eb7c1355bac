using System.IO;
using System.Reflection;
using Xunit;

namespace ObjectRequestBroker
{
    public class StreamReaderTests
    {
        static object Handle(StreamReader reader) => typeof(StreamReader)
            .GetField("_gcHandle", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(reader);

        [Fact]
        public void DisposeFreesTheHandleTakenUpFront()
        {
            var reader = new StreamReader(new MemoryStream(), 16, false);
            Assert.NotNull(Handle(reader));
            reader.Dispose();
            Assert.Null(Handle(reader));
            reader.Dispose();
            Assert.Null(Handle(new StreamReader(new MemoryStream(), 16, true)));
        }
    }
}
