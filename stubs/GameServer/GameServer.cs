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

    /// <summary>The server's capsule prizes as {RewardType, RewardID, TotalCount}, dealt in turn.</summary>
    public static readonly List<int[]> GachaPrizes = new List<int[]>();
    static int prizeTurn;
    static readonly Dictionary<string, KeyValuePair<int, string>> failures = new Dictionary<string, KeyValuePair<int, string>>();
    static int tokenCounter;

    /// <summary>Makes the next request to api fail with the given result code and message.</summary>
    public static void FailNext(string api, int resultCode, string message = "")
    {
        failures[api] = new KeyValuePair<int, string>(resultCode, message);
    }

    public static void Clear()
    {
        Requests.Clear();
        failures.Clear();
        GachaPrizes.Clear();
        prizeTurn = 0;
    }

    /// <summary>Receives one request and returns the server's JSON answer.</summary>
    public static string Receive(string api, string body, string hash)
    {
        Requests.Add(new Request { Api = api, Body = body, Hash = hash });
        var answer = new JsonData();
        if (failures.TryGetValue(api, out var failure))
        {
            failures.Remove(api);
            answer["ResultCode"] = failure.Key;
            answer["Message"] = failure.Value;
            return answer.ToJson();
        }
        answer["ResultCode"] = 0;
        JsonData request = JsonMapper.ToObject(body);
        if (api == "AUTH_LD")
            answer["accesstoken"] = "token-" + request["userid"] + "-" + (++tokenCounter);
        if (api == "GACHA")
        {
            var rewards = new JsonData();
            rewards.SetJsonType(JsonType.Array);
            for (int i = 0; i < (int)request["consecutive"] && GachaPrizes.Count > 0; i++)
            {
                int[] prize = GachaPrizes[prizeTurn++ % GachaPrizes.Count];
                var reward = new JsonData();
                reward["RewardType"] = prize[0];
                reward["RewardID"] = prize[1];
                reward["TotalCount"] = prize[2];
                rewards.Add(reward);
            }
            answer["CapsuleRewardList"] = rewards;
        }
        if (api == "FINISH_WARP")
        {
            // The run's result as the server records it.
            answer["Core"] = request["core"];
            answer["Score"] = request["score"];
            answer["HighScore"] = request["get_score"];
            answer["BossID"] = request["boss_id"];
            answer["EnemyID"] = request["enemy_id"];
            answer["StageLevel"] = request["stage_level"];
        }
        return answer.ToJson();
    }
}
