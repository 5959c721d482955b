// Stand-in for the game's server. The game's network layer hands each request to it in-process
// (no address, no socket); it records the request and answers with a JSON result so that the
// caller's success or failure path runs. ResultCode 0 is success; FailNext makes the next
// request to an API answer with an error code instead.
using System.Collections.Generic;
using LitJson;

public static class GameServer
{
    public class Request
    {
        public string Api;
        public string Body;
        public string Hash;
    }

    public static readonly List<Request> Requests = new List<Request>();
    static readonly Dictionary<string, int> failures = new Dictionary<string, int>();
    static int tokenCounter;

    /// <summary>Makes the next request to api fail with the given result code.</summary>
    public static void FailNext(string api, int resultCode) { failures[api] = resultCode; }

    public static void Clear()
    {
        Requests.Clear();
        failures.Clear();
    }

    /// <summary>Receives one request and returns the server's JSON answer.</summary>
    public static string Receive(string api, string body, string hash)
    {
        Requests.Add(new Request { Api = api, Body = body, Hash = hash });
        var answer = new JsonData();
        if (failures.TryGetValue(api, out int code))
        {
            failures.Remove(api);
            answer["ResultCode"] = code;
            return answer.ToJson();
        }
        answer["ResultCode"] = 0;
        JsonData request = JsonMapper.ToObject(body);
        if (api == "AUTH_LD")
            answer["accesstoken"] = "token-" + request["userid"] + "-" + (++tokenCounter);
        return answer.ToJson();
    }
}
