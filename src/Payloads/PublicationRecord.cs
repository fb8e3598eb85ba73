namespace Payloads
{
	/// <summary>
	/// One queued bet: the seven arguments of MainWindow.AllocateQueueNumber, in order.
	/// </summary>
	public class PublicationRecord
	{
		public string Title { get; private set; }
		public string Author { get; private set; }
		public string Summary { get; private set; }
		public string Body { get; private set; }
		public string Locale { get; private set; }
		public string Slug { get; private set; }
		public int Sequence { get; private set; }

		public PublicationRecord(string title, string author, string summary, string body, string locale, string slug, int sequence)
		{
			Title = title;
			Author = author;
			Summary = summary;
			Body = body;
			Locale = locale;
			Slug = slug;
			Sequence = sequence;
		}
	}
}
