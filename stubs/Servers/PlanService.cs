// Stand-in for the plan web service (Service1.asmx) behind IntelligentPlanning.WebReference.Service1: answers its
// SOAP 1.1 calls GetPlanByType, SearchPlan, GetPlanByUser and GetPlanStatus from plans.xml. Each answer is an XML
// string whose element names are the phrase placeholders the client selects. The client selects them from the
// document node, so the GetPlanByUser plan is the document element itself; the page and status answers hold several
// such elements and are wrapped in <Reply>. Status ids come and go joined by the separator placeholder the client
// joins them with.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

public static class PlanService
{
	const int PageSize = 12;
	const string IdSeparator = "q2542";
	static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
	static readonly XNamespace Tns = "http://tempuri.org/";
	static readonly XElement[] Authors = XElement.Load(Path.Combine(AppContext.BaseDirectory, "plans.xml")).Elements("author").ToArray();

	public static void Handle(HttpListenerContext ctx)
	{
		XElement call = XDocument.Load(ctx.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
		string Arg(string name) => (string)call.Element(Tns + name);
		string op = call.Name.LocalName;
		XElement result = op switch
		{
			"GetPlanByType" => Page(Authors.Where(a => (string)a.Attribute("type") == Arg("type")), int.Parse(Arg("page")), Arg("type")),
			"SearchPlan" => Page(Authors.Where(a => ((string)a.Attribute("name")).Contains(Arg("key"))), 1, Arg("key")),
			"GetPlanByUser" => UserPlan(int.Parse(Arg("userId")), Arg("playName")),
			"GetPlanStatus" => Status(Arg("ids").Split(new[] { IdSeparator }, StringSplitOptions.None), Arg("type")),
			_ => throw new InvalidOperationException("unknown operation " + op)
		};
		XElement envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
			new XElement(Soap + "Body", new XElement(Tns + (op + "Response"), new XElement(Tns + (op + "Result"), result.ToString(SaveOptions.DisableFormatting)))));
		byte[] body = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
		ctx.Response.ContentType = "text/xml; charset=utf-8";
		ctx.Response.OutputStream.Write(body, 0, body.Length);
	}

	// Total, page count, current page, the query, then one tile per author of the page (page numbers start at 1).
	static XElement Page(System.Collections.Generic.IEnumerable<XElement> found, int page, string query)
	{
		XElement[] all = found.ToArray();
		return new XElement("Reply",
			new XElement("q46884", all.Length),
			new XElement("q46914", (all.Length + PageSize - 1) / PageSize),
			new XElement("q46946", page),
			new XElement("q46974", query),
			all.Skip((page - 1) * PageSize).Take(PageSize).Select(a => new XElement("q46862",
				new XElement("q24194", (string)a.Attribute("name")),
				new XElement("q47054", (string)a.Attribute("id")),
				new XElement("q39614", (string)a.Attribute("status")),
				new XElement("q47074", (string)a.Attribute("count")))));
	}

	static XElement Find(string id, string type)
	{
		return Authors.FirstOrDefault(a => (string)a.Attribute("id") == id && (string)a.Attribute("type") == type);
	}

	static XElement UserPlan(int userId, string playName)
	{
		XElement author = Find(userId.ToString(), playName);
		return author == null ? new XElement("Reply") : new XElement("q46862", author.Elements());
	}

	// Each asked id goes into the active (count 1), pending (count > 1) or other list.
	static XElement Status(string[] ids, string type)
	{
		string Ids(Func<int, bool> test) => string.Join(IdSeparator, ids.Where(id => test((int?)Find(id, type)?.Attribute("count") ?? 0)));
		return new XElement("Reply", new XElement("q46796", Ids(c => c == 1)), new XElement("q46818", Ids(c => c > 1)), new XElement("q46840", Ids(c => c < 1)));
	}
}
