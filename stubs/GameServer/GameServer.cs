// Stand-in for the game's server (the controller page that UserPrefs.URL names): answers the six pages
// that the scripts post to, keeping players, runs, coins and achievements in memory, per device.
// Usage: GameServer [port]; it listens on 127.0.0.1 (README: the protocol).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml.Linq;

public class GameServer
{
    const string Registered = "User Registered sucessfully";

    class Run
    {
        public float miles;
        public int kills;
        public DateTime time;
    }

    class Device
    {
        public string id, name, buildType;
        public int coins;
        public SortedSet<int> achievements = new SortedSet<int>();
        public List<Run> runs = new List<Run>();
    }

    readonly Dictionary<string, Device> devices = new Dictionary<string, Device>();
    readonly HttpListener listener = new HttpListener();

    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8305;
        new GameServer().Start(port);
        Console.WriteLine("game server stand-in on http://127.0.0.1:" + port + "/");
        Thread.Sleep(Timeout.Infinite);
    }

    public void Start(int port)
    {
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Stop()
    {
        listener.Close();
    }

    /// <summary>One request at a time, so the state needs no lock.</summary>
    void Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            try
            {
                context = listener.GetContext();
            }
            catch (HttpListenerException)
            {
                return;
            }
            string reply;
            try
            {
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                reply = Answer(HttpUtility.ParseQueryString(body));
            }
            catch (Exception e)
            {
                context.Response.StatusCode = 500;
                reply = e.Message;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    /// <summary>The reply to one call: one XML document with one root element.</summary>
    public virtual string Answer(NameValueCollection form)
    {
        string page = form["PageName"] ?? form["pageName"];
        string id = form["IMEI"] ?? form["imei"];
        Device device;
        if (!devices.TryGetValue(id, out device))
            devices[id] = device = new Device { id = id };
        if (form["buildType"] != null)
            device.buildType = form["buildType"];
        XElement reply;
        switch (page)
        {
            case "registeruser.aspx":
                reply = new XElement("status", Register(device, form["USER_NAME"]));
                break;
            case "UpdateScore.aspx":
                string status = Register(device, form["USER_NAME"]);
                reply = new XElement("status", status);
                if (status == Registered)
                    device.runs.Add(new Run
                    {
                        miles = float.Parse(form["MILES_COUNT"], CultureInfo.InvariantCulture),
                        kills = int.Parse(form["KILLS_COUNT"]),
                        time = DateTime.Now,
                    });
                break;
            case "LeaderBoard.aspx":
                reply = LeaderBoard(device, form["Type"] == "KILLS", form["Era"]);
                break;
            case "availAchievement.aspx":
                Avail(device, form["achievid"], form["gainedCoins"]);
                reply = Coins(device);
                break;
            case "syncCall.aspx":
                foreach (XElement call in XElement.Parse(form["pendingCalls"]).Elements("Achievement"))
                    Avail(device, (string)call.Element("achievid"), (string)call.Element("gainedCoins"));
                reply = Coins(device);
                break;
            case "getProgress.aspx":
                reply = Progress(device);
                break;
            default:
                throw new ArgumentException("no page " + page);
        }
        return reply.ToString(SaveOptions.DisableFormatting);
    }

    string Register(Device device, string name)
    {
        if (string.IsNullOrEmpty(name))
            return "Incorrect data or username empty";
        if (devices.Values.Any(other => other != device && other.name == name))
            return "User With this name Alreday exist";
        device.name = name;
        return Registered;
    }

    void Avail(Device device, string achievement, string coins)
    {
        device.achievements.Add(int.Parse(achievement));
        device.coins += int.Parse(coins);
    }

    XElement Coins(Device device)
    {
        return new XElement("Reply", new XElement("Status", "true"), new XElement("TotalCoins", device.coins));
    }

    /// <summary>
    /// The asking device's rank, the count and its best among the players with a run in the era, then
    /// the best run of each of the top 20, lowest first.
    /// </summary>
    XElement LeaderBoard(Device asking, bool byKills, string era)
    {
        DateTime today = DateTime.Today;
        DateTime since = era == "Today" ? today
            : era == "Thisweek" ? today.AddDays(-(((int)today.DayOfWeek + 6) % 7))
            : era == "Thismonth" ? new DateTime(today.Year, today.Month, 1)
            : DateTime.MinValue;
        Func<Run, float> score = run => byKills ? run.kills : run.miles;
        var players = devices.Values
            .Select(device => new { device, best = device.runs.Where(run => run.time >= since).OrderByDescending(score).FirstOrDefault() })
            .Where(player => player.best != null)
            .OrderByDescending(player => score(player.best))
            .ToList();
        int rank = players.FindIndex(player => player.device == asking) + 1;
        Run mine = rank > 0 ? players[rank - 1].best : null;
        XElement reply = new XElement("LeaderBoard",
            new XElement("rank", rank),
            new XElement("total", players.Count),
            new XElement("best", mine == null ? 0 : byKills ? mine.kills : (object)mine.miles));
        foreach (var player in players.Take(20).Reverse())
            reply.Add(new XElement("player",
                new XElement("name", player.device.name),
                new XElement("miles", player.best.miles),
                new XElement("kills", player.best.kills)));
        return reply;
    }

    XElement Progress(Device device)
    {
        return new XElement("Progress",
            new XElement("Status", "true"),
            new XElement("userName", device.name ?? device.id),
            new XElement("Coins", device.coins),
            device.achievements.Select(achievement => new XElement("Id", achievement)),
            new XElement("TotalKills", device.runs.Sum(run => run.kills)),
            new XElement("TotalMiles", device.runs.Sum(run => run.miles)),
            new XElement("BestKills", device.runs.Select(run => run.kills).DefaultIfEmpty().Max()),
            new XElement("BestMiles", device.runs.Select(run => run.miles).DefaultIfEmpty().Max()),
            device.buildType == null ? null : new XElement("buildType", device.buildType));
    }
}
