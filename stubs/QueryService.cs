// Stand-in for the Query server, which can't be had here: it answers each request with the request's own bytes.
public class QueryService : IQuery {
    
    public System.IO.Stream Query(System.IO.Stream request) {
        var answer = new System.IO.MemoryStream();
        request.CopyTo(answer);
        answer.Position = 0;
        return answer;
    }
}
