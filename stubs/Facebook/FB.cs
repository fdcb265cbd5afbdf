// Stand-in for the Facebook SDK for Unity: FB.API answers at once from scores kept in memory, as
// the Graph API's /{user}/scores and /{app}/scores would. No Facebook service is reached from
// these machines (see README.md).
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Facebook
{
    public enum HttpMethod { GET, POST }

    public delegate void FacebookDelegate(FBResult result);

    public class FBResult
    {
        public string Text { get; }
        public string Error { get; }

        public FBResult(string text, string error)
        {
            Text = text;
            Error = error;
        }
    }

    public static class FB
    {
        public static string AppId = "app";
        public static string UserId = "player";
        static readonly Dictionary<string, int> scores = new Dictionary<string, int>();

        /// <summary>
        /// POST /{id}/scores stores that user's formData "score" ("me" is the player); GET
        /// /{app}/scores answers every stored score; anything else answers an error.
        /// </summary>
        public static void API(string query, HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData = null)
        {
            string[] path = query.Trim('/').Split('/');
            if (path.Length == 2 && path[1] == "scores" && method == HttpMethod.POST)
            {
                scores[path[0] == "me" ? UserId : path[0]] = int.Parse(formData["score"]);
                callback(new FBResult("{\"success\":true}", null));
            }
            else if (path.Length == 2 && path[1] == "scores" && path[0] == AppId)
            {
                var data = scores.Select(entry => new { score = entry.Value, user = new { id = entry.Key } });
                callback(new FBResult(JsonSerializer.Serialize(new { data }), null));
            }
            else
            {
                callback(new FBResult(null, "Unsupported request: " + method + " " + query));
            }
        }

        /// <summary>Stand-in only: forgets every stored score, for the next test.</summary>
        public static void Clear()
        {
            scores.Clear();
        }
    }
}
