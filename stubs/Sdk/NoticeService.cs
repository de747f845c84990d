// Stands in for the web notice service that PopupNotice reads (its NOTICE_COTENT_URL): the notice board the operator
// posts to, answered on this machine through the WWW stand-in. Nothing leaves the machine.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace Stubs
{
	/// <summary>One posted notice: its language code (the lang= of the address: en, ja, ko, zh, zht, ms), title and text.</summary>
	public class Notice
	{
		public string Lang = "en";
		public string Title = "";
		public string Content = "";
		/// <summary>When it was posted (local time).</summary>
		public DateTime Posted = DateTime.Now;
	}

	/// <summary>
	/// The service at http://www.notice-service.example/api/notice?req=1&amp;serviceId=...&amp;lang=...: it answers with
	/// the board's notices in that language, newest first, as {"notices":[{"seq", "serviceId", "lang", "title",
	/// "content", "regDate", "registerDate", "prevNoticeNo", "nextNoticeNo"}, ...]}.
	/// </summary>
	public static class NoticeService
	{
		public const string Host = "www.notice-service.example";

		/// <summary>The board: the notices posted, oldest first (a notice's number is its place on the board, from 1).</summary>
		public static List<Notice> Notices = new List<Notice>();

		/// <summary>The answer to a request for that address, or null when the address is not the service's.</summary>
		public static byte[] Answer(string url)
		{
			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || uri.Host != Host || uri.AbsolutePath != "/api/notice") return null;
			var query = new Dictionary<string, string>();
			foreach (string pair in uri.Query.TrimStart('?').Split('&'))
			{
				int eq = pair.IndexOf('=');
				if (eq > 0) query[Uri.UnescapeDataString(pair.Substring(0, eq))] = Uri.UnescapeDataString(pair.Substring(eq + 1));
			}
			string lang, serviceId;
			query.TryGetValue("lang", out lang);
			query.TryGetValue("serviceId", out serviceId);

			var seqs = new List<int>();
			for (int i = Notices.Count - 1; i >= 0; i--)
				if (Notices[i].Lang == lang) seqs.Add(i + 1);
			var list = new List<Dictionary<string, object>>();
			for (int k = 0; k < seqs.Count; k++)
			{
				Notice n = Notices[seqs[k] - 1];
				list.Add(new Dictionary<string, object>
				{
					{ "seq", seqs[k] }, { "serviceId", serviceId ?? "" }, { "lang", n.Lang }, { "title", n.Title }, { "content", n.Content },
					{ "regDate", n.Posted.ToString("yyyy-MM-dd") }, { "registerDate", n.Posted.ToString("yyyy-MM-dd HH:mm:ss") },
					// the older notice comes after in the list, the newer before; 0 where there is none
					{ "prevNoticeNo", k + 1 < seqs.Count ? seqs[k + 1] : 0 }, { "nextNoticeNo", k > 0 ? seqs[k - 1] : 0 },
				});
			}
			return JsonSerializer.SerializeToUtf8Bytes(new Dictionary<string, object> { { "notices", list } });
		}
	}
}
