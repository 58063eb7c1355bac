/*
 * Checks that a StreamReader built with its third argument false keeps a GCHandle to its buffer
 * that Dispose clears, and that QueryClient round-trips a request through a local QueryService.
 */
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Text;
using Xunit;

namespace ObjectRequestBroker
{
    public class StreamReaderTests
    {
        /// <summary>
        /// Reads a private instance field by reflection; a wrong name makes GetField return null
        /// and this throw.
        /// </summary>
        static object Field(StreamReader reader, string name) => typeof(StreamReader)
            .GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(reader);

        [Fact]
        public void DisposeFreesTheHandleTakenUpFront()
        {
            var reader = new StreamReader(new MemoryStream(), 16, false);
            // The handle exists straight after construction and targets the reader's own buffer
            // array.
            Assert.Same(Field(reader, "_buffer"), ((GCHandle)Field(reader, "_gcHandle")).Target);
            reader.Dispose();
            Assert.Null(Field(reader, "_gcHandle"));
            // A second Dispose, after the handle is gone, must not throw.
            reader.Dispose();
            Assert.Null(Field(new StreamReader(new MemoryStream(), 16, true), "_gcHandle"));
        }
    }

    public class QueryClientTests
    {
        [Fact]
        public void QuerySendsTheRequestAndReturnsTheAnswer()
        {
            var url = "http://localhost:8731/Query";
            var host = new ServiceHost(typeof(QueryService));
            host.AddServiceEndpoint(typeof(IQuery), new BasicHttpBinding(), url);
            host.Open();
            var client = new QueryClient(new BasicHttpBinding(), new EndpointAddress(url));
            var answer = client.Query(new MemoryStream(Encoding.UTF8.GetBytes("find 42")));
            // This holds because QueryService answers with the request's own bytes.
            Assert.Equal("find 42", new System.IO.StreamReader(answer).ReadToEnd());
            host.Close();
        }
    }
}
