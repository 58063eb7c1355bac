/*
 * Hosts QueryService at the same binding and address as a default QueryClient's endpoint, sends
 * the space-joined arguments through the client as UTF-8, and prints the answer before closing the
 * host.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Text;

class Program
{
    static void Main(string[] args)
    {
        var client = new QueryClient();
        var host = new ServiceHost(typeof(QueryService));
        host.AddServiceEndpoint(typeof(IQuery), client.Endpoint.Binding, client.Endpoint.Address.Uri);
        host.Open();
        var answer = client.Query(new MemoryStream(Encoding.UTF8.GetBytes(string.Join(" ", args))));
        Console.WriteLine(new StreamReader(answer).ReadToEnd());
        host.Close();
    }
}
