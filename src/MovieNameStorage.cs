/// <summary>
/// The movie being played and the page to go to when it ends.
/// </summary>
public class MovieNameStorage
{
	private string movieName;
	private string pageid;

	public void setMovieName(string url, string pageid)
	{
		this.movieName = url;
		this.pageid = pageid;
	}

	public string getMovieName() { return movieName; }

	public string getMoviePageid() { return pageid; }
}
