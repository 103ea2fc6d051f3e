// Stand-in for the game's server: HTTP on 127.0.0.1. It answers each API form the scripts post
// (fields page and func) with data/api/<page>.<func>.json, keeps the users of data/users.json in
// memory with what the client sets, and serves data/asset/<name> with its Last-Modified time.
// In an answer file a string "$NAME" stands for the value NAME of this request (set by the
// request's handler below), else of the user (aol_id), else of the form; with no value the field
// is left out. An answer that differs by a form field is an object {"BY": field, value: answer,
// ..., "*": answer for any other value}. A new request is a data file, plus a handler where it
// changes or computes state.
// The example keeps its users in a file between runs (the users file argument).
// Alone: dotnet run --project stubs/GameServer/GameServer.csproj -- PORT
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

public class GameServer : IDisposable
{
	/// <summary>Changes the user or sets values for the answer; returns the HTTP status (200: answer).</summary>
	private delegate int Handler(Dictionary<string, string> form, JsonObject user, JsonObject values);

	public static readonly string DataDir = Path.Combine(AppContext.BaseDirectory, "GameServerData");
	public readonly string Url;
	public Action<string> m_log;
	private readonly string m_dataDir;
	private readonly string m_usersFile;
	private readonly JsonObject m_users = new JsonObject();
	private readonly HttpListener m_listener = new HttpListener();
	private readonly Dictionary<string, Handler> m_handlers = new Dictionary<string, Handler>();

	public static void Main(string[] args)
	{
		GameServer server = new GameServer(DataDir, args.Length > 0 ? int.Parse(args[0]) : 8080);
		server.m_log = Console.WriteLine;
		Console.WriteLine("game server stand-in at " + server.Url);
		Thread.Sleep(Timeout.Infinite);
	}

