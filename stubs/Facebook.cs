// Stand-in for the Facebook SDK for Unity (a sign-in service, not rebuilt). The account that accepts
// the dialogs is the host's setting FB.Account; with none, every dialog is cancelled. Shares and
// invites are written to standard output.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod { GET }

    public interface IResult
    {
        string RawResult { get; }
    }

    public interface ILoginResult : IResult { }

    public interface IGraphResult : IResult
    {
        Texture2D Texture { get; }
    }

    public interface IShareResult : IResult
    {
        string PostId { get; }
    }

    public interface IAppRequestResult : IResult { }

    class Result : ILoginResult, IGraphResult, IShareResult, IAppRequestResult
    {
        public string RawResult { get; set; }
        public Texture2D Texture { get; set; }
        public string PostId { get; set; }
        public string Error;
    }

    public static class FB
    {
        public static string Account;
        static int lastId;

        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get; private set; }

        /// <summary>
        /// Unlike the SDK, which calls onInitComplete when initialisation ends, this only sets
        /// IsInitialized and never calls onInitComplete or onHideUnity.
        /// </summary>
        public static void Init(Action onInitComplete, Action<bool> onHideUnity, string authResponse) => IsInitialized = true;

        /// <summary>
        /// Empty here, whereas the SDK logs an app activation event.
        /// </summary>
        public static void ActivateApp() { }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            IsLoggedIn = Account != null;
            callback(new Result { Error = IsLoggedIn ? null : "cancelled" });
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
        {
            if (!IsLoggedIn)
                callback(new Result { Error = "not logged in" });
            else if (query == "/me/picture")
                callback(new Result { Texture = new Texture2D { name = Account } });
            else
                callback(new Result { RawResult = JsonSerializer.Serialize(new Dictionary<string, string> { ["first_name"] = Account }) });
        }

        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, FacebookDelegate<IShareResult> callback)
        {
            Console.WriteLine(Account == null ? "share cancelled" : "share " + contentTitle + " | " + contentDescription + " | " + contentURL);
            callback(new Result { PostId = Account == null ? null : "post" + ++lastId });
        }

        public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds,
            int? maxRecipients, string data, string title, FacebookDelegate<IAppRequestResult> callback)
        {
            Console.WriteLine(Account == null ? "invite cancelled" : "invite " + title + " | " + message);
            var reply = Account == null ? new Dictionary<string, object> { ["cancelled"] = true } : new Dictionary<string, object> { ["request"] = "request" + ++lastId };
            callback(new Result { RawResult = JsonSerializer.Serialize(reply) });
        }
    }
}

namespace Facebook.MiniJSON
{
    public static class Json
    {
        /// <summary>A JSON object becomes an IDictionary, an array a list.</summary>
        public static object Deserialize(string json) => json == null ? null : Convert(JsonDocument.Parse(json).RootElement);

        /// <summary>
        /// Every number becomes a double here, whereas Facebook's MiniJSON gives a long for a
        /// number written without a decimal point.
        /// </summary>
        static object Convert(JsonElement e) => e.ValueKind switch
        {
            JsonValueKind.Object => e.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value)),
            JsonValueKind.Array => e.EnumerateArray().Select(Convert).ToList(),
            JsonValueKind.String => e.GetString(),
            JsonValueKind.Number => e.GetDouble(),
            JsonValueKind.True => true,
            JsonValueKind.False => false,
            _ => null
        };
    }
}
