using System.Diagnostics;
using System.ServiceModel;


[System.ServiceModel.ServiceContractAttribute(ConfigurationName="IQuery")]
public interface IQuery {
    
    [System.ServiceModel.OperationContractAttribute()]
    System.IO.Stream Query(System.IO.Stream request);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.5.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public partial class QueryClient : System.ServiceModel.ClientBase<IQuery>, IQuery {
    
    public QueryClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    public QueryClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public QueryClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public QueryClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    public QueryClient() {
    }
    
    public System.IO.Stream Query(System.IO.Stream request) {
        return base.Channel.Query(request);
    }
}
