// Stand-in for the betting platform that the program's six platform clients talk to (ProviderRouting
// and the clients it picks by RuntimeLog.DefaultTitle). One server for all six: the first path segment
// names the platform (and so the markers its client looks for), the second the action (login, account,
// bet, bets). Requests are GETs with a form-encoded query; replies are "key=value" lines, the bet list
// one tab-separated bet a line. State in memory. Users: alice / alice123 (balance 1000), bob / bob123 (500).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Net;
using System.Text;

public static class BettingPlatform
{
	private class User
	{
		public string Password, Nick;
		public double Balance, Staked;
	}

	private static readonly Dictionary<string, User> users = new Dictionary<string, User>
	{
		{ "alice", new User { Password = "alice123", Nick = "Alice", Balance = 1000 } },
		{ "bob", new User { Password = "bob123", Nick = "Bob", Balance = 500 } },
	};
	// Platform path -> { success marker, failure marker }, as in the clients' marker fields.
	private static readonly Dictionary<string, string[]> markers = new Dictionary<string, string[]>
	{
		{ "lhc", new[] { "result=ok", "result=fail" } },
		{ "sc", new[] { "status=success", "status=error" } },
		{ "rh", new[] { "state=accepted", "state=rejected" } },
		{ "xyft", new[] { "bet=placed", "bet=refused" } },
		{ "rf", new[] { "order=done", "order=denied" } },
		{ "fs", new[] { "ret=yes", "ret=no" } },
	};
	private static readonly Dictionary<string, string> sessions = new Dictionary<string, string>();
	private static readonly List<string[]> bets = new List<string[]>();

	public static void Handle(HttpListenerContext ctx)
	{
		string[] path = ctx.Request.Url.AbsolutePath.Trim('/').Split('/');
		NameValueCollection q = ctx.Request.QueryString;
		string name;
		sessions.TryGetValue(q["token"] ?? "", out name);
		string reply = null;
		if (path.Length == 2 && markers.ContainsKey(path[0]))
		{
			if (path[1] == "login") reply = Login(q["user"] ?? "", q["password"]);
			else if (path[1] == "account") reply = name == null ? "error=session" : Account(name);
			else if (path[1] == "bet") reply = Bet(name, q, markers[path[0]]);
			else if (path[1] == "bets") reply = List(name);
		}
		if (reply == null)
		{
			ctx.Response.StatusCode = 404;
			return;
		}
		byte[] data = Encoding.UTF8.GetBytes(reply);
		ctx.Response.ContentType = "text/plain; charset=utf-8";
		ctx.Response.OutputStream.Write(data, 0, data.Length);
	}

	private static string Login(string name, string password)
	{
		User user;
		if (!users.TryGetValue(name, out user)) return "error=unknown user";
		if (user.Password != password) return "error=wrong password";
		string token = Guid.NewGuid().ToString("N");
		sessions[token] = name;
		return "token=" + token;
	}

	private static string Account(string name)
	{
		User user = users[name];
		return "nick=" + user.Nick + "\nbalance=" + Number(user.Balance) + "\namount=" + Number(user.Staked);
	}

	private static string Bet(string name, NameValueCollection q, string[] marker)
	{
		if (name == null) return marker[1] + "\nerror=session";
		User user = users[name];
		double money;
		double.TryParse(q["money"], NumberStyles.Float, CultureInfo.InvariantCulture, out money);
		if (money <= 0 || money > user.Balance) return marker[1] + "\nerror=stake " + q["money"] + ", balance " + Number(user.Balance);
		user.Balance -= money;
		user.Staked += money;
		bets.Add(new[] { (bets.Count + 1).ToString(), DateTime.Now.ToString("HH:mm:ss"), q["category"], q["play"], q["content"], Number(money), name });
		return marker[0] + "\nbalance=" + Number(user.Balance);
	}

	private static string List(string name)
	{
		StringBuilder list = new StringBuilder();
		foreach (string[] bet in bets)
			if (bet[6] == name)
				list.Append(string.Join("\t", bet)).Append('\n');
		return list.ToString();
	}

	private static string Number(double value)
	{
		return value.ToString("0.##", CultureInfo.InvariantCulture);
	}
}
