/*
 * Wraps a NewsMetadata and exposes its id taken from "$oid". A shared static list is searched by
 * GetNews.
 */
using System.Linq;  

public class News
{
	private NewsMetadata _metadata;
	public static News[] _all;

	public News (NewsMetadata metadata)
	{
		_metadata = metadata;
	}

	#region Properties
	public string id
	{
		get
		{
			return _metadata.newsID;
		}
	}
	public string title
	{
		get
		{
			return _metadata.title;
		}
	}
	public string message
	{
		get
		{
			return _metadata.message;
		}
	}
	public static News[] all
	{
		get
		{
			return _all;
		}
		set
		{
			_all = value;
		}
	}
	public static News GetNews(string id)
	{
		// Returns null when no entry matches, and throws ArgumentNullException if all was never
		// assigned.
		return _all.FirstOrDefault(news => news.id == id);
	}
	#endregion
}
