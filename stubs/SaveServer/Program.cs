// Stand-in for the game's save server behind http://savegame.example/SaveDataUser.php, records in
// memory. Takes requests proxied to it (the game's http_proxy points here) or sent to it directly.
//   GET  ?GetUserData&userID=X   0 for an unknown user, else the record as the JSON of UserGetData
//   POST RegisterNewUser + the user's fields   stores the record and answers 1
// Anything else answers "error at ...". Usage: SaveServer PORT
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;

public static class SaveServer
{
    static readonly string[] recordFields =
    {
        "userID", "userName", "standardData", "itemBags", "heroInfo", "missionSystem", "missionDaily",
        "listMissionEvent", "itemRefresh", "newMonster", "eventSpecial"
    };
    static readonly ConcurrentDictionary<string, string> records = new ConcurrentDictionary<string, string>();

    public static void Main(string[] args)
    {
        Start(int.Parse(args[0]));
        Console.WriteLine("Save server listening on port " + args[0]);
        Task.Delay(-1).Wait();
    }

    /// <summary>Starts answering on the port in the background.</summary>
    public static HttpListener Start(int port)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://*:" + port + "/");
        listener.Start();
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context = await listener.GetContextAsync();
                byte[] answer = Encoding.UTF8.GetBytes(Answer(context.Request));
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        });
        return listener;
    }

    static string Answer(HttpListenerRequest request)
    {
        if (!request.Url.AbsolutePath.EndsWith("/SaveDataUser.php"))
            return "error at path " + request.Url.AbsolutePath;
        var query = HttpUtility.ParseQueryString(request.Url.Query);
        if (request.HttpMethod == "GET" && (query.GetValues(null) ?? new string[0]).Contains("GetUserData") && query["userID"] != null)
            return records.TryGetValue(query["userID"], out string record) ? record : "0";
        if (request.HttpMethod == "POST")
        {
            var form = HttpUtility.ParseQueryString(new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd());
            if (form["RegisterNewUser"] == null || string.IsNullOrEmpty(form["userID"]))
                return "error at register: RegisterNewUser and userID are needed";
            records[form["userID"]] = JsonSerializer.Serialize(recordFields.ToDictionary(f => f, f => form[f] ?? string.Empty));
            return "1";
        }
        return "error at request " + request.HttpMethod + " " + request.Url.Query;
    }
}