	/// <summary>Starts serving the data folder on the port (0: a free one); with a users file, the users are read from it (once it exists) and written back after each request.</summary>
	public GameServer(string dataDir, int port, string usersFile = null)
	{
		m_dataDir = dataDir;
		m_usersFile = usersFile;
		string users = usersFile != null && File.Exists(usersFile) ? usersFile : Path.Combine(dataDir, "users.json");
		if (File.Exists(users)) m_users = JsonNode.Parse(File.ReadAllText(users)).AsObject();
		m_handlers["user.user_login"] = Login;
		m_handlers["tutorial.tutorial_get_step"] = GetTutorialStep;
		m_handlers["tutorial.tutorial_set_step"] = SetTutorialStep;
		m_handlers["kouen.kouen_start_lp"] = StartLp;
		m_handlers["gacha.announce_list"] = AnnounceList;
		m_handlers["gacha.exchange_ticket"] = ExchangeTicket;
		m_handlers["user.user_create"] = UserCreate;
		m_handlers["asset.last_modified"] = LastModified;
		m_handlers["group.group_change"] = ChangeGroup;
		if (port == 0) {
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
		}
		Url = "http://127.0.0.1:" + port + "/";
		m_listener.Prefixes.Add(Url);
		m_listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	/// <summary>A user as the server keeps it now (null: none).</summary>
	public JsonObject User(int aolId) { lock (m_users) return m_users[aolId.ToString()] as JsonObject; }

	public void Dispose() { m_listener.Close(); }

	// ---- requests with state ----
	/// <summary>The saved guid must match the account's; opens a new session and counts it.</summary>
	private static int Login(Dictionary<string, string> form, JsonObject user, JsonObject values)
	{
		string guid;
		if (!form.TryGetValue("guid", out guid) || guid != (string)user["guid"]) return 403;
		user["SID"] = Guid.NewGuid().ToString("N");
		user["SCNT"] = (int)user["SCNT"] + 1;
		return 200;
	}

	private static int GetTutorialStep(Dictionary<string, string> form, JsonObject user, JsonObject values)
	{
		JsonArray list = user["TUTORIAL"] as JsonArray;
		if (list != null) values["COUNT"] = list.Count;
		return 200;
	}

	/// <summary>Keeps the step of that tutorial type (a type sent without step keeps none); the update the server asked for is done.</summary>
	private static int SetTutorialStep(Dictionary<string, string> form, JsonObject user, JsonObject values)
	{
		if (!(user["TUTORIAL"] is JsonArray)) user["TUTORIAL"] = new JsonArray();
		JsonArray list = (JsonArray)user["TUTORIAL"];
		int type = int.Parse(form["type"]);
		JsonObject entry = null;
		foreach (JsonNode e in list) if ((int)e["TYPE"] == type) entry = (JsonObject)e;
		if (entry == null) { entry = new JsonObject(); entry["TYPE"] = type; list.Add(entry); }
		string step;
		if (form.TryGetValue("step", out step)) entry["STEP"] = int.Parse(step); else entry.Remove("STEP");
		user["TUTORIAL_RESULT"] = 0;
		return 200;
	}

	/// <summary>A live start costs one LP (RESULT 0); with none left nothing changes (RESULT 1). Keeps the live being played.</summary>
	private static int StartLp(Dictionary<string, string> form, JsonObject user, JsonObject values)
	{
		int lp = (int)user["LP"];
		values["RESULT"] = lp > 0 ? 0 : 1;
		if (lp == 0) return 200;
		user["LP"] = lp - 1;
		user["RHYTHM_GAME_ID"] = int.Parse(form["rhythm_game_id"]);
		return 200;
	}

	/// <summary>Whether the user has seen the announcements (0 the first time); they are seen now.</summary>
	private static int AnnounceList(Dictionary<string, string> form, JsonObject user, JsonObject values)
	{
		values["NOTICED"] = user["ANNOUNCE_NOTICED"] == null ? 0 : 1;
		user["ANNOUNCE_NOTICED"] = 1;
		return 200;
	}

	/// <summary>
	/// Tickets for the member of exchange id (type 0: the group's ticket list; 1: the special
	/// ticket page of currency_id). With enough tickets they are taken and the member joins
	/// (JOIN_RESULT 1; a new member goes into the box), or is sent by mail when the member box is
	/// full (2); IS_NEW when the user had not got her, with her PROFILE. Too few: JOIN_RESULT 0.
	/// The counts after are answered.
	/// </summary>
	private int ExchangeTicket(Dictionary<string, string> form, JsonObject user, JsonObject values)
	{
		bool special = form["type"] == "1";
		JsonArray nums = (JsonArray)user["SPECIAL_TICKET_NUMS"];
		JsonNode item = null;
		int page = -1;
		if (special) {
			JsonArray pages = (JsonArray)Answer("gacha.special_ticket_item_list", form)["PAGES"];
			for (int i = 0; i < pages.Count; i++) if (pages[i]["CURRENCY_ID"].ToString() == form["currency_id"]) { page = i; item = Item(pages[i]["LIST"], form["id"]); }
		}
		else item = Item(Answer("gacha.ticket_item_list", form)["LIST"], form["id"]);
		if (item == null) return 404;
		int have = special ? (int)nums[page] : (int)user["TICKET_NUM"], cost = (int)item["TICKET"];
		values["JOIN_RESULT"] = 0;
		if (have >= cost) {
			if (special) nums[page] = have - cost; else user["TICKET_NUM"] = have - cost;
			JsonArray members = (JsonArray)user["MEMBERS"];
			bool isNew = Item(members, item["UNIT_ID"].ToString()) == null;
			bool full = members.Count >= (int)user["MEMBER_BOX"];
			values["JOIN_RESULT"] = full ? 2 : 1;
			values["IS_NEW"] = isNew ? 1 : 0;
			if (isNew) values["PROFILE"] = item["PROFILE"].DeepClone();
			if (isNew && !full) members.Add((int)item["UNIT_ID"]);
		}
		values["TICKET_NUM"] = user["TICKET_NUM"].DeepClone();
		values["SPECIAL_TICKET_NUMS"] = nums.DeepClone();
		return 200;
	}

	/// <summary>The entry of a list whose ID (or whose value) is id.</summary>
	private static JsonNode Item(JsonNode list, string id)
	{
		foreach (JsonNode e in (JsonArray)list) if ((e is JsonObject ? e["ID"] : e).ToString() == id) return e;
		return null;
	}

	/// <summary>A new account for the device's guid, in the group chosen, with the next free id; no tutorial step saved yet.</summary>
	private int UserCreate(Dictionary<string, string> form, JsonObject user, JsonObject values)
	{
		string guid, group;
		if (!form.TryGetValue("guid", out guid) || guid == "" || !form.TryGetValue("group", out group)) return 400;
		int aolId = 1001;
		foreach (KeyValuePair<string, JsonNode> p in m_users) aolId = Math.Max(aolId, int.Parse(p.Key) + 1);
		Random random = new Random();
		JsonObject created = new JsonObject();
		created["guid"] = guid;
		created["GROUP"] = int.Parse(group);
		created["HANDLE_NAME"] = "";
		created["FRIEND_CODE"] = random.Next(100000000, 1000000000);
		created["INVITE_CODE"] = Guid.NewGuid().ToString("N").Substring(0, 6).ToUpperInvariant();
		created["SID"] = "";
		created["SCNT"] = 0;
		created["LP"] = 3;
		created["TUTORIAL_RESULT"] = 0;
		created["TUTORIAL"] = new JsonArray();
		m_users[aolId.ToString()] = created;
		values["AOL_ID"] = aolId;
		return 200;
	}

	/// <summary>The unix time an asset file was last written (the Last-Modified its download carries).</summary>
	private int LastModified(Dictionary<string, string> form, JsonObject user, JsonObject values)
	{
		string name;
		string file = form.TryGetValue("name", out name) ? Path.Combine(m_dataDir, "asset", name) : "";
		if (!File.Exists(file)) return 404;
		values["LAST_MODIFIED"] = new DateTimeOffset(File.GetLastWriteTimeUtc(file)).ToUnixTimeSeconds();
		return 200;
	}

	/// <summary>Keeps the user's group (0-3) and answers the user's member of that group (RESULT 0); another group: RESULT 1, no change.</summary>
	private static int ChangeGroup(Dictionary<string, string> form, JsonObject user, JsonObject values)
	{
		int group = int.Parse(form["group"]);
		JsonArray members = user["OSHIMEN"] as JsonArray ?? new JsonArray();
		bool known = group >= 0 && group < members.Count;
		values["RESULT"] = known ? 0 : 1;
		if (!known) return 200;
		user["GROUP"] = group;
		values["OSHIMEN_ID"] = members[group]["ID"].DeepClone();
		values["OSHIMEN_PICTURE_ID"] = members[group]["PICTURE_ID"].DeepClone();
		return 200;
	}

	// ---- HTTP ----
	private void Serve()
	{
		while (true) {
			HttpListenerContext c;
			try { c = m_listener.GetContext(); } catch (Exception) { return; }
			try { Answer(c); } catch (Exception e) { Log("[server] " + e.Message); c.Response.Abort(); }
		}
	}

	private void Answer(HttpListenerContext c)
	{
		int status = 200;
		byte[] body;
		string path = c.Request.Url.AbsolutePath, what;
		if (path.StartsWith("/asset/")) {
			string file = Path.Combine(m_dataDir, "asset", Uri.UnescapeDataString(path.Substring(7)));
			what = "asset " + path.Substring(7);
			if (File.Exists(file)) {
				body = File.ReadAllBytes(file);
				c.Response.AddHeader("Last-Modified", File.GetLastWriteTimeUtc(file).ToString("R"));
			}
			else { status = 404; body = new byte[0]; }
		}
		else {
			Dictionary<string, string> form = ReadForm(c.Request);
			string page, func;
			form.TryGetValue("page", out page);
			form.TryGetValue("func", out func);
			what = page + "." + func + " " + string.Join(" ", FormText(form));
			lock (m_users) {
				status = Api(page + "." + func, form, out body);
				if (m_usersFile != null) File.WriteAllText(m_usersFile, m_users.ToJsonString());
			}
		}
		Log("[server] " + what + " -> " + status);
		c.Response.StatusCode = status;
		c.Response.ContentLength64 = body.Length;
		c.Response.OutputStream.Write(body, 0, body.Length);
		c.Response.Close();
	}

	private int Api(string name, Dictionary<string, string> form, out byte[] body)
	{
		body = new byte[0];
		string file = Path.Combine(m_dataDir, "api", name + ".json");
		if (!File.Exists(file)) return 404;
		string aolId;
		JsonObject user = null;
		if (form.TryGetValue("aol_id", out aolId)) {
			user = m_users[aolId] as JsonObject;
			if (user == null) return 404;
		}
		JsonObject values = new JsonObject();
		Handler handler;
		int status = m_handlers.TryGetValue(name, out handler) ? handler(form, user, values) : 200;
		if (status != 200) return status;
		string text = File.ReadAllText(file);
		JsonNode answer = Answer(name, form);
		if (answer != null) text = Fill(answer, form, user, values).ToJsonString();
		body = Encoding.UTF8.GetBytes(text);
		return 200;
	}

	/// <summary>The answer file of that request as JSON, the member for the form's value if it answers BY a field (null: not JSON).</summary>
	private JsonNode Answer(string name, Dictionary<string, string> form)
	{
		JsonNode answer;
		try { answer = JsonNode.Parse(File.ReadAllText(Path.Combine(m_dataDir, "api", name + ".json"))); } catch (Exception) { return null; }
		JsonObject o = answer as JsonObject;
		if (o == null || o["BY"] == null) return answer;
		string value;
		form.TryGetValue((string)o["BY"], out value);
		return (value != null ? o[value] : null) ?? o["*"];
	}

	private static JsonNode Fill(JsonNode node, Dictionary<string, string> form, JsonObject user, JsonObject values)
	{
		JsonObject o = node as JsonObject;
		if (o == null) return node;
		foreach (string key in new List<string>(FieldNames(o))) {
			JsonValue v = o[key] as JsonValue;
			string s;
			if (v == null || !v.TryGetValue(out s) || !s.StartsWith("$")) { Fill(o[key], form, user, values); continue; }
			string name = s.Substring(1), fv;
			JsonNode found = values[name] ?? (user == null ? null : user[name]);
			if (found == null && form.TryGetValue(name, out fv)) found = fv;
			if (found == null) o.Remove(key); else o[key] = found.DeepClone();
		}
		return o;
	}

	private static IEnumerable<string> FieldNames(JsonObject o) { foreach (KeyValuePair<string, JsonNode> p in o) yield return p.Key; }

	private static Dictionary<string, string> ReadForm(HttpListenerRequest request)
	{
		Dictionary<string, string> form = new Dictionary<string, string>();
		string text = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
		foreach (string pair in text.Split('&')) {
			int eq = pair.IndexOf('=');
			if (eq > 0) form[Unescape(pair.Substring(0, eq))] = Unescape(pair.Substring(eq + 1));
		}
		return form;
	}

	private static string Unescape(string s) { return Uri.UnescapeDataString(s.Replace('+', ' ')); }

	private static IEnumerable<string> FormText(Dictionary<string, string> form)
	{
		foreach (KeyValuePair<string, string> p in form) if (p.Key != "page" && p.Key != "func") yield return p.Key + "=" + p.Value;
	}

	private void Log(string text) { Action<string> log = m_log; if (log != null) log(text); }
}
